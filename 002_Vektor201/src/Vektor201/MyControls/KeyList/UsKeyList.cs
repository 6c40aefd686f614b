/*
 * Lists Key objects as UsItemKeyList children, each Top-docked in a scrolling panel, and stores
 * selection and the VisibleHide flag on those children. DrawForm rebuilds the children from
 * ListKey and registers each item's load flag in StaticData's shared list. All later lookups and
 * bulk operations walk Controls.OfType<UsItemKeyList>(). Item clicks arrive through each item's
 * own ClickItem event and become single or Ctrl-added selection. Zone filtering is delegated to
 * Key.IsZoneToKey, and most operations finish by refreshing the empty-list label and raising
 * ChangeSelectItem.
 */
using LibrarySYRETIA.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Vektor201.MyControls.KeyList
{
    public partial class UsKeyList : UserControl
    {
        /// <summary>
        /// Set by DrawForm; the items hold references to the Key objects of this list.
        /// </summary>
        public List<Key> ListKey { get; set; }

        #region Делегат нажатие на пустую область
        public delegate void ClickFonD(UsKeyList sender);
        /// <summary>
        /// Fires only for clicks on the control's background, because items are child controls with
        /// their own click handling.
        /// </summary>
        public event ClickFonD ClickFon;
        #endregion
        #region Делегат клик по устройству
        public delegate void ClickItemD(UsItemKeyList sender);
        public event ClickItemD ClickItem;
        #endregion
        #region Делегат изменения выбранных устройств
        public delegate void ChangeSelectItemD();
        /// <summary>
        /// Passes no data; handlers read the selection back through the query methods.
        /// </summary>
        public event ChangeSelectItemD ChangeSelectItem;
        #endregion

        public UsKeyList()
        {
            InitializeComponent();
        }

        private void UsKeyList_Click(object sender, EventArgs e)
        {
            ClickFon?.Invoke(this);
        }

        /// <summary>
        /// Отрисовка списка ключей
        /// </summary>
        /// <param name="listKey"></param>
        public void DrawForm(List<Key> listKey)
        {
            // Assigned before the null check, so a null argument leaves ListKey null as the
            // exception is thrown.
            ListKey = listKey;
            if (ListKey == null) { throw new Exception("Список ключей == null"); }

            //Удалим итемы ключей из контрола
            for (var i = Controls.Count - 1; i >= 0; i--)
                if (Controls[i] is UsItemKeyList item) { StaticData.ListLoadBool?.Remove(item.flagLoad); item.Dispose(); }

            // Iterates backwards so ListKey[0] is added last and, with DockStyle.Top, appears at
            // the top. The old items were removed first by disposing them from the end of
            // Controls, since each disposal shrinks the collection. Their load flags are dropped
            // from StaticData along with them.
            for (var i = ListKey.Count - 1; i >= 0; i--)
            {
                UsItemKeyList usItem = new UsItemKeyList(ListKey[i]);
                usItem.AllowDrop = true;
                usItem.flagLoad = new MyBool();
                StaticData.AddListLoad(usItem.flagLoad);
                // Selection is driven by the item's ClickItem event rather than MouseDown. There
                // is no drag start here, even though AllowDrop is set.
                usItem.ClickItem += Item_ClickItem;
                usItem.Dock = DockStyle.Top;
                Controls.Add(usItem);
                usItem.ReDrawItem();
            }
            // For an empty ListKey, no items exist and the "empty list" label is shown.
            SetVisibleNoItems();
            ChangeSelectItem?.Invoke();
        }
        /// <summary>
        /// Редактирование выделенных итемов
        /// </summary>
        public void EditToSelect()
        {
            foreach (var item in Controls.OfType<UsItemKeyList>())
            {
                if (item.Select) item.EditControl();
            }
        }
        /// <summary>
        /// Выход из режим редактирования итемов
        /// </summary>
        public void NoEditToSelect()
        {
            foreach (var item in Controls.OfType<UsItemKeyList>())
            {
                item.NoEditControl();
            }
        }
        private void SetVisibleNoItems()
        {
            // Unlike the device list, deleted keys are excluded too, so a list whose only
            // remaining items are deleted keys shows the empty label.
            if (Controls.OfType<UsItemKeyList>().ToList().Where(x => !x.VisibleHide && !x.CurrentKey.IsDelete()).ToList().Count == 0)
            {
                labNoItems.Visible = true;
            }
            else
            {
                labNoItems.Visible = false;
            }
        }

        #region ИТЕМЫ
        #region СОБЫТИЯ ИТЕМОВ
        /// <summary>
        /// The Ctrl test is exact equality with ModifierKeys, so Ctrl combined with another
        /// modifier clears the selection like a plain click. DeSelectAll raises ChangeSelectItem
        /// once, and it is raised again after the activation.
        /// </summary>
        private void Item_ClickItem(UsItemKeyList sender)
        {
            if (ModifierKeys != Keys.Control)
            { DeSelectAll(); }
            sender.ActivateItem();
            ClickItem?.Invoke(sender);
            ChangeSelectItem?.Invoke();
        }
        #endregion
        #region Активация/Деактивация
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
            // Changes only the background color, without the extra Invalidate that the device list
            // performs.
            BackColor = StaticData.ColorsProgramm.DeActivationContent;
        }
        /// <summary>
        /// Делает все итемы неактивными
        /// </summary>
        public void DeSelectAll()
        {
            foreach (var item in Controls.OfType<UsItemKeyList>())
            {
                item.DeActivateItem();
            }
            ChangeSelectItem?.Invoke();
        }
        /// <summary>
        /// Делает все итемы активными
        /// </summary>
        public void SelectAll()
        {
            // Activates hidden and deleted items as well, since it does not check VisibleHide or
            // IsDelete.
            foreach (var item in Controls.OfType<UsItemKeyList>())
            {
                item.ActivateItem();
            }
            ChangeSelectItem?.Invoke();
        }
        #endregion
        #region ПОИСК
        #region ВЫБОР ИТЕМОВ
        /// <summary>
        /// Возвращает первый выделенный итем
        /// </summary>
        /// <returns></returns>
        public UsItemKeyList GetSelectItemFirst()
        {
            // Null when nothing is selected. Order follows Controls, where after DrawForm the
            // first item belongs to the last entry of ListKey, since items are added in reverse.
            return Controls.OfType<UsItemKeyList>().FirstOrDefault(x => x.Select);
        }
        /// <summary>
        /// Возвращает первый выделенный итем
        /// </summary>
        /// <returns></returns>
        public UsItemKeyList GetSelectItem()
        {
            // Same query as GetSelectItemFirst.
            return Controls.OfType<UsItemKeyList>().FirstOrDefault(x => x.Select);
        }
        /// <summary>
        /// Возвращает все выделенные итемы
        /// </summary>
        /// <returns></returns>
        public List<UsItemKeyList> GetSelectItemAll()
        {
            return Controls.OfType<UsItemKeyList>().Where(x => x.Select).ToList();
        }
        /// <summary>
        /// Возвращает все существующие итемы не закрытые защитным стеклом
        /// </summary>
        /// <returns></returns>
        public List<UsItemKeyList> GetVisibleItems()
        {
            return Controls.OfType<UsItemKeyList>().Where(x => x.VisibleHide == false).ToList();
        }
        /// <summary>
        /// Возвращает выбранные и существующие итемы не закрытые защитным стеклом
        /// </summary>
        /// <returns></returns>
        public List<UsItemKeyList> GetSelectAndVisibleItemAll()
        {
            // An item must be both selected and not hidden by VisibleHide to be included.
            return Controls.OfType<UsItemKeyList>().Where(x => (x.Select == true && x.VisibleHide == false)).ToList();
        }
        /// <summary>
        /// Возвращает первый итем
        /// </summary>
        /// <returns></returns>
        public UsItemKeyList GetFirstItem()
        {
            // Returns the first item in Controls order, which after DrawForm is the one for the
            // last Key in ListKey, or null when the list is empty.
            foreach (var item in Controls.OfType<UsItemKeyList>())
            {
                return item;
            }
            return null;
        }
        #endregion
        #endregion
        #region ОБНОВЛЕНИЕ ИТЕМОВ
        /// <summary>
        /// Обновляет итемы с заданным номером ключа
        /// </summary>
        /// <param name="numberKey"></param>
        public void UpdateItem(int numberKey)
        {
            // Only the first item with that key number is repainted. A missing number is ignored
            // by the null-conditional call.
            var tmp = Controls.OfType<UsItemKeyList>().FirstOrDefault(x => (x.CurrentKey.Number == numberKey));
            tmp?.Invalidate();
            SetVisibleNoItems();
        }
        /// <summary>
        /// Обновляет все итемы в контроле
        /// </summary>
        public void UpdateAllItems()
        {
            foreach (var item in Controls.OfType<UsItemKeyList>())
            {
                // Deleted keys get Visible = false, which is separate from VisibleHide.
                // SetVisibleNoItems excludes deleted keys anyway, so the label agrees with what is
                // shown.
                item.Visible = !item.CurrentKey.IsDelete();
                item.Invalidate();
            }
            SetVisibleNoItems();
        }
        /// <summary>
        /// Обновляет все итемы по заданному серийному номеру
        /// </summary>
        /// <param name="serialNumber"></param>
        public void UpdateItemsBySerialNumber(byte[] serialNumber)
        {
            foreach (var item in Controls.OfType<UsItemKeyList>())
            {
                // Compares the key's Identificator against the given bytes and only repaints
                // matches; no selection or event changes.
                if (ArrayOperation.CompareTwoArray(item.CurrentKey.Identificator, serialNumber))
                {
                    item.ReDrawItem();
                }
            }
        }
        #endregion
        #region АКТИВАЦИЯ/ДЕАКТИВАЦИЯ ИТЕМОВ
        /// <summary>
        /// Активирует итемы в контроле с заданным идентификатором, удаляя другие выделения
        /// </summary>
        /// <param name="Identificator"></param>
        public void ActivationItemsByIdentificator(byte[] Identificator)
        {
            // Clears every item first, so afterwards only keys with an equal Identificator are
            // selected, which may be none.
            foreach (var item in Controls.OfType<UsItemKeyList>())
            {
                item.DeActivateItem();
                if (ArrayOperation.CompareTwoArray(item.CurrentKey.Identificator, Identificator))
                {
                    item.ActivateItem();
                }
            }
            SetVisibleNoItems();
            ChangeSelectItem?.Invoke();
        }
        /// <summary>
        /// Активирует итемы в контроле с заданным номером, удаляя другие выделения
        /// </summary>
        /// <param name="number"></param>
        public void ActivationItemsByNumber(int number)
        {
            foreach (var item in Controls.OfType<UsItemKeyList>())
            {
                item.DeActivateItem();
                // Matches on Key.Number. With an unknown number the whole selection ends up empty.
                if (item.CurrentKey.Number == number)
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
            // Activates every item, not just the first one, and does not clear anything
            // beforehand.
            foreach (var item in Controls.OfType<UsItemKeyList>())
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
            foreach (var item in Controls.OfType<UsItemKeyList>())
            {
                // Adds keys whose zones intersect the mask according to Key.IsZoneToKey, without
                // deactivating the others and without redrawing.
                if (item.CurrentKey.IsZoneToKey(mask))
                {
                    item.ActivateItem();
                }
            }
            SetVisibleNoItems();
            ChangeSelectItem?.Invoke();
        }
        #endregion
        #region СКРЫТИЕ И ПОКАЗ ИТЕМОВ
        /// <summary>
        /// Отображает все итемы в контроле имеющие заданный идентификатор
        /// </summary>
        /// <param name="Identificator"></param>
        public void VisibliItemsByIdentificator(byte[] Identificator)
        {
            foreach (var item in Controls.OfType<UsItemKeyList>())
            {
                // Only un-hides matching keys, leaving the others as they were, and does not
                // redraw.
                if (ArrayOperation.CompareTwoArray(item.CurrentKey.Identificator, Identificator))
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
            // Every key is either shown or hidden according to IsZoneToKey(mask), then redrawn so
            // VisibleHide takes effect. The selection is left alone.
            foreach (var item in Controls.OfType<UsItemKeyList>())
            {
                if (item.CurrentKey.IsZoneToKey(mask))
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
        /// Отображает только заданную зону
        /// </summary>
        /// <param name="number"></param>
        public void VisibliOnlyNumberZone(int number)
        {
            // Uses the int overload of IsZoneToKey, so a key tied to several zones stays visible
            // if any of them matches.
            foreach (var item in Controls.OfType<UsItemKeyList>())
            {
                if (item.CurrentKey.IsZoneToKey(number))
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
            // Shows selected keys and hides the rest without changing which ones are selected.
            foreach (var item in Controls.OfType<UsItemKeyList>())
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
            foreach (var item in Controls.OfType<UsItemKeyList>())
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
            // After this, every key has VisibleHide true, so the empty label is always shown.
            // Unlike the device list's HideAll, ChangeSelectItem is raised.
            foreach (var item in Controls.OfType<UsItemKeyList>())
            {
                item.VisibleHide = true;
                item.ReDrawItem();
            }
            SetVisibleNoItems();
            ChangeSelectItem?.Invoke();
        }
        #endregion
        #endregion
    }
}
