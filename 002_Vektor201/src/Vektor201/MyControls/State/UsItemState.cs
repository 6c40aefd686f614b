using System;
using System.Windows.Forms;
using Vektor201.FormIntegrated;


namespace Vektor201.MyControls.State
{
    public partial class UsItemState : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Поле для запоминания ссылки на устрйоства 
        /// </summary>
        public Device CurrentDevice { get; set; }

        /// <summary>
        /// Класс для работы со состоянимем устрйоства
        /// </summary>
        public StateDeviceFailt DeviceState { get; set; }

        /// <summary>
        /// Поле, которе устанвливается если данное устрйоство было прочтено
        /// </summary>
        public bool IsRead { get; set; }

        public delegate void CheckItemD(bool check, UsItemState item);
        public event CheckItemD CheckItem;

        public UsItemState(Device device)
        {
            InitializeComponent();
            CurrentDevice = device;
            this.DeviceState = new StateDeviceFailt(CurrentDevice);
            // This is a placeholder: the first DrawItem call replaces it with the number and the
            // type name.
            this.labNumber.Text = device.NumberDevice.ToString();
            // This is the same colour DeActivationItem sets, so a new item starts inactive.
            this.panelNumber.BackColor = StaticData.ColorsProgramm.ActivationContent;
            this.panelInfo.BackColor = StaticData.ColorsProgramm.ActivationContent;
        }
       
        /// <summary>
        /// Метод обновляет состояние устрйоства
        /// </summary>
        /// <param name="numberParamm">Номер устанавливаемого параметра</param>
        /// <param name="valueParamm">Новое значение параметра</param>
        /// <param name="error">Маркер на ошибке</param>
        public void UpdateItem(int numberParamm, int valueParamm, bool error)
        {
            // On error the state keeps its previous values. Unlike the value labels in UsItemPusk,
            // the info text is replaced by "Н/Д".
            if (error == false)
            {
                this.DeviceState.SetReadB(numberParamm, valueParamm);
            }
            DrawItem(error);
        }

        /// <summary>
        /// Метод отрисовывает элемент
        /// </summary>
        public void DrawItem(bool error)
        {
            // Rebuilt on every draw, so a change to the device number or type shows on the next
            // update.
            labNumber.Text = "№" + CurrentDevice.NumberDevice.ToString() + " (" + Device.StaticDevice.ConvertTypeToName(CurrentDevice.Type) + ")";
            if (error)
            {
                this.labInfo.Text = "Н/Д";
            }
            else
                this.labInfo.Text = DeviceState.DisplayState(false);
        }
        
        private void btDop_Click(object sender, EventArgs e)
        {
            InfoForm infoFrom = new InfoForm();
            infoFrom.DrawForm(DeviceState.DisplayState(true));
            infoFrom.ShowDialog();
        }


        /// <summary>
        /// Метод активирует данный элемент управления
        /// </summary>
        public void ActivationItem()
        {
            // Only the panels are recoloured. The labels set no BackColor of their own, so they
            // take their panel's colour.
            this.panelNumber.BackColor = StaticData.ColorsProgramm.ActivationCaption;
            this.panelInfo.BackColor = StaticData.ColorsProgramm.ActivationCaption;
        }

        /// <summary>
        /// Метод дективирует данный элемент управления
        /// </summary>
        public void DeActivationItem()
        {
            this.panelNumber.BackColor = StaticData.ColorsProgramm.ActivationContent;
            this.panelInfo.BackColor = StaticData.ColorsProgramm.ActivationContent;
        }
      
    }
}
