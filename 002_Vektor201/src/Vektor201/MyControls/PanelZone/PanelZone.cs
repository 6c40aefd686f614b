/*
 * Lays out a grid of zone tiles (UsPanelZoneItem) from a list of Zone objects and tracks which
 * tiles are selected. DrawForm rebuilds every tile from ListZone and centers the grid in the
 * panel: 10×5 when StaticData.CountZone is 50, 6×4 otherwise, with the last zone drawn as a wide
 * notification tile. Selection lives in each tile's Select flag. The methods here read and change
 * it per zone number, for all tiles, or through a byte mask with one bit per zone number. Tile
 * clicks and drops pass through the panel, which raises ClickItem, DragDropOk and ChangeCountItems
 * for the owner.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Vektor201.MyControls.PanelZone
{
    public partial class UsPanelZone : UserControl
    {
        /// <summary>
        /// Raised when the panel background is clicked, not a tile.
        /// </summary>
        public delegate void ClickFonD();
        public event ClickFonD ClickFon;

        /// <summary>
        /// ClickItem is raised from Item_MouseClick with the clicked tile, after any single-select
        /// clearing.
        /// </summary>
        public delegate void ClickItemD(UsPanelZoneItem item);
        public event ClickItemD ClickItem;

        /// <summary>
        /// Raised after bulk selection changes: set, all on, all off, mask, first-select and single
        /// deactivation. ActivationItemNumber alone does not raise it.
        /// </summary>
        public delegate void ChangeCountItemD();
        public event ChangeCountItemD ChangeCountItems;

        /// <summary>
        /// Raised after a drop onto a tile, with a mask in which only the drop target is selected.
        /// </summary>
        public delegate void DragDropOkD(byte[] mask);
        public event DragDropOkD DragDropOk;


        public List<Zone> ListZone { get; set; }
        /// <summary>
        /// When false, a tile click first clears every selection. When true, earlier selections are
        /// kept.
        /// </summary>
        public bool MultySelect { get; set; }
        /// <summary>
        /// The setter pushes the flag only to the tiles that exist now. Tiles made by a later
        /// DrawForm start with their own false default, but Item_MouseClick still checks this
        /// panel-level value.
        /// </summary>
        public bool BlockedClick
        {
            get { return blockedClick; }

            set
            {
                blockedClick = value;

                foreach (UsPanelZoneItem item in Controls.OfType<UsPanelZoneItem>().ToList())
                {
                    item.BlockedClick = value;
                }
            }
        }
        public bool blockedClick = false;

        /// <summary>
        /// Tile side and gap in pixels, used by the layout math in DrawForm.
        /// </summary>
        private int widthItem = 50;
        private int shiftBlock = 2;
        private UsPanelZoneItem currentItemMouseClick = null;
        
        public UsPanelZone()
        {
            InitializeComponent();


        }

        private void PanelZone_Click(object sender, EventArgs e)
        {
            ClickFon?.Invoke();
        }

        private void PanelZone_Resize(object sender, EventArgs e)
        {
            // A rebuild creates unselected tiles, so the selection is captured as a mask first and
            // reapplied after DrawForm. Without this a resize would drop the selection. With
            // ListZone still null there are no tiles: the mask is empty and DrawForm returns
            // early.
            byte[] mask = GetSelectMaskZone();

            DrawForm(ListZone);

            ActivationItemMask(mask);
        }

        private void Item_ClickItem(object sender)
        {

        }

        /// <summary>
        /// Sets the active background even when listZone is null, then stores the list and rebuilds
        /// every tile from it.
        /// </summary>
        public void DrawForm(List<Zone> listZone)
        {
            ActivationControl();

            ListZone = listZone;

            if (ListZone == null)
            {
                return;
            }

            // Old tiles are disposed before new ones are built; nothing from a previous layout is
            // reused.
            foreach (Control control in this.Controls.Cast<Control>().ToList()) control.Dispose();

            // A 50-zone layout uses 10 columns by 5 rows; any other count uses 6 columns by 4
            // rows.
            int countColW = StaticData.CountZone == 50 ? 10 : 6;
            int countColH = StaticData.CountZone == 50 ? 5 : 4;

            // Offsets center the grid block. Ten columns make it 10*50 + 9*2 = 518 px wide, so a
            // 600 px panel gives shiftW = 41. A panel smaller than the block gives a negative
            // offset and tiles start past the edge.
            int shiftW = (Width - (widthItem * countColW + shiftBlock * (countColW - 1))) / 2;
            int shiftH = (Height - (widthItem * countColH + shiftBlock * (countColH - 1))) / 2;


            int top_ = shiftH;
            int left_ = shiftW;

            this.Controls.Clear();

            for (int i = 0; i < ListZone.Count; i++)
            {
                // With 50 zones the two entries before the last get no tile at all. The continue
                // skips creation and left_ does not advance. Example with 50 entries: index 46
                // sits at column index 6 of the fifth row, and indices 47 and 48 are skipped.
                // Index 49 then moves one cell right to column index 7, and at 154 px it covers
                // columns 7–9.
                if (StaticData.CountZone == 50 && (i == ListZone.Count - 3 || i == ListZone.Count - 2))
                {
                    continue;
                }
                else
                {
                    // A row break happens whenever i is a multiple of the column count, so with 10
                    // columns indices 10, 20, 30 and 40 each start a row.
                    if ((i % countColW) == 0 && i != 0)
                    {
                        left_ = shiftW;
                        top_ += (widthItem + shiftBlock);
                    }
                    else if (i == 0)
                    {
                        left_ = shiftW;
                        top_ = shiftH;
                    }
                    else
                    {
                        left_ += widthItem + shiftBlock;
                    }
                }

                // AllowDrop together with Item_DragEnter lets every tile accept a drag.
                UsPanelZoneItem item = new UsPanelZoneItem(ListZone[i]);
                item.AllowDrop = true;
                item.Location = new Point(left_, top_);
                item.MouseClick += Item_MouseClick;
                item.DragDrop += Item_DragDrop;
                item.DragEnter += Item_DragEnter;
                // The last entry becomes the notification tile. With 50 zones its width is 3*50 +
                // 2*2 = 154 px, three cells. With 20 zones it is (6-1)*50 + 2*4 = 258 px: index 18
                // starts the fourth row, index 19 sits at column index 1, and the tile fills the
                // rest of that row.
                if (i == ListZone.Count - 1)
                {
                    if (StaticData.CountZone == 50)
                    {
                        item.Location = new Point(left_, top_);
                        item.IsNotification = true;
                        item.Width = widthItem * 3 + shiftBlock * 2;

                    }
                    if (StaticData.CountZone == 20)
                    {
                        item.Location = new Point(left_, top_);
                        item.IsNotification = true;
                        item.Width = (countColW - 1) * widthItem + shiftBlock * (countColW - 2);
                    }
                }

                // Item_ClickItem does nothing; selection handling runs through MouseClick.
                item.ClickItem += Item_ClickItem;

                this.Controls.Add(item);
            }
        }

        /// <summary>
        /// Does not set the tile's Select itself. It only clears the others when single-select is
        /// off, then passes the tile to ClickItem so the owner decides.
        /// </summary>
        private void Item_MouseClick(object sender, MouseEventArgs e)
        {
            if (BlockedClick)
            {
                return;
            }
            if (!MultySelect)
            {
                DeActivationAll();
            }

            currentItemMouseClick = (UsPanelZoneItem)sender;

            ClickItem?.Invoke(sender as UsPanelZoneItem);
        }

        private void Item_DragEnter(object sender, DragEventArgs e)
        {
            // Any dragged data is accepted as a move, whatever its format.
            e.Effect = DragDropEffects.Move;
        }

        private void Item_DragDrop(object sender, DragEventArgs e)
        {
            // The drop target becomes the only selected tile. DeActivationAll raises
            // ChangeCountItems before the target is activated.
            DeActivationAll();

            UsPanelZoneItem item = (UsPanelZoneItem)sender;

            ActivationItemNumber(item.CurrentZone.Number);

            DragDropOk?.Invoke(GetSelectMaskZone());
        }

        /// <summary>
        /// Selects tiles whose zone number matches and clears all others; an unknown number leaves
        /// nothing selected.
        /// </summary>
        public void SetSelectZone(int numberZone)
        {
            foreach (UsPanelZoneItem item in Controls.OfType<UsPanelZoneItem>().ToList())
            {
                if (item.CurrentZone.Number == numberZone)
                {
                    item.ActivationItem();
                }
                else
                {
                    item.DeActivationItem();
                }
            }

            ChangeCountItems?.Invoke();
        }

        /// <summary>
        /// Returns the first selected tile in Controls order, or null when none is selected.
        /// </summary>
        public UsPanelZoneItem GetSelectZone()
        {
            foreach (UsPanelZoneItem item in Controls.OfType<UsPanelZoneItem>().ToList())
            {
                if (item.Select)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Zone number n maps to byte (n-1)/8 and bit (n-1)%8, written via
        /// BitOperation.SetValueToByte. Example: zone 10 gives byte 1, bit 1. The array is sized by
        /// the number of tiles, not tiles/8, and is empty when there are no tiles.
        /// </summary>
        public byte[] GetSelectMaskZone()
        {
            List<UsPanelZoneItem> list = Controls.OfType<UsPanelZoneItem>().ToList();
            byte[] mask = new byte[list.Count];

            foreach (UsPanelZoneItem item in list)
            {
                int val_ = item.Select ? 1 : 0;

                int idByte = (item.CurrentZone.Number - 1) / 8;
                int bitInByte = item.CurrentZone.Number - 1 - idByte * 8;

                mask[idByte] = LibrarySYRETIA.Classes.BitOperation.SetValueToByte(mask[idByte], val_, bitInByte);
            }

            return mask;
        }

        /// <summary>
        /// Only the background color changes here; tiles are untouched.
        /// </summary>
        public void ActivationControl()
        {
            BackColor = StaticData.ColorsProgramm.ActivationContent;
        }

        public void DeActivationControl()
        {
            BackColor = StaticData.ColorsProgramm.DeActivationContent;
        }

        public List<Zone> GetSelectListZone()
        {
            // Zones of the selected tiles, in Controls order.
            return Controls.OfType<UsPanelZoneItem>().Where(x => x.Select == true).Select(x => x.CurrentZone).ToList();
        }

        public void ActivationAll()
        {
            foreach (UsPanelZoneItem item in Controls.OfType<UsPanelZoneItem>().ToList())
            {
                item.ActivationItem();
            }

            ChangeCountItems?.Invoke();
        }
        public void DeActivationAll()
        {
            foreach (UsPanelZoneItem item in Controls.OfType<UsPanelZoneItem>().ToList())
            {
                item.DeActivationItem();
            }

            ChangeCountItems?.Invoke();
        }

        /// <summary>
        /// A missing number is ignored. Unlike DeActivationItemNumber, this does not raise
        /// ChangeCountItems.
        /// </summary>
        public void ActivationItemNumber(int numberZone)
        {
            UsPanelZoneItem item = Controls.OfType<UsPanelZoneItem>().FirstOrDefault(x => x.CurrentZone.Number == numberZone);
            if (item != null)
            {
                item.ActivationItem();
            }
        }
        public void DeActivationItemNumber(int numberZone)
        {
            UsPanelZoneItem item = Controls.OfType<UsPanelZoneItem>().FirstOrDefault(x => x.CurrentZone.Number == numberZone);
            item?.DeActivationItem();

            ChangeCountItems?.Invoke();
        }

        /// <summary>
        /// Only turns tiles on, using the same bit mapping as GetSelectMaskZone. Tiles whose bit is
        /// 0 keep their state, and zones whose byte lies past the end of the mask are skipped.
        /// </summary>
        public void ActivationItemMask(byte[] mask)
        {
            foreach (UsPanelZoneItem item in Controls.OfType<UsPanelZoneItem>().ToList())
            {
                int idByte = (item.CurrentZone.Number - 1) / 8;
                int bitMask = item.CurrentZone.Number - 1 - idByte * 8;

                if (mask.Length > idByte)
                {
                    if (LibrarySYRETIA.Classes.BitOperation.GetValueFromByte(mask[idByte], bitMask) == 1)
                    {
                        item.ActivationItem();
                    }
                }
            }

            ChangeCountItems?.Invoke();
        }

        /// <summary>
        /// Only turns off tiles whose bit is set; all other tiles are left unchanged.
        /// </summary>
        public void DeActivationItemMask(byte[] mask)
        {
            foreach (UsPanelZoneItem item in Controls.OfType<UsPanelZoneItem>().ToList())
            {
                int idByte = (item.CurrentZone.Number - 1) / 8;
                int bitMask = item.CurrentZone.Number - 1 - idByte * 8;

                if (mask.Length > idByte && LibrarySYRETIA.Classes.BitOperation.GetValueFromByte(mask[idByte], bitMask) == 1)
                {
                    item.DeActivationItem();
                }
            }

            ChangeCountItems?.Invoke();
        }

        /// <summary>
        /// Keeps the first selected tile in Controls order and deactivates every tile after it.
        /// Tiles before it are passed over while num is still -1, and they are already unselected.
        /// With no selection, num never changes and nothing is deactivated.
        /// </summary>
        public void ActivationFirstSelect()
        {
            int num = -1;
            foreach (UsPanelZoneItem item in Controls.OfType<UsPanelZoneItem>().ToList())
            {
                if (num == -1)
                {
                    if (item.Select)
                    {
                        num = item.CurrentZone.Number;
                    }
                    continue;
                }

                item.DeActivationItem();
            }

            ChangeCountItems?.Invoke();
        }
    }
}
