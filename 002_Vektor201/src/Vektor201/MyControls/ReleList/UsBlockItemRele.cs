/*
 * Shows one relay block as a caption strip with a stack of relay item controls and one extra panel
 * docked beneath it, switching between a collapsed caption-only height and the full height
 * measured when it was built. DrawForm disposes and rebuilds the children and records DrawHeight,
 * which ExpandedBlock later restores, so DrawForm must run before expanding means anything. Clicks
 * on children are first turned into a selection change here and then raised again through this
 * control's own events. The bulk methods all find the children by type in Controls and apply
 * selection, visibility, edit mode or a mask to each. Painting draws the caption colour and border
 * from Select, picks the caption text from the block type and address, and then sets flagLoad.
 */
using static Vektor201.StaticData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Vektor201.MyControls;
using Vektor201.MyControls.ReleList;
using Vektor201.MyControls.State;

namespace Vektor201.MyControls.ReleList
{
    public partial class UsBlockItemRele : UserControl
    {
        /// <summary>
        /// Событие возникает при активации любого из элментов панели
        /// </summary>
        /// <param name="sender"></param>
        public delegate void ClickItemD(UsItemReleList sender);
        public event ClickItemD ClickItem;
        public delegate void ClickItemDopD(UsItemReleDop sender);
        public event ClickItemDopD ClickItemDop;
        /// <summary>
        /// When assigned, its flag is set to true at the end of every paint of this control,
        /// including the forced paint done by ReDrawItem.
        /// </summary>
        public MyBool flagLoad { get; set; }
        /// <summary>
        /// Список реле, соответсвующих блоку реле
        /// </summary>
        public List<ChannelConnect> ListChannel { get; set; }
        /// <summary>
        /// Текущий блок реле
        /// </summary>
        public BlockExtension CurrentBlock { get; set; }
        /// <summary>
        /// Height of the caption strip in pixels. It is used as the top padding that keeps docked
        /// children below the caption, as the collapsed height, and as the clickable caption area;
        /// changing it after the constructor does not update the padding.
        /// </summary>
        public int heightCaption = 30;
        /// <summary>
        /// Full content height computed by the last DrawForm; ExpandedBlock sets Height back to it.
        /// </summary>
        private int DrawHeight;
        /// <summary>
        /// Drives the caption fill colour and the border pen in the Paint handler.
        /// </summary>
        public bool Select { get; set; }

        public UsBlockItemRele()
        {
            InitializeComponent();
            // Top padding equal to the caption height makes the Dock=Top children start just below
            // the painted caption strip.
            this.Padding = new Padding(0, heightCaption, 0, 0);
            btnCollapsed.Location = new Point(btnCollapsed.Location.X, 0 - heightCaption);
            btnCollapsed.BackgroundImage = Properties.Resources.expande;
        
        }

        /// <summary>
        /// Метод вызывает при клике на блок
        /// </summary>
        /// <param name="sender"></param>
        public delegate void ClickBlockD(UsBlockItemRele sender);
        public event ClickBlockD ClickBlock;

        public delegate void BlockedPanelZoneD(UsItemReleList sender, bool res);
        public event BlockedPanelZoneD BlockedPanelZone;

        /// <summary>
        /// Обработчик нажатия на кнопку сворачивания блока
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCollapsed_Click(object sender, EventArgs e)
        {
            // A height equal to the caption height means the block is collapsed, so it expands;
            // any other height collapses it.
            if (this.Height == heightCaption)
            {
                ExpandedBlock();
            }
            else
            {
                CollapsedBlock();
            }
            // Every toggle, whichever way, clears IsAdd on the current block.
            this.CurrentBlock.IsAdd = false;
            // Listeners are notified after the height and Select have changed, so they see the new
            // state.
            ClickBlock(this);
        }

        /// <summary>
        /// Метод отрисовывает блок
        /// </summary>
        /// <param name="block"></param>
        /// <param name="listChannel"></param>
        public void DrawForm(BlockExtension block, List<ChannelConnect> listChannel)
        {
            // A null list throws, but an empty list is accepted and builds only the extra panel.
            if (listChannel == null) throw new Exception("Список реле не должен быть пустым");
            ListChannel = listChannel;
            CurrentBlock = block;
            // The starting height is the caption plus 2 pixels; each child's height is added to it
            // below.
            int height = heightCaption + 2;
            // Runs after CurrentBlock is assigned because SetVisibleBlock reads it.
            SetVisibleBlock();
            //Убираем каналы и панель, отрисованные ранее
            foreach (var x in this.Controls.OfType<UsItemReleList>().ToList()) x.Dispose();
            foreach (var x in this.Controls.OfType<UsItemReleDop>().ToList()) x.Dispose();
            //Если панель не пустая, значит отображаем и реле
            if (ListChannel.Count != 0)
            {
                // Docked-Top controls added later sit higher, so adding in reverse leaves
                // ListChannel[0] topmost among the relays. The extra panel, added after them,
                // lands above them all.
                for (int i = ListChannel.Count  - 1; i >= 0; i--)
                {
                    // Each relay item is bound to the current block and its own channel, and it is
                    // drawn before it is measured so its Height is final.
                    UsItemReleList item = new UsItemReleList(CurrentBlock,ListChannel[i]);
                    item.DrawForm();
                    item.Dock = DockStyle.Top;
                    item.Width = this.Width - 4;
                    item.ClickItem += ItemChannel_ClickItem;
                    item.BlockedPanelZone += ItemChannel_BlockedPanelZone;
                    this.Controls.Add(item);
                    // Each relay adds its height plus 4. For example, a caption of 30 gives 32,
                    // two relays of 40 give 32+44+44=120, and an extra panel of 50 gives a
                    // DrawHeight of 170.
                    height += item.Height + 4;
                }
            }
            //Добавляем панель
            UsItemReleDop itemDop = new UsItemReleDop(CurrentBlock);
            itemDop.DrawForm();
            itemDop.Dock = DockStyle.Top;
            itemDop.Width = this.Width - 4;
            itemDop.ClickItem += ItemDop_ClickItem;
            //Вычисляем высоту содержимого
            this.Controls.Add(itemDop);
            height += itemDop.Height;
            //Запоминаем вычисленную высоту
            this.DrawHeight = height;
            // A rebuilt block is always shown at full height, even if it was collapsed before.
            this.Height = DrawHeight;
        }

        private void ItemChannel_BlockedPanelZone(UsItemReleList sender, bool res)
        {
            // Passes on the child's BlockedPanelZone with the same sender and flag, but only when
            // someone has subscribed.
            if (BlockedPanelZone != null)
                BlockedPanelZone(sender,res);
        }


        /// <summary>
        /// Метод убирает режим отображения и переходит в режим редактирования
        /// </summary>
        public void EditToSelect()
        {
            // Puts every relay item and the extra panel into edit mode; the children decide what
            // that looks like.
            var listItem = this.Controls.OfType<MyControls.ReleList.UsItemReleList>().ToList();
            foreach (var x in listItem)
            {
                x.EditControl();
            }
            var listItemDop = this.Controls.OfType<UsItemReleDop>().ToList();
            foreach (var x in listItemDop)
            {
                x.EditControl();
            }
        }

        /// <summary>
        /// Метод убирает режим редактирования и переходит в режим отображения
        /// </summary>
        public void NoEditToSelect()
        {
            var listItem = this.Controls.OfType<UsItemReleList>().ToList();
            foreach (var x in listItem)
            {
                // Relay items get SetVisible before leaving edit mode; the extra panel only leaves
                // edit mode.
                x.SetVisible();
                x.NoEditControl();
            }
            var listItemDop = this.Controls.OfType<UsItemReleDop>().ToList();
            foreach (var x in listItemDop)
            {
                x.NoEditControl();
            }
        }

        /// <summary>
        /// Redraws the existing children in place without disposing or recreating them, unlike
        /// DrawForm.
        /// </summary>
        public void UpdateForm()
        {
            var listItem = this.Controls.OfType<UsItemReleList>().ToList();
            foreach (var x in listItem)
            {
                x.DrawForm();
            }
            var listItemDop = this.Controls.OfType<UsItemReleDop>().ToList();
            foreach (var x in listItemDop)
            {
                x.DrawForm();
            }
        }

        /// <summary>
        /// Метод делает видимым, если адрес у блока отличен от 0
        /// </summary>
        private void SetVisibleBlock()
        {
            // With no block yet, the control is simply shown.
            if (CurrentBlock == null)
            {
                this.Visible = true;
                return;
            }
            // A block with address 0 keeps its current Visible value; any other block is hidden
            // exactly when IsDelete returns true.
            if (this.CurrentBlock.Address != 0)
            {
                this.Visible = !this.CurrentBlock.IsDelete();
            }
        }

        /// <summary>
        /// Applies the mask only to relay items that are currently selected; unselected relays and
        /// the extra panel are left unchanged.
        /// </summary>
        public void SetMaskZoneTempToSelect(byte[] mask)
        {
            var listItem = this.Controls.OfType<UsItemReleList>().ToList();
            foreach (var x in listItem)
            {
                if (x.Select == true)
                {
                    x.SetMaskZoneToTemp(mask);
                }
            }
        }

        /// <summary>
        /// Методу активирует всю панель, используется при выборе страницы на панели вкладок
        /// </summary>
        public void Activate()
        {
            //Выделяем панель
            Select = true;
            //Обновляем ее
            this.Invalidate();
        }

        /// <summary>
        /// Метод дективирует всю панель
        /// </summary>
        public void DeActivate()
        {
            //Снимаем выделение с панели
            Select = false;
            //Обновляем ее
            this.Invalidate();
        }

        /// <summary>
        /// Обработчик нажатия на один из элементов канала
        /// </summary>
        /// <param name="sender">Элемент управления приславщий сообщения</param>
        private void ItemChannel_ClickItem(UsItemReleList sender)
        {
            //Делаем выделенным
            if (Control.ModifierKeys != Keys.Control)
                DeSelectAll();
            // The selection is cleared unless Ctrl alone is held, so a plain click selects one
            // item and Ctrl+click adds to the selection; Ctrl+Shift counts as not Ctrl and clears
            // it.
            sender.ActivateItem();
            // Raised after ActivateItem so handlers see the item already selected.
            ClickItem?.Invoke(sender);
        }

        private void ItemDop_ClickItem(UsItemReleDop sender)
        {
            //Делаем выделенным
            if (Control.ModifierKeys != Keys.Control)
                DeSelectAll();
            // Same selection rule as for relay items, applied to the extra panel.
            sender.ActivateItem();
            ClickItemDop?.Invoke(sender);
        }

        /// <summary>
        /// Метод снимает выделение со всех элементов управления 
        /// </summary>
        public void DeSelectAll()
        {
            // Clears selection on relay items and the extra panel; the block's own Select flag is
            // not touched.
            var items = this.Controls.OfType<UsItemReleList>().ToList();
            foreach (var x in items)
            {
                x.DeActivateItem();
            }
            var itemsDop = this.Controls.OfType<UsItemReleDop>().ToList();
            foreach (var x in itemsDop)
            {
                x.DeActivateItem();
            }
        }

        /// <summary>
        ///  Метод колапсирует блок
        /// </summary>
        public void CollapsedBlock()
        {
            // Collapses to the caption strip only and deselects every child, so no hidden item
            // stays selected.
            this.Height = heightCaption;
            btnCollapsed.BackgroundImage = Properties.Resources.expande;
            var listItem = this.Controls.OfType<UsItemReleList>().ToList();
            foreach (var x in listItem)
            {
                x.DeActivateItem();
            }
            var listItemDop = this.Controls.OfType<UsItemReleDop>().ToList();
            foreach (var x in listItemDop)
            {
                x.DeActivateItem();
            }
            // A collapsed block is shown as inactive, and Invalidate repaints the caption in the
            // inactive colour.
            Select = false;
            this.Invalidate();
        }

        /// <summary>
        /// Метод растягивает блок
        /// </summary>
        public void ExpandedBlock()
        {
            // Restores the height recorded by the last DrawForm and marks the block active.
            this.Height = DrawHeight;
            btnCollapsed.BackgroundImage = Properties.Resources.collapse;
            Select = true;
            this.Invalidate();
        }

        /// <summary>
        /// Метод выделяет все элементы блока
        /// </summary>
        public void SelectAll()
        {
            foreach (var x in this.Controls.OfType<UsItemReleList>().ToList())
            {
                x.ActivateItem();
            }
            foreach (var x in this.Controls.OfType<UsItemReleDop>().ToList())
            {
                x.ActivateItem();
            }
        }

        /// <summary>
        /// Метод возвращает первый выделенный канал Control, если таких нет возращает null
        /// </summary>
        /// <returns></returns>
        public UsItemReleList GetSelectItemFirst()
        {
            // Controls holds the relays in reverse ListChannel order, so this "first" is the
            // selected relay with the highest index in ListChannel, or null if none is selected.
            return this.Controls.OfType<UsItemReleList>().ToList().FirstOrDefault(x => x.Select == true);
        }

        /// <summary>
        /// Метод возвращает список всех элементов панели
        /// </summary>
        /// <returns></returns>
        public List<UsItemReleList> GetItemAll()
        {
            // The list comes back in Controls order, which is the reverse of ListChannel.
            return this.Controls.OfType<UsItemReleList>().ToList();
        }

        /// <summary>
        /// Метод возвращает список видимых элементов панели
        /// </summary>
        /// <returns></returns>
        public List<UsItemReleList> GetVisibleItemAll()
        {
            return this.Controls.OfType<UsItemReleList>().ToList().Where(x=>x.Visible==true).ToList();
        }

        /// <summary>
        /// Returns only extra panels whose Visible flag is true.
        /// </summary>
        public List<UsItemReleDop> GetVisibleItemDopAll()
        {
            return this.Controls.OfType<UsItemReleDop>().ToList().Where(x => x.Visible == true).ToList();
        }

        /// <summary>
        /// Метод возвращает список всех выделенных элементов
        /// </summary>
        /// <returns></returns>
        public List<UsItemReleList> GetSelectItemAll()
        {
            return this.Controls.OfType<UsItemReleList>().ToList().Where(x => x.Select == true).ToList();
        }

        /// <summary>
        /// Returns the extra panels whose Select flag is true.
        /// </summary>
        public List<UsItemReleDop> GetSelectItemDopAll()
        {
            return this.Controls.OfType<UsItemReleDop>().ToList().Where(x => x.Select == true).ToList();
        }

        /// <summary>
        /// Метод отрисовывает панель управления
        /// </summary>
        public void ReDrawItem()
        {
            using Graphics graphics = this.CreateGraphics();
            // Paints at once through a new Graphics with an empty clip rectangle. The Paint
            // handler ignores the clip, so the whole caption and border are drawn, and flagLoad is
            // set as well.
            PaintEventArgs e = new PaintEventArgs(graphics, new Rectangle());
            UsBlockItemRele_Paint(this, e);
        }

        /// <summary>
        /// Обработка события Paint 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UsBlockItemRele_Paint(object sender, PaintEventArgs e)
        {
            //Заливаем фон панели
            Color col = Select == true ? StaticData.ColorsProgramm.ActivationCaption : StaticData.ColorsProgramm.DeActivationCaption;
            using Brush fon = new SolidBrush(col);
            // Only the caption strip is filled; the rest of the area is covered by the docked
            // children.
            e.Graphics.FillRectangle(fon, new Rectangle(0, 0, this.Width, heightCaption));
            //Отрисоываем текст
            string text = "";
            // BlockRele with address 0 gives "АКП" and with address 3 gives "Блок (адрес №3)".
            // PanelExtension gives "ДКП (адрес №N)", and any other type leaves the caption empty.
            if (CurrentBlock.Type== BlockExtension.EnTypeBlockExtension.BlockRele)
            {
                if (CurrentBlock.Address == 0)
                {
                    text = "АКП";
                }
                else
                {
                    text = $"Блок (адрес №{CurrentBlock.Address})";
                }
            }
            else 
            if (CurrentBlock.Type == BlockExtension.EnTypeBlockExtension.PanelExtension)
            {
                text = $"ДКП (адрес №{CurrentBlock.Address})";
            }
            using Font font = new Font(this.Font.FontFamily, 11, FontStyle.Bold);
            using Pen border = GetColorBorder();
            e.Graphics.DrawString(text, font, Brushes.Black, new PointF(3, 5));
            // The border covers the whole control and uses the pen from GetColorBorder, so a
            // selected block gets a thicker dark frame.
            e.Graphics.DrawRectangle(border, new Rectangle(1, 1, this.Width - 2, this.Height - 2));
            // Marks that at least one paint has completed.
            FlagLoadTrue();
        }

        private void FlagLoadTrue()
        {
            if(flagLoad!=null)
                flagLoad.flag = true;
        }

        private void UsBlockItemRele_Resize(object sender, EventArgs e)
        {
            foreach (var x in this.Controls.OfType<UsItemReleList>().ToList())
            {
                // Children are kept 4 pixels narrower than the block, matching the width set in
                // DrawForm.
                x.Width = this.Width - 4;
            }
            foreach (var x in this.Controls.OfType<UsItemReleDop>().ToList())
            {
                x.Width = this.Width - 4;
            }
            // The border depends on Width and Height, so the control is repainted after every
            // resize.
            this.Invalidate();
        }
        
        private void UsBlockItemRele_Click(object sender, EventArgs e)
        {
            // A click on the control's own surface, outside any child, reports the block as
            // clicked.
            if (ClickBlock != null)
                ClickBlock(this);
        }
        
        private void UsBlockItemRele_MouseClick(object sender, MouseEventArgs e)
        {
            // Only clicks inside the caption strip toggle collapse; clicks lower down do not.
            Rectangle rect = new Rectangle(0, 0, this.Width, heightCaption);
            if (rect.Contains(e.Location))
            {
                btnCollapsed_Click(btnCollapsed, new EventArgs());
            }
        }

        /// <summary>
        /// Returns a new pen on each call, which the Paint handler disposes with using. It is black
        /// and 2 px wide when selected, gray and 1 px otherwise.
        /// </summary>
        private Pen GetColorBorder()
        {
            if (Select==true)
            {
                return new Pen(Color.Black, 2);
            }
            else
                return new Pen(Color.Gray,1);
        }

        /// <summary>
        /// Метод активирует только те панели реле, которые содержат указанный номер
        /// </summary>
        /// <param name="number"></param>
        public void ActivationItemsByNumber(int number)
        {
            // Every relay is deselected first, and then only those whose NumberToModule equals
            // number are selected again; the extra panel always ends up deselected.
            var items = this.Controls.OfType<UsItemReleList>().ToList();
            foreach (var x in items)
            {
                x.DeActivateItem();
                if (x.CurrentRele.NumberToModule == number) x.ActivateItem();
            }
            
            var itemsDop = this.Controls.OfType<UsItemReleDop>().ToList();
            foreach (var x in itemsDop)
            {
                x.DeActivateItem();
            }
        }

        public void ActivationItemsFirst()
        {
            // Selects every relay item while deselecting the extra panel.
            var items = this.Controls.OfType<UsItemReleList>().ToList();
            foreach (var x in items)
            {
                x.ActivateItem();
            }
            var itemsDop = this.Controls.OfType<UsItemReleDop>().ToList();
            foreach (var x in itemsDop)
            {
                x.DeActivateItem();
            }
        }

        /// <summary>
        /// Метод активирует, только те панели реле, которые соответсвуют маске
        /// </summary>
        /// <param name="mask"></param>
        public void ActivationItemsMask(byte[] mask)
        {
            // Only adds selection: relays that do not match the mask keep whatever state they had,
            // unlike ActivationItemsByNumber, which clears first.
            var items = this.Controls.OfType<UsItemReleList>().ToList();
            foreach (var x in items)
            {
                if (x.CurrentRele.IsZoneToRele(mask) == true)
                {
                    x.ActivateItem();
                    x.Invalidate();
                }
            }
            var itemsDop = this.Controls.OfType<UsItemReleDop>().ToList();
            foreach (var x in itemsDop)
            {
                x.DeActivateItem();
            }
        }

        /// <summary>
        /// Метод показывает только те панели реле, которые соответсвуют маске
        /// </summary>
        /// <param name="mask"></param>
        public void VisibliOnlyMaskZone(byte[] mask)
        {
            // Each relay is visible exactly when IsZoneToRele accepts the mask; the extra panel's
            // visibility is not changed.
            var items = this.Controls.OfType<UsItemReleList>().ToList();
            foreach (var x in items)
            {
                if (x.CurrentRele.IsZoneToRele(mask) == true)
                {
                    x.Visible = true;
                }
                else
                    x.Visible = false;
                x.Invalidate();
            }
        }

        /// <summary>
        /// Same show/hide rule as VisibliOnlyMaskZone, using the integer overload of IsZoneToRele.
        /// </summary>
        public void VisibliOnlyNumberZone(int number)
        {
            var items = this.Controls.OfType<UsItemReleList>().ToList();
            foreach (var x in items)
            {
                if (x.CurrentRele.IsZoneToRele(number) == true)
                {
                    x.Visible = true;
                }
                else
                    x.Visible = false;
                x.Invalidate();
            }
        }

        /// <summary>
        /// Shows exactly the selected relays and hides the rest; the extra panel is untouched.
        /// </summary>
        public void VisibliOnlySelect()
        {
            var items = this.Controls.OfType<UsItemReleList>().ToList();
            foreach (var x in items)
            {
                if (x.Select == true)
                {
                    x.Visible = true;
                }
                else
                    x.Visible = false;
                x.Invalidate();
            }
        }

        /// <summary>
        /// Shows every relay item again, undoing the mask, number and selection filters above.
        /// </summary>
        public void VisibliAll()
        {
            var items = this.Controls.OfType<UsItemReleList>().ToList();
            foreach (var x in items)
            {
                x.Visible = true;
                x.Invalidate();
            }
        }

        /// <summary>
        /// Calls Cancel on each relay item and repaints it; the extra panel is not included.
        /// </summary>
        public void CancelAll()
        {
            var items = this.Controls.OfType<UsItemReleList>().ToList();
            foreach (var x in items)
            {
                x.Cancel();
                x.Invalidate();
            }
        }

        /// <summary>
        /// Hides every relay item, while the extra panel stays as it was.
        /// </summary>
        public void NoVisibliAll()
        {
            var items = this.Controls.OfType<UsItemReleList>().ToList();
            foreach (var x in items)
            {
                x.Visible = false;
                x.Invalidate();
            }
        }


    }
}
