/*
 * Shows a block with a caption and a toolbar of add, edit and delete buttons, and hands each user
 * action to the host through events. An action click records the action in typeClickButton, forces
 * the list view back to zone mode, then raises the matching event. The host switches the toolbar
 * into an Ok/Cancel/help edit mode with EditControl and back with DeEditControl or
 * ClickButtonOk(false). ActivateControl and DeActivateControl recolor the block from
 * StaticData.ColorsProgramm; deselecting also leaves edit mode. NumberDevice reads a number picked
 * from a list built by UpdateCountDeviceNudControl, or 0 while automatic numbering is checked.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Vektor201.Properties;

namespace Vektor201.MyControls
{
    public partial class ContentBlock : UserControl
    {
        #region Declare
        #region перечисления
        /// <summary>Тип блоков интерфейса
        /// </summary>
        public enum TypeBlocksInterfice
        {
            None = 0,
            Device,
            Key,
            Tactiks,
            Zone,
            Rele,
        }
        /// <summary>
        /// States of the view link: All means every device is listed, Zone means only the zone's
        /// devices; None is left unchanged by the link toggle.
        /// </summary>
        public enum TypeSwitchViewList
        {
            None = 0,
            All,
            Zone
        }
        /// <summary>Тип действия, выбранного кнопкой блока
        /// </summary>
        public enum enTypeAction
        {
            /// <summary>
            /// Set by the add, edit and delete button clicks; DeEditControl puts it back to None.
            /// </summary>
            None = 0,
            Add,
            Move,
            Del
        }
        #endregion

        public ContentBlock()
        {
            InitializeComponent();
            // The text matches the initial SwitchView of Zone, so the first link click switches to
            // All.
            llShowAllDevice.Text = "Показать все";
            
            // Applies the unselected colors and leaves edit mode; the events it raises have no
            // subscribers yet.
            DeActivateControl();
            panelOk.Visible = false;
            panelCancel.Visible = false;
            panelQuery.Visible = false;

            // The checkbox starts checked and CheckedChanged has not fired yet, so the combo's
            // enabled state is synced by hand.
            cbNumberDevice.Enabled = !chbAutoZoneNumber.Checked;
        }
        #endregion

        #region public Variable
        public TypeBlocksInterfice TypeBlock { get; set; }
        public TypeSwitchViewList SwitchView { get; set; } = TypeSwitchViewList.Zone;
        /// <summary>
        /// These three flags only take effect when DeActivationYesNo or UpdateVisibleButton runs;
        /// setting one alone changes nothing on screen.
        /// </summary>
        public bool VisibleButtonAdd { get; set; } = true;
        public bool VisibleButtonMove { get; set; } = true;
        public bool VisibleButtonDel { get; set; } = true;

        public enTypeAction typeClickButton { get; set; }

        /// <summary> Разрешение кнопки добавление
        /// </summary>
        public bool EnableButtonAdd
        {
            // Changing Enabled fires btAddDevice_EnabledChanged, which swaps the button image.
            get { return btAddDevice.Enabled; }
            set { btAddDevice.Enabled = value; }
        }

        /// <summary> Разрешение кнопки Изменение
        /// </summary>
        public bool EnableButtonEdit
        {
            get { return btMoveDevice.Enabled; }
            set { btMoveDevice.Enabled = value; }
        }

        /// <summary> Разрешение кнопки Удаление
        /// </summary>
        public bool EnableButtonDel
        {
            get { return btDelDevice.Enabled; }
            set { btDelDevice.Enabled = value; }
        }

        /// <summary> видимость кнопка да
        /// </summary>
        public bool VisibleButtonOk
        {
            get { return panelOk.Visible; }
            set { panelOk.Visible = value; }
        }

        /// <summary> видимость кнопка нет
        /// </summary>
        public bool VisibleButtonCancel
        {
            get { return panelCancel.Visible; }
            set { panelCancel.Visible = value; }
        }

        public bool VisibleButtonFilter
        {
            get { return llShowAllDevice.Visible; }
            set { llShowAllDevice.Visible = value; }
        }

        /// <summary>
        /// Set only by ActivateControl and DeActivateControl.
        /// </summary>
        public bool SelectBlock { get; set; }

        public string TextCaption
        {
            get { return labName.Text; }
            set { labName.Text = value; }
        }

        
        /// <summary> видимость панели кнопок
        /// </summary>
        public bool VisiblePanelButtonEdit
        {
            get { return panelButton.Visible; }
            set { panelButton.Visible = value; }
        }

        /// <summary>Текст для кнопки Query
        /// </summary>
        public string TextInfo { get; set; }
        #endregion
        #region Событие
        /// <summary> Тип делегата "Щелчек по блоку контроллера(не зависимо по какой компоненте"
        /// </summary>
        public delegate void ActivationControlE(object sender);
        
        /// <summary> Тип делегата "Снятие выделения блока контроллера"
        /// </summary>
        public delegate void DeActivationControlE(object sender);
        /// <summary> Событие "Щелчек по блоку контроллера(не зависимо по какой компоненте"
        /// </summary>
        public event ActivationControlE ActivationControlEvent;
        /// <summary> Событие "Снятие выделения блока контроллера"
        /// </summary>
        public event DeActivationControlE DeActivationControlEvent;

        /// <summary>Тип делегата "Щелчек кнопки добавление"
        /// </summary>
        /// <param name="sender">Блок устройства контроллера</param>
        public delegate void ClickAddE(object sender);
        /// <summary>Событие "Щелчек кнопки добавление"
        /// </summary>
        public event ClickAddE ClickAddEvent;
        /// <summary>Тип делегата "Щелчек кнопки Изменение"
        /// </summary>
        /// <param name="sender">Блок устройства контроллера</param>
        public delegate void ClickMoveE(object sender);
        /// <summary>Событие "Щелчек кнопки Изменение"
        /// </summary>
        public event ClickMoveE ClickMoveEvent;
        /// <summary>Тип делегата "Щелчек кнопки Удаление"
        /// </summary>
        /// <param name="sender">Блок устройства контроллера</param>
        public delegate void ClickDelE(object sender);
        /// <summary>Событие "Щелчек кнопки Удаление"
        /// </summary>
        public event ClickDelE ClickDelEvent;
        /// <summary>Тип делегата "Щелчек кнопки Да"
        /// </summary>
        /// <param name="sender">Блок устройства контроллера</param>
        public delegate void ClickOkE(object sender);
        /// <summary>Событие "Щелчек кнопки Да"
        /// </summary>
        public event ClickOkE ClickOkEvent;
        /// <summary>Тип делегата "Щелчек нет"
        /// </summary>
        /// <param name="sender">Блок устройства контроллера</param>
        public delegate void ClickCancelE(object sender);
        /// <summary>Событие "Щелчек кнопки Нет"
        /// </summary>
        public event ClickCancelE ClickCancelEvent;
        /// <summary>Тип делегата "Переключение показа всех устройств / устройств зоны"
        /// </summary>
        /// <param name="sender">Блок устройства контроллера</param>
        public delegate void ClickVisibleAllE(object sender, TypeSwitchViewList switchView);
        /// <summary>Событие "Переключение показа всех устройств / устройств зоны"
        /// </summary>
        public event ClickVisibleAllE ClickVisibleAll;
        #endregion

        #region Свойства
        /// <summary>Номер Устройства
        /// </summary>
        public int NumberDevice
        {
           
            get
            {
                // Disabled means automatic numbering is checked, so the caller gets 0 instead of
                // the selected entry.
                if (cbNumberDevice.Enabled == false) return 0;
                // With an empty list (see UpdateCountDeviceNudControl) nothing is selected and the
                // result is also 0.
                if (cbNumberDevice.SelectedIndex == -1) return 0;
                return ((NV<int>)cbNumberDevice.Items[cbNumberDevice.SelectedIndex]).Value;
            }
            set
            {                
                // Checks every item, so with duplicate values the last match is selected; with no
                // match the selection stays as it was.
                for (int i = 0; i < cbNumberDevice.Items.Count; i++)
                {
                    NV<int> item = (NV<int>)cbNumberDevice.Items[i];
                    if (value == item.Value)
                        cbNumberDevice.SelectedIndex = i;
                }
            }
        }
        #endregion

        private void ContentBlock_Load(object sender, EventArgs e)
        {
            // Runs after the host has had a chance to set the VisibleButton flags, so the add,
            // edit and delete panels reflect them.
            DeActivationYesNo();
        }

        #region Основные методы и события
        #region события на клик по кнопкам
        private void llShowAllDevice_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Flips between Zone and All and sets the link text to offer the other mode; with None
            // the state is kept but the event still fires.
            switch (SwitchView)
            {
                case TypeSwitchViewList.All:
                    SwitchView = TypeSwitchViewList.Zone;
                    llShowAllDevice.Text = "Показать все";                    
                    break;
                case TypeSwitchViewList.Zone:
                    SwitchView = TypeSwitchViewList.All;
                    llShowAllDevice.Text = "Показать в зоне";
                    break;
            }
            ClickVisibleAll?.Invoke(this, SwitchView);
        }

        private void btAddDevice_Click(object sender, EventArgs e)
        {
            typeClickButton = enTypeAction.Add;
            // Returns the view to zone mode and raises ClickVisibleAll with Zone before
            // ClickAddEvent, so the host reloads the zone list first.
            ResetStateLinkView(false);
            ClickAddEvent?.Invoke(this);
        }

        private void btMoveDevice_Click(object sender, EventArgs e)
        {
            typeClickButton = enTypeAction.Move;
            // Same ordering as add: the view is reset to zone mode before ClickMoveEvent.
            ResetStateLinkView(false);
            ClickMoveEvent?.Invoke(this);
        }

        private void btDelDevice_Click(object sender, EventArgs e)
        {
            typeClickButton = enTypeAction.Del;
            // Same ordering as add: the view is reset to zone mode before ClickDelEvent.
            ResetStateLinkView(false);
            ClickDelEvent?.Invoke(this);
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            ClickButtonOk();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            // Restores zone mode, then raises ClickCancelEvent; edit mode is not left here, so the
            // handler must call DeEditControl or DeActivateControl.
            ResetStateLinkView();
            ClickCancelEvent?.Invoke(this);
        }
        private void btQuery_Click(object sender, EventArgs e)
        {
            // Shows TextInfo, titled with StaticData.NameProgramm.
            MessageBox.Show(TextInfo, StaticData.NameProgramm);
        }
        #endregion

        #region события щелчка по заголовку
        private void Caption_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region события АКТИВАЦИИ блока
        private void Content_Click(object sender, EventArgs e)
        {
            // Selecting the block recolors it and raises ActivationControlEvent.
            ActivateControl();
        }

        private void panelButton_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region Дополнительные методы и события
        public void ResetStateLinkView(bool enabledLink = true)
        {
            // Setting All first guarantees the toggle lands on Zone, so the link reads "Показать
            // все" and ClickVisibleAll receives Zone.
            SwitchView = TypeSwitchViewList.All;
            // Needs at least one link in llShowAllDevice.Links; a LinkLabel with text has one
            // covering it.
            llShowAllDevice_LinkClicked(llShowAllDevice,
                new LinkLabelLinkClickedEventArgs(llShowAllDevice.Links[0]));
        }


        /// <summary>
        /// Устанавливаем или нет номер устрйоства контроллера
        /// </summary>        
        private void chbAutoZoneNumber_CheckedChanged(object sender, EventArgs e)
        {
            // The combo is usable only while automatic numbering is off; while it is disabled
            // NumberDevice returns 0.
            cbNumberDevice.Enabled = !chbAutoZoneNumber.Checked;
            if (chbAutoZoneNumber.Checked)
            {
                cbNumberDevice.Enabled = false;
            }
            else
            {
                cbNumberDevice.Enabled = true;
            }
        }

        /// <summary>
        /// Заполнение cb Номеров Устройств
        /// </summary>
        public void UpdateCountDeviceNudControl()
        {
            // Lists each number from 1 to StaticData.CountDevice for which the first device with
            // that number has isDelete false and IsDelete() true. Example: CountDevice 3 with
            // numbers 1 and 3 passing gives items "1" and "3", and index 0 selects 1.
            cbNumberDevice.Items.Clear();
            // A CountDevice of 0 or less leaves the list empty.
            for (int i = 1; i <= StaticData.CountDevice; i++)
            {
                Device device = StaticData.Pribor.Devices.FirstOrDefault(x => x.NumberDevice == i);
                if (device != null)
                {
                    if (device.isDelete == false)
                    {
                        if (device.IsDelete())
                            cbNumberDevice.Items.Add(new NV<int>(i.ToString(), i, i));
                    }
                }
            }
            // Если в листе нет значений, то ничего не назначаем
            // если в листе есть, то выбираем первый индекс
            if (cbNumberDevice.Items.Count != 0)
            {
                cbNumberDevice.SelectedIndex = 0;
            }
        }

        /// <summary>Когда нажимает пользователь кнопку ОК
        /// </summary>
        public void ClickButtonOk(bool isEvent = true)
        {
            // With isEvent true only ClickOkEvent is raised and the host decides what follows;
            // with false the block hides the address panel and leaves edit mode itself, without
            // any event.
            if (isEvent)
                ClickOkEvent?.Invoke(this);
            else
            {
                DeActivatePanelSetZone();
                DeEditControl();
            }
        }


        /// <summary>Активация панели "Назначить адрес"
        /// </summary>
        public void ActivatePanelSetZone()
        {
            // Holds the automatic-numbering checkbox and the number combo read by NumberDevice.
            panelSetZone.Visible = true;
        }

        /// <summary>Деактивация панели "Назначить адрес"
        /// </summary>
        public void DeActivatePanelSetZone()
        {
            panelSetZone.Visible = false;
        }
        public void ActivatePanelInfo()
        {
        }
        public void DeActivatePanelInfo()
        {
        }
        /// <summary>Активация кнопок "Да"
        /// </summary>
        public void ActivationOnlyYes()
        {
            // Like ActivationYesNo but without Cancel, leaving Ok as the only way out besides
            // help.
            panelAdd.Visible = false;
            panelMove.Visible = false;
            panelDel.Visible = false;
            panelOk.Visible = true;
            panelCancel.Visible = false;
            panelQuery.Visible = true;
        }

        /// <summary>Активация кнопок "Да_Нет"
        /// </summary>
        public void ActivationYesNo()
        {
            // Hides the action buttons and shows Ok, Cancel and help; while Ok or Cancel is
            // visible IsEditControl returns true.
            panelAdd.Visible = false;
            panelMove.Visible = false;
            panelDel.Visible = false;
            panelOk.Visible = true;
            panelCancel.Visible = true;
            panelQuery.Visible = true;

        }

        /// <summary>Дективации кнопок "Да_Нет"
        /// </summary>
        public void DeActivationYesNo()
        {
            // Restores the action buttons from the VisibleButton flags and hides Ok, Cancel and
            // help, which ends what IsEditControl treats as edit mode.
            panelAdd.Visible = VisibleButtonAdd == true ? true : false;
            panelMove.Visible = VisibleButtonMove == true ? true : false;
            panelDel.Visible = VisibleButtonDel == true ? true : false;
            panelOk.Visible = false;
            panelCancel.Visible = false;
            panelQuery.Visible = false;

        }

        public void UpdateVisibleButton()
        {
            // Reapplies the VisibleButton flags without touching Ok, Cancel or help, so it can be
            // called in either mode.
            panelAdd.Visible = VisibleButtonAdd == true ? true : false;
            panelMove.Visible = VisibleButtonMove == true ? true : false;
            panelDel.Visible = VisibleButtonDel == true ? true : false;
        }

        /// <summary>Проверка на активности кнопок Да, Нет
        /// </summary>        
        public bool IsEditControl()
        {
            // Edit mode is judged only from the Ok and Cancel panels, so it also counts after
            // ActivationOnlyYes.
            if ((panelOk.Visible == true)
                || (panelCancel.Visible == true))
                return true;
            return false;
        }

        /// <summary>Перевод блока в режим редактирования
        /// </summary>
        public void EditControl()
        {
            ActivationYesNo();
            ActivatePanelInfo();
            // The view link is disabled so the list can't be switched while an edit is pending;
            // DeEditControl enables it again.
            llShowAllDevice.Enabled = false;
        }
        /// <summary>Вывести блок из режима редактирования
        /// </summary>
        public void DeEditControl()
        {
            // Clearing the recorded action here means any exit from edit mode forgets which button
            // started it.
            typeClickButton = enTypeAction.None;
            DeActivationYesNo();
            DeActivatePanelInfo();
            DeActivatePanelSetZone();
            llShowAllDevice.Enabled = true;
        }
        /// <summary> Метод "Щелчничок по блоку контроллера(не зависимо по какой компоненте"
        /// </summary>
        public void ActivateControl()
        {
            SelectBlock = true;
            // Colors come from StaticData.ColorsProgramm; the event is raised after recoloring so
            // handlers see the block already selected.
            panelCaption.BackColor = StaticData.ColorsProgramm.ActivationCaption;
            this.BackColor = StaticData.ColorsProgramm.ActivationContent;
            panelButton.BackColor = StaticData.ColorsProgramm.ActivationContent;
            this.ActivationControlEvent?.Invoke(this);
        }
        /// <summary> Метод "Снятие выделения блока контроллера"
        /// </summary>
        public void DeActivateControl()
        {
            SelectBlock = false;
            panelCaption.BackColor = StaticData.ColorsProgramm.DeActivationCaption;
            this.BackColor = StaticData.ColorsProgramm.DeActivationContent;
            panelButton.BackColor = StaticData.ColorsProgramm.DeActivationContent;
            // Deselecting drops any pending edit without raising ClickCancelEvent.
            DeEditControl();
            this.DeActivationControlEvent?.Invoke(this);
            // Forces a repaint so the new background color shows at once.
            this.Invalidate();
        }

        public void SetVisiblePanelButton(bool flag)
        {
            panelButton.Visible = flag;
        }

        private void btAddDevice_EnabledChanged(object sender, EventArgs e)
        {
            // Shows the normal or the blocked image to match the enabled state; it runs whenever
            // EnableButtonAdd changes it.
            if (btAddDevice.Enabled)
                btAddDevice.BackgroundImage = Resources.Add;
            else
                btAddDevice.BackgroundImage = Resources.Add_block;
        }

        private void btMoveDevice_EnabledChanged(object sender, EventArgs e)
        {
            // Same image swap for the edit button, driven by EnableButtonEdit.
            if (btMoveDevice.Enabled)
                btMoveDevice.BackgroundImage = Resources.edit;
            else
                btMoveDevice.BackgroundImage = Resources.edit_block;
        }

        private void btDelDevice_EnabledChanged(object sender, EventArgs e)
        {
            // Same image swap for the delete button, driven by EnableButtonDel.
            if (btDelDevice.Enabled)
                btDelDevice.BackgroundImage = Resources.Delete;
            else
                btDelDevice.BackgroundImage = Resources.Delete_block;
        }

        #endregion
        #endregion
    }
}
