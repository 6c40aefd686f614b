/*
 * Shows one UsItemDeviceList child per Device as Top-docked controls in a scrolling panel, and
 * keeps the selection and a per-item VisibleHide flag on those children rather than in a separate
 * model. DrawForm rebuilds the children from ListDevice and registers each child's load flag with
 * StaticData. Every later query and bulk operation finds the children by walking
 * Controls.OfType<UsItemDeviceList>(). Mouse presses on items select one item, or add to the
 * selection with Ctrl; when IsEdit is set they also start a drag that carries the selected items.
 * Most selection and visibility operations end by refreshing the empty-list label and raising
 * ChangeSelectItem, so listeners can re-read the selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LibrarySYRETIA.Classes;

namespace Vektor201.MyControls.DeviceList
{
    public partial class UsDeviceList : UserControl
    {
        #region ПЕРЕМЕННЫЕ
        /// <summary>
        /// When true, a mouse press on an item starts a drag-and-drop of the selected items before
        /// the normal selection handling runs.
        /// </summary>
        public bool IsEdit { get; set; }
        /// <summary>
        /// Holds the list passed to the last DrawForm call; the child items keep their own Device
        /// references from that list.
        /// </summary>
        public List<Device> ListDevice { get; set; }
        public bool MultiSelect { get; set; }
        #endregion
        #region Делегат нажатие на пустую область
        public delegate void ClickFonD(UsDeviceList sender);
        /// <summary>
        /// Raised only by a click on the control's own background, not on an item, because items
        /// are separate child controls that receive their own clicks.
        /// </summary>
        public event ClickFonD ClickFon;
        #endregion
        #region Делегат клик по устройству
        public delegate void ClickItemD(UsItemDeviceList sender);
        public event ClickItemD ClickItem;
        #endregion
        #region Делегат изменения выбранных устройств
        public delegate void ChangeSelectItemD();
        /// <summary>
        /// Carries no arguments, so handlers must query GetSelectItemAll or similar to learn the
        /// new selection.
        /// </summary>
        public event ChangeSelectItemD ChangeSelectItem;
        #endregion

        #region КОНСТРУКТОР
        public UsDeviceList()
        {
            InitializeComponent();
        }
        #endregion
        #region СОБЫТИЯ КОНТРОЛА
        private void UsDeviceList_Click(object sender, EventArgs e)
        {
            ClickFon?.Invoke(this);
        }
        #endregion
        #region ОТРИСОВКА КОНТРОЛА
        /// <summary>
        /// Рисует список устройств
        /// </summary>
        /// <param name="listDevice"></param>
        public void DrawForm(List<Device> listDevice)
        {
            // The property is assigned before the null check, so a null argument leaves ListDevice
            // null when the exception is thrown.
            ListDevice = listDevice;
            if (ListDevice == null) { throw new Exception("Список устройств == null"); }

            //Удалим устройские итемы из контрола
            for (var i = Controls.Count - 1; i >= 0; i--)
                if (Controls[i] is UsItemDeviceList item) { StaticData.ListLoadBool?.Remove(item.flagLoad); item.Dispose(); }


            // Walks the list backwards because WinForms places later-added Top-docked controls
            // above earlier ones, so ListDevice[0] ends up at the top. The old items were disposed
            // first, walking Controls from the end, since disposing a child removes it from the
            // collection.
            for (var i = ListDevice.Count - 1; i >= 0; i--)
            {
                UsItemDeviceList usItem = new UsItemDeviceList(ListDevice[i]);
                usItem.AllowDrop = true;
                usItem.MouseDown += Item_MouseDown;
                usItem.MouseLeave += Item_MouseLeave;
                usItem.Dock = DockStyle.Top;
                // Each item gets a fresh MyBool registered in StaticData's shared load list. The
                // removal loop above takes it out again on the next rebuild, so the shared list
                // does not keep flags of disposed items.
                usItem.flagLoad = new MyBool();
                StaticData.AddListLoad(usItem.flagLoad);
                Controls.Add(usItem);
                // Drawing happens after Controls.Add, so the item already has its parent and
                // docked size when it paints.
                usItem.ReDrawItem();
            }

            // An empty ListDevice leaves no items, so the "empty list" label is shown.
            // ChangeSelectItem then fires even though the new items start unselected.
            SetVisibleNoItems();
            ChangeSelectItem?.Invoke();
        }

        private void Item_MouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The Ctrl test uses exact equality with ModifierKeys, so Ctrl+Shift or Ctrl+Alt count as
        /// no Ctrl and clear the previous selection.
        /// </summary>
        private void Item_MouseDown(object sender, MouseEventArgs e)
        {
            // DoDragDrop blocks until the drag ends. Pressing an unselected item without Ctrl
            // first reduces the selection to that item, so the drag carries it alone. Pressing an
            // already selected item keeps the multi-selection for the drag. After the drag,
            // control still falls through to the normal selection code below.
            if (IsEdit)
            {
                if (!((UsItemDeviceList)sender).Select && ModifierKeys != Keys.Control) DeSelectAll();
                ((UsItemDeviceList)sender).ActivateItem();
                ((UsItemDeviceList)sender).DoDragDrop(GetSelectItemAll(), DragDropEffects.Move);
            }
            // Without Ctrl every item is deselected (raising ChangeSelectItem once), then the
            // pressed item is activated. With Ctrl, the pressed item is added to the existing
            // selection.
            if (ModifierKeys != Keys.Control)
            { DeSelectAll(); }
            ((UsItemDeviceList)sender).ActivateItem();
            // ClickItem fires before ChangeSelectItem, so the click handler already sees the
            // updated selection.
            ClickItem?.Invoke((UsItemDeviceList)sender);
            ChangeSelectItem?.Invoke();
        }

        /// <summary>
        /// Редактирование выделенных итемов
        /// </summary>
        public void EditToSelect()
        {
            // Only selected items enter edit mode, while NoEditToSelect below leaves edit mode on
            // every item regardless of selection.
            foreach (var item in Controls.OfType<UsItemDeviceList>())
            {
                if (item.Select) item.EditControl();
            }
        }
        /// <summary>
        /// Выход из режим редактирования итемов
        /// </summary>
        public void NoEditToSelect()
        {
            foreach (var item in Controls.OfType<UsItemDeviceList>())
            {
                item.NoEditControl();
            }
        }

        private void SetVisibleNoItems()
        {
            // Counts items whose VisibleHide flag is false, even ones hidden through Visible =
            // false for deleted devices. With two items and one hidden by VisibleHide, the count
            // is 1 and the label stays hidden.
            if (Controls.OfType<UsItemDeviceList>().ToList().Where(x => !x.VisibleHide).ToList().Count == 0)
            {
                labNoItems.Visible = true;
            }
            else
            {
                labNoItems.Visible = false;
            }
        }
        #endregion
        #region АКТИВАЦИЯ/ДЕАКТИВАЦИЯ
        /// <summary>
        /// Включить список
        /// </summary>
        public void Activate()
        {
            BackColor = StaticData.ColorsProgramm.ActivationContent;
        }
        /// <summary>
        /// Выключить список
        /// </summary>
        public void DeActivate()
        {
            // Unlike Activate, this also requests a repaint of the whole control.
            BackColor = StaticData.ColorsProgramm.DeActivationContent;
            Invalidate();
        }
        #endregion
        #region РАБОТА С ИТЕМАМИ
        #region УПРАВЛЕНИЕ СОДЕРЖИМЫМ ИТЕМОВ
        /// <summary>
        /// Делает все итемы неактивными
        /// </summary>
        public void DeSelectAll()
        {
            // Raises ChangeSelectItem once after all items are cleared, even if none was selected.
            foreach (var item in Controls.OfType<UsItemDeviceList>())
            {
                item.DeActivateItem();
            }
            ChangeSelectItem?.Invoke();
        }
        #endregion
        #region ПОИСК ИТЕМОВ
        /// <summary>
        /// Возвращает первый выделенный итем
        /// </summary>
        /// <returns></returns>
        public UsItemDeviceList GetSelectItemFirst()
        {
            // Returns null when nothing is selected. Order follows Controls, where after DrawForm
            // the first item belongs to the last entry of ListDevice, since items were added in
            // reverse.
            return Controls.OfType<UsItemDeviceList>().FirstOrDefault(x => x.Select == true);
        }
        /// <summary>
        /// Возвращает первый выделенный итем
        /// </summary>
        /// <returns></returns>
        public UsItemDeviceList GetSelectItem()
        {
            // Identical to GetSelectItemFirst.
            return Controls.OfType<UsItemDeviceList>().FirstOrDefault(x => x.Select == true);
        }
        /// <summary>
        /// Возвращает все выделенные итемы
        /// </summary>
        /// <returns></returns>
        public List<UsItemDeviceList> GetSelectItemAll()
        {
            // Returns a new list each call, possibly empty and never null, so callers may modify
            // it without touching the control.
            return Controls.OfType<UsItemDeviceList>().Where(x => x.Select == true).ToList();
        }
        /// <summary>
        /// Возвращает выбранные и существующие итемы не закрытые защитным стеклом
        /// </summary>
        /// <returns></returns>
        public List<UsItemDeviceList> GetSelectAndVisibleItemAll()
        {
            // Selection and VisibleHide are independent, so a selected item hidden by a zone
            // filter is left out here but still returned by GetSelectItemAll.
            return Controls.OfType<UsItemDeviceList>().Where(x => (x.Select == true && x.VisibleHide == false)).ToList();
        }
        /// <summary>
        /// Возвращает все существующие итемы не закрытые защитным стеклом
        /// </summary>
        /// <returns></returns>
        public List<UsItemDeviceList> GetVisibleItems()
        {
            return Controls.OfType<UsItemDeviceList>().Where(x => x.VisibleHide == false).ToList();
        }
        #endregion
        #region ОБНОВЛЕНИЕ ИТЕМОВ
        /// <summary>
        /// Only items whose device isNew equals the argument are touched. For example, with isNow
        /// false, newly added devices keep their current Visible state. Deleted devices get Visible
        /// = false, which hides the control but leaves VisibleHide unchanged.
        /// </summary>
        public void UpdateAllItems(bool isNow)
        {
            foreach (var item in Controls.OfType<UsItemDeviceList>().Where(x => x.CurrentDevice.isNew == isNow))
            {
                item.Visible = !item.CurrentDevice.IsDelete();
                item.Invalidate();
            }
            SetVisibleNoItems();
        }
        /// <summary>
        /// Performs the same filtering and updates as UpdateAllItems.
        /// </summary>
        public void UpdateAllNewItems(bool isNow)
        {
            foreach (var item in Controls.OfType<UsItemDeviceList>().Where(x => x.CurrentDevice.isNew == isNow))
            {
                item.Visible = !item.CurrentDevice.IsDelete();
                item.Invalidate();
            }
            SetVisibleNoItems();
        }
        /// <summary>
        /// обновляет все итемы по серийному номеру
        /// </summary>
        /// <param name="serialNumber"></param>
        public void UpdateItemsBySerialNumber(byte[] serialNumber)
        {
            // Only repaints matching items. It changes no selection or visibility and raises no
            // event, so it suits refreshing after a device's data changed.
            foreach (var item in Controls.OfType<UsItemDeviceList>())
            {
                if (ArrayOperation.CompareTwoArray(item.CurrentDevice.SerNumber, serialNumber))
                {
                    item.ReDrawItem();
                }
            }
        }
        /// <summary>
        /// Обновление флага isNew
        /// </summary>
        /// <param name="flag"></param>
        public void UpdateFlagNewAllItems(bool flag)
        {
            // Sets the flag on the Device objects themselves, which are shared with ListDevice,
            // and does not repaint the items.
            foreach (var item in Controls.OfType<UsItemDeviceList>())
            {
                item.CurrentDevice.isNew = flag;
            }
        }
        #endregion
        #region УПРАВЛЕНИЕ ИТЕМАМИ
        /// <summary>
        /// Активирует итемы в контроле с заданным серийным номером, удаляя другие выделения
        /// </summary>
        /// <param name="serialNumber"></param>
        public void ActivationItemsBySerialNumber(byte[] serialNumber)
        {
            // Every item is deactivated before the comparison, so the result is exactly the set of
            // items whose serial matches, which may be several or none.
            foreach (var item in Controls.OfType<UsItemDeviceList>())
            {
                item.DeActivateItem();
                if (ArrayOperation.CompareTwoArray(item.CurrentDevice.SerNumber, serialNumber))
                {
                    item.ActivateItem();
                }
            }
            SetVisibleNoItems();

            ChangeSelectItem?.Invoke();
        }
        /// <summary>
        /// Активирует итемы в контроле с заданным номером устройства, удаляя другие выделения
        /// </summary>
        /// <param name="number"></param>
        public void ActivationItemsByNumber(int number)
        {
            // Same pattern as the serial-number variant, matching on NumberDevice. A number that
            // no item has leaves nothing selected.
            foreach (var item in Controls.OfType<UsItemDeviceList>())
            {
                item.DeActivateItem();
                if (item.CurrentDevice.NumberDevice == number)
                {
                    item.ActivateItem();
                }
            }
            SetVisibleNoItems();
            ChangeSelectItem?.Invoke();
        }
        /// <summary>
        /// Активирует все итемы в контроле
        /// </summary>
        public void ActivationItemsFirst()
        {
            // Despite its name, this activates every item, hidden ones included, and does not
            // deactivate anything first.
            foreach (var item in Controls.OfType<UsItemDeviceList>())
            {
                item.ActivateItem();
            }
            SetVisibleNoItems();
            ChangeSelectItem?.Invoke();
        }
        /// <summary>
        /// Активирует итемы в контроле вхидящие в заданную маску
        /// </summary>
        /// <param name="mask"></param>
        public void ActivationItemsMask(byte[] mask)
        {
            // Adds to the current selection: matching items are activated and redrawn, and the
            // others keep whatever state they had.
            foreach (var item in Controls.OfType<UsItemDeviceList>())
            {
                // Zone numbers start at 1 and map to bit positions 0, 1, 2 and so on. For example,
                // NumberZone 10 gives byte index (10-1)/8 = 1 and bit offset 9-8 = 1. The mask
                // must therefore have at least (NumberZone-1)/8+1 bytes, or indexing throws
                // IndexOutOfRangeException.
                int temp1 = (item.CurrentDevice.NumberZone - 1) / 8;
                int temp2 = item.CurrentDevice.NumberZone - 1 - (temp1) * 8;
                if (BitOperation.GetValueFromByte(mask[temp1], temp2, 1) == 1)
                {
                    item.ActivateItem();
                    item.ReDrawItem();
                }
            }
            SetVisibleNoItems();
            ChangeSelectItem?.Invoke();
        }
        #endregion
        #region СКРЫТИЕ И ПОКАЗ ИТЕМОВ
        /// <summary>
        /// Отображает все итемы в контроле имеющие выбранный серийный номер
        /// </summary>
        /// <param name="serialNumber"></param>
        public void VisibliItemsBySerialNumber(byte[] serialNumber)
        {
            // Only reveals matching items; items that are already hidden and do not match stay
            // hidden. Items are not redrawn here, unlike the other visibility methods.
            foreach (var item in Controls.OfType<UsItemDeviceList>())
            {
                if (ArrayOperation.CompareTwoArray(item.CurrentDevice.SerNumber, serialNumber))
                {
                    item.VisibleHide = false;
                }
            }
            SetVisibleNoItems();
            ChangeSelectItem?.Invoke();
        }
        /// <summary>
        /// Отображает только зоны выбранной маски
        /// </summary>
        /// <param name="mask"></param>
        public void VisibliOnlyMaskZone(byte[] mask)
        {
            // Uses the same zone-to-byte and bit mapping as ActivationItemsMask, but sets
            // VisibleHide on every item, so it both shows and hides. Selection is untouched.
            foreach (var item in Controls.OfType<UsItemDeviceList>())
            {
                int temp1 = (item.CurrentDevice.NumberZone - 1) / 8;
                int temp2 = item.CurrentDevice.NumberZone - 1 - (temp1) * 8;
                if (BitOperation.GetValueFromByte(mask[temp1], temp2, 1) == 1)
                {
                    item.VisibleHide = false;
                }
                else
                {
                    item.VisibleHide = true;
                }
                // Each item is redrawn because VisibleHide takes effect through ReDrawItem.
                item.ReDrawItem();
            }
            SetVisibleNoItems();
            ChangeSelectItem?.Invoke();
        }
        /// <summary>
        /// Отображает только заданную зону
        /// </summary>
        /// <param name="number"></param>
        public void VisibliOnlyNumberZone(int number)
        {
            // Exact zone match: items in any other zone get VisibleHide = true.
            foreach (var item in Controls.OfType<UsItemDeviceList>())
            {
                if (item.CurrentDevice.NumberZone == number)
                {
                    item.VisibleHide = false;
                }
                else
                {
                    item.VisibleHide = true;
                }
                item.ReDrawItem();
            }
            SetVisibleNoItems();
            ChangeSelectItem?.Invoke();
        }
        /// <summary>
        /// Отображает все выделенные итемы
        /// </summary>
        public void VisibliOnlySelect()
        {
            // Selected items are shown and all others hidden; the selection itself is not changed.
            foreach (var item in Controls.OfType<UsItemDeviceList>())
            {
                if (item.Select)
                {
                    item.VisibleHide = false;
                }
                else
                {
                    item.VisibleHide = true;
                }
                item.ReDrawItem();
            }
            SetVisibleNoItems();
            ChangeSelectItem?.Invoke();
        }
        /// <summary>
        /// Отображает все итемы
        /// </summary>
        public void VisibliAll()
        {
            foreach (var item in Controls.OfType<UsItemDeviceList>())
            {
                item.VisibleHide = false;
                item.ReDrawItem();
            }
            SetVisibleNoItems();
            ChangeSelectItem?.Invoke();
        }
        /// <summary>
        /// Скрывает все итемы
        /// </summary>
        public void HideAll()
        {
            // Unlike the other visibility methods here, this does not raise ChangeSelectItem.
            // After it runs, no item has VisibleHide false, so the empty label is always shown.
            foreach (var item in Controls.OfType<UsItemDeviceList>())
            {
                item.VisibleHide = true;
                item.ReDrawItem();
            }
            SetVisibleNoItems();
        }
        #endregion
        #region ФЛАГИ
        /// <summary>
        /// Устанавливает флаг isChange в истину для всех выбранных итемов
        /// </summary>
        public void SetSelectItemIsChange()
        {
            // Marks only the Device objects of selected items, hidden ones included. It does not
            // repaint or raise events.
            foreach (var item in Controls.OfType<UsItemDeviceList>().Where(x => x.Select == true).ToList())
            {
                item.CurrentDevice.isChange = true;
            }
        }
        #endregion
        #endregion
    }
}
