/*
 * Lists journal events in two columns. The full time-sorted set from DrawForm is kept so that
 * UpdateForm can apply another filter without sorting again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Vektor201;

namespace DrataDex400.UserControls.Journal
{
    /// <summary>
    /// Список событий журнала (новые сверху)
    /// </summary>
    public partial class JournalBlock : UserControl
    {
        List<JournalItem> listItems = new List<JournalItem>();
        List<JournalItem> listVisibleItems = new List<JournalItem>();

        public JournalBlock()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Отобразить события, прошедшие фильтр
        /// </summary>
        public void DrawForm(List<JournalItem> list, JournalItem.TransportFilter filter)
        {
            // The sort is stable, so events with equal times keep their input order.
            listItems = list.OrderByDescending(x => x.Time).ToList();
            UpdateForm(filter);
        }

        /// <summary>
        /// Отфильтровать события заново
        /// </summary>
        public void UpdateForm(JournalItem.TransportFilter filter)
        {
            // A new list is built each time, so a list returned earlier by GetListVisibleItems
            // keeps its old contents.
            listVisibleItems = listItems.Where(x => x.Filter(filter)).ToList();
            // BeginUpdate and EndUpdate hold off repainting until the whole list is refilled.
            listView1.BeginUpdate();
            listView1.Items.Clear();
            foreach (JournalItem item in listVisibleItems)
            {
                listView1.Items.Add(new ListViewItem(new[] { item.GetDisplayTime(), item.GetDisplayEvent() }));
            }
            listView1.EndUpdate();
        }

        /// <summary>
        /// Отображаемые события
        /// </summary>
        public List<JournalItem> GetListVisibleItems()
        {
            return listVisibleItems;
        }
    }
}
