/*
 * Shows one menu row as an image panel plus a name label, filled from an ItemForMenu and
 * highlighted while the mouse is over it. A click on the row, the image or the label raises
 * ClickItem with the current item. UpdateItem re-reads the fields of the same item to refresh the
 * row after they change.
 */
using System;
using System.Windows.Forms;

namespace Vektor201.MyControls.ListItems
{
    public partial class usItemListItems : UserControl
    {
        public delegate void ClickItemD(ItemForMenu item);
        public event ClickItemD ClickItem;

        /// <summary>
        /// Starts as an empty item so that clicks and UpdateItem have an object even before
        /// DrawForm.
        /// </summary>
        ItemForMenu CurrentItem = new ItemForMenu();

        public usItemListItems()
        {
            InitializeComponent();
        }

        public void DrawForm(ItemForMenu item)
        {
            CurrentItem = item;
            labNameItem.Text = CurrentItem.NameItem;
            panelImageItem.BackgroundImage = CurrentItem.ImageItem;
            // A disabled item gives a row that takes no mouse input.
            this.Enabled = CurrentItem.Enabled;
        }

        public void UpdateItem()
        {
            labNameItem.Text = CurrentItem.NameItem;
            panelImageItem.BackgroundImage = CurrentItem.ImageItem;
            this.Enabled = CurrentItem.Enabled;
        }

        private void ClickItem_Click(object sender, EventArgs e)
        {
            ClickItem?.Invoke(CurrentItem);            
        }

        private void Item_MouseEnter(object sender, EventArgs e)
        {
            // Hover colour; leaving the row restores the content colour.
            BackColor = StaticData.ColorsProgramm.ActivationCaption;
        }

        private void Items_MouseLeave(object sender, EventArgs e)
        {
            BackColor = StaticData.ColorsProgramm.ActivationContent;
        }
    }
}
