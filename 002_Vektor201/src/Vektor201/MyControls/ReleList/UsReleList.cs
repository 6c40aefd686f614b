/*
 * Shows a vertical stack of relay blocks (UsBlockItemRele), one per BlockExtension, each given the
 * ChannelConnect entries whose NumberModule equals the block's address. DrawForm builds the stack.
 * UpdateForm redraws each existing block with its non-deleted channels. Both report the number of
 * non-deleted blocks through ChangeCountItems. Item clicks are raised to the owner first and then
 * turn into a single or Ctrl-extended selection; block clicks collapse every block and expand the
 * clicked one. The remaining methods pass a call to every block, or only to selected ones, and
 * gather item lists from all blocks in Controls order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Vektor201.MyControls.ReleList
{
    public partial class UsReleList : UserControl
    {
        public delegate void ClickItemD(UsItemReleList sender);
        public event ClickItemD ClickItem;

        public delegate void ClickItemDopD(UsItemReleDop sender);
        public event ClickItemDopD ClickItemDop;

        public delegate void ClickBlockD(UsBlockItemRele sender);
        public event ClickBlockD ClickBlock;

        public delegate void ClickListFonD(UsReleList sender);
        public event ClickListFonD ClickListFon;

        public delegate void ChangeCountItemD(int countItems);
        public event ChangeCountItemD ChangeCountItems;

        /// <summary>
        /// Forwarded unchanged from any block through ItemBlock_BlockedPanelZone.
        /// </summary>
        public delegate void BlockedPanelZoneD(UsItemReleList sender, bool res);
        public event BlockedPanelZoneD BlockedPanelZone;

        /// <summary>
        /// Set by DrawForm. UpdateForm reads both lists, so DrawForm must run first.
        /// </summary>
        public List<BlockExtension> ListBlocks { get; set; }
        public List<ChannelConnect> ListChannel { get; set; }

        public UsReleList()
        {
            InitializeComponent();
        }

        public void DrawForm(List<BlockExtension> listBlocks, List<ChannelConnect> listChannel)
        {

            int top = 0;

            ListBlocks = listBlocks;
            ListChannel = listChannel;

            // Each old block's load flag is removed from StaticData.ListLoadBool before the block
            // is disposed, so the shared list drops flags of discarded blocks. The
            // null-conditional skips the removal when that list is absent.
            foreach (UsBlockItemRele block in Controls.OfType<UsBlockItemRele>().ToList()) { StaticData.ListLoadBool?.Remove(block.flagLoad); block.Dispose(); }
            Controls.Clear();

            // Runs from the last index down to 1 and never visits index 0; the address-0 block is
            // built separately below. Every block uses DockStyle.Top, and a Top-docked control
            // added later sits above earlier ones. Adding in reverse, with the address-0 block
            // last, therefore shows it first and the rest in list order. Blocks here get a fresh
            // MyBool load flag through StaticData.AddListLoad, and their channel list is not
            // filtered by IsDelete.
            for (int i = ListBlocks.Count - 1; i > 0; i--)
            {
                List<ChannelConnect> listChannelDop = ListChannel.Where(xx => xx.NumberModule == ListBlocks[i].Address).ToList();

                UsBlockItemRele itemBLock = new UsBlockItemRele();
                itemBLock.flagLoad = new MyBool();
                StaticData.AddListLoad(itemBLock.flagLoad);
                itemBLock.Dock = DockStyle.Top;
                

                itemBLock.ClickItem += ItemBlock_ClickItem;
                itemBLock.ClickBlock += ItemBlock_ClickBlock;
                itemBLock.BlockedPanelZone += ItemBlock_BlockedPanelZone;

                itemBLock.DrawForm(ListBlocks[i], listChannelDop);
                Controls.Add(itemBLock);
                // ReDrawItem runs after the block is added to Controls.
                itemBLock.ReDrawItem();

                top += itemBLock.Height + 10;
            }

            // The address-0 block is looked up by address and may be null; UpdateForm treats a
            // null CurrentBlock as module 0. It gets only non-deleted channels and no load flag.
            // It is the only block subscribed to ClickItemDop.
            BlockExtension blockR = ListBlocks.FirstOrDefault(x => x.Address  == 0);
            List<ChannelConnect> listChannelR = ListChannel.Where(xx => xx.NumberModule == 0 && xx.IsDelete() == false).ToList();

            UsBlockItemRele itemBLockR = new UsBlockItemRele();
            itemBLockR.Dock = DockStyle.Top;
            

            itemBLockR.ClickItem += ItemBlock_ClickItem;
            itemBLockR.ClickItemDop += ItemBlock_ClickItemDop;
            itemBLockR.ClickBlock += ItemBlock_ClickBlock;
            itemBLockR.BlockedPanelZone += ItemBlock_BlockedPanelZone;

            itemBLockR.DrawForm(blockR, listChannelR);
            Controls.Add(itemBLockR);
            
            top += itemBLockR.Height + 10;

            // Counts non-deleted blocks, including the address-0 block when it is in the list.
            ChangeCountItems?.Invoke(ListBlocks.Where(x => x.IsDelete() == false).Count());
        }

        private void ItemBlock_BlockedPanelZone(UsItemReleList sender, bool res)
        {
            BlockedPanelZone?.Invoke(sender, res);
        }

        /// <summary>
        /// Reuses the existing block controls and redraws each with its non-deleted channels. A
        /// block with no CurrentBlock gets the module-0 channels.
        /// </summary>
        public void UpdateForm()
        {
            foreach (UsBlockItemRele canal in Controls.OfType<UsBlockItemRele>())
            {
                List<ChannelConnect> listChannelDop = null;

                if (canal.CurrentBlock == null)
                {
                    listChannelDop = ListChannel.Where(xx => xx.NumberModule == 0 && xx.IsDelete() == false).ToList();
                }
                else
                {
                    listChannelDop = ListChannel.Where(xx => xx.NumberModule == canal.CurrentBlock.Address && xx.IsDelete() == false).ToList();
                }

                canal.DrawForm(canal.CurrentBlock, listChannelDop);
            }

            ChangeCountItems?.Invoke(ListBlocks.Where(x => x.IsDelete() == false).Count());
        }

        /// <summary>
        /// Every block, the sender included, is first deactivated and collapsed; only then is the
        /// sender activated and expanded. Reversing the order would collapse the sender again.
        /// </summary>
        private void ItemBlock_ClickBlock(UsBlockItemRele sender)
        {
            foreach (UsBlockItemRele canal in Controls.OfType<UsBlockItemRele>())
            {
                canal.DeActivate();
                canal.CollapsedBlock();
            }

            sender.Activate();
            sender.ExpandedBlock();

            ClickBlock?.Invoke(sender);
        }

        /// <summary>
        /// ClickItem fires before the selection changes, so subscribers see the previous selection.
        /// Only Ctrl alone keeps existing selections; Ctrl+Shift does not equal Keys.Control and
        /// clears all blocks like a plain click.
        /// </summary>
        private void ItemBlock_ClickItem(UsItemReleList sender)
        {
            ClickItem?.Invoke(sender);

            if (ModifierKeys != Keys.Control)
            {
                foreach (UsBlockItemRele item in Controls.OfType<UsBlockItemRele>())
                {
                    item.DeSelectAll();
                }
            }

            sender.ActivateItem();
        }

        /// <summary>
        /// Same rule as ItemBlock_ClickItem, applied to extra items from the address-0 block.
        /// </summary>
        private void ItemBlock_ClickItemDop(UsItemReleDop sender)
        {
            ClickItemDop?.Invoke(sender);

            if (ModifierKeys != Keys.Control)
            {
                foreach (UsBlockItemRele item in Controls.OfType<UsBlockItemRele>())
                {
                    item.DeSelectAll();
                }
            }

            sender.ActivateItem();
        }

        /// <summary>
        /// Blocks whose BlockExtension has IsAdd set are expanded and the others collapsed. Blocks
        /// with a null CurrentBlock are left as they are.
        /// </summary>
        public void CollapsedBlocks(bool noAdd = false)
        {
            foreach (UsBlockItemRele item in Controls.OfType<UsBlockItemRele>())
            {
                if (item.CurrentBlock != null)
                {

                    if (item.CurrentBlock.IsAdd == false)
                    {
                        item.CollapsedBlock();
                    }
                    else
                    {
                        item.ExpandedBlock();
                    }
                }
            }

        }

        /// <summary>
        /// Selected blocks are only marked through Delete; their controls stay in place. The
        /// address-0 block is refused with a message box. UpdateForm then redraws every block and
        /// reports the new count of non-deleted blocks.
        /// </summary>
        public void DeleteSelectBlocks()
        {
            foreach (UsBlockItemRele item in Controls.OfType<UsBlockItemRele>())
            {
                if (item.Select)
                {
                    if (item.CurrentBlock.Address == 0)
                    {
                        MessageBox.Show("Блок АКП удалить нельзя.", StaticData.NameProgramm, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {

                        item.CurrentBlock.Delete();
                    }
                }

            }

            UpdateForm();
        }

        public void Activate()
        {
            BackColor = StaticData.ColorsProgramm.ActivationContent;
        }

        public void DeActivate()
        {
            BackColor = StaticData.ColorsProgramm.DeActivationContent;
        }

        private void UsReleList_Paint(object sender, PaintEventArgs e)
        {

        }

        private void UsReleList_Resize(object sender, EventArgs e)
        {
            // Keeps every block as wide as the list.
            foreach (UsBlockItemRele itemBlock in Controls.OfType<UsBlockItemRele>())
            {
                itemBlock.Width = this.Width;
            }
        }

        private void UsReleList_Click(object sender, EventArgs e)
        {
            ClickListFon?.Invoke(this);
        }

        /// <summary>
        /// Returns all items of the selected blocks, whether or not the items are visible or
        /// selected.
        /// </summary>
        public List<UsItemReleList> GetItemAllSelectBlock()
        {

            List<UsItemReleList> list = new List<UsItemReleList>();

            foreach (UsBlockItemRele itemBlock in Controls.OfType<UsBlockItemRele>())
            {
                if (itemBlock.Select)
                {
                    foreach (var item in itemBlock.GetItemAll())
                    {
                        list.Add(item);
                    }
                }
            }

            return list;
        }

        public List<UsItemReleList> GetVisibleItemAll()
        {
            List<UsItemReleList> list = new List<UsItemReleList>();

            foreach (UsBlockItemRele itemBlock in Controls.OfType<UsBlockItemRele>())
            {
                foreach (var item in itemBlock.GetVisibleItemAll())
                {
                    list.Add(item);
                }
            }

            return list;
        }

        public List<UsItemReleDop> GetVisibleItemDopAll()
        {
            List<UsItemReleDop> list = new List<UsItemReleDop>();

            foreach (UsBlockItemRele itemBlock in Controls.OfType<UsBlockItemRele>())
            {
                foreach (var item in itemBlock.GetVisibleItemDopAll())
                {
                    list.Add(item);
                }
            }

            return list;
        }

        public List<UsItemReleList> GetSelectItemAll()
        {
            List<UsItemReleList> list = new List<UsItemReleList>();

            foreach (UsBlockItemRele itemBlock in Controls.OfType<UsBlockItemRele>())
            {
                foreach (var item in itemBlock.GetSelectItemAll())
                {
                    list.Add(item);
                }
            }

            return list;
        }

        public List<UsItemReleDop> GetSelectItemDopAll()
        {
            List<UsItemReleDop> list = new List<UsItemReleDop>();

            foreach (UsBlockItemRele itemBlock in Controls.OfType<UsBlockItemRele>())
            {
                foreach (var item in itemBlock.GetSelectItemDopAll())
                {
                    list.Add(item);
                }
            }

            return list;
        }

        public void DeSelectAll()
        {
            foreach (UsBlockItemRele itemBlock in Controls.OfType<UsBlockItemRele>())
            {
                itemBlock.DeSelectAll();
            }
        }

        public void SelectAll()
        {
            foreach (UsBlockItemRele itemBlock in Controls.OfType<UsBlockItemRele>())
            {
                itemBlock.SelectAll();
            }
        }

        /// <summary>
        /// After filtering, blocks with at least one selected item expand and the rest collapse.
        /// The test is on selection, not on visibility.
        /// </summary>
        public void VisibliOnlyMaskZone(byte[] mask)
        {
            foreach (UsBlockItemRele itemBlock in Controls.OfType<UsBlockItemRele>())
            {
                itemBlock.VisibliOnlyMaskZone(mask);

                if (itemBlock.GetSelectItemAll().Count != 0)
                {
                    itemBlock.ExpandedBlock();
                }
                else
                {
                    itemBlock.CollapsedBlock();
                }
            }
        }

        public void VisibliAll()
        {
            foreach (UsBlockItemRele itemBlock in Controls.OfType<UsBlockItemRele>())
            {
                itemBlock.VisibliAll();
            }
        }

        public void CancelAll()
        {
            foreach (UsBlockItemRele itemBlock in Controls.OfType<UsBlockItemRele>())
            {
                itemBlock.CancelAll();
            }
        }

        /// <summary>
        /// After the mask is applied, the same rule holds: blocks with a selected item expand and
        /// the others collapse.
        /// </summary>
        public void ActivationItemsMask(byte[] mask)
        {
            foreach (UsBlockItemRele itemBlock in Controls.OfType<UsBlockItemRele>())
            {
                itemBlock.ActivationItemsMask(mask);

                if (itemBlock.GetSelectItemAll().Count != 0)
                {
                    itemBlock.ExpandedBlock();
                }
                else
                {
                    itemBlock.CollapsedBlock();
                }
            }
        }

        /// <summary>
        /// Selected blocks enter edit mode; every other block is explicitly taken out of it.
        /// </summary>
        public void EditToSelect()
        {
            foreach (UsBlockItemRele itemBlock in Controls.OfType<UsBlockItemRele>())
            {
                if (itemBlock.Select)
                {
                    itemBlock.EditToSelect();
                }
                else
                {
                    itemBlock.NoEditToSelect();
                }
            }
        }

        public void NoEditToSelect()
        {
            foreach (UsBlockItemRele itemBlock in Controls.OfType<UsBlockItemRele>())
            {
                itemBlock.NoEditToSelect();
            }
        }

        /// <summary>
        /// Only selected blocks receive the mask; the others keep theirs.
        /// </summary>
        public void SetMaskZoneTempToSelect(byte[] mask)
        {
            foreach (UsBlockItemRele itemBlock in Controls.OfType<UsBlockItemRele>())
            {
                if (itemBlock.Select)
                {
                    itemBlock.SetMaskZoneTempToSelect(mask);
                }
            }
        }
    }
}
