/*
 * Stacks one usItemListItems row per ItemForMenu and re-raises each row's ClickItem as its own
 * event.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Vektor201.MyControls.ListItems
{
    public partial class usListItems : UserControl
    {
        public delegate void ClickItemD(ItemForMenu item);
        public event ClickItemD ClickItem;

        public usListItems()
        {
            InitializeComponent();
            BackColor = StaticData.ColorsProgramm.ActivationContent;
        }

        //отрисовка формы
        public void DrawForm(List<ItemForMenu> listValue)
        {
            // With DockStyle.Top, the control added last is docked first and sits at the top.
            // Adding in reverse therefore puts listValue[0] at the top.
            for (int i = listValue.Count - 1; i >= 0; i--)
            {
                usItemListItems item = new usItemListItems();
                item.DrawForm(listValue[i]);
                item.Dock = DockStyle.Top;
                item.Height = 50;
                item.Padding = new Padding(10, 3, 3, 3);
                item.ClickItem += Item_ClickItem;
                // Existing rows are not removed, so each DrawForm call adds more rows.
                Controls.Add(item);
            }
        }

        private void Item_ClickItem(ItemForMenu item)
        {
            ClickItem?.Invoke(item);
        }

        public void UpdateItems()
        {
            // Refreshes every row from its own item, for example after Enabled or a name changed.
            foreach (usItemListItems item in Controls.OfType<usItemListItems>())
            {
                item.UpdateItem();
            }
        }
    }
}
