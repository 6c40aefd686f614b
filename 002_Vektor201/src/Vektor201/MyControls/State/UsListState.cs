using static Vektor201.StaticData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Vektor201.MyControls.State
{
    public partial class UsListState : UserControl
    {
        public delegate void AutoCheckClickD(bool check);
        public event AutoCheckClickD AutoCheckClick;
        public UsListState()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Метод отрисовывает список
        /// </summary>
        public void DrawForm()
        {
            var listDevice = Pribor.GetDeviceNoDelete();
            // WinForms docks the last-added Top control highest. Devices are added from last to
            // first and the caption is added at the end, so the screen shows the caption, then
            // devices in list order.
            for(int i= listDevice.Count-1;i>=0;i--)
            {
                UsItemState item = new UsItemState(listDevice[i]);
                item.Dock = DockStyle.Top;
                this.Controls.Add(item);
            }
            //Заголовок списка - панель
            UsCaptionListState cap = new UsCaptionListState();
            cap.Dock = DockStyle.Top;
            this.Controls.Add(cap);
        }

        /// <summary>
        /// Метод обновляет состояние одного из устрйоств на форме
        /// </summary>
        /// <param name="address">Адрес устройства</param>
        /// <param name="numberParamm">Номер считанного параметра</param>
        /// <param name="valueParamm">Значение устанавливаемого параметра</param>
        /// <param name="error">Маркер об ошибке</param>
        public void UpdateItemReadB(int address, int numberParamm, int valueParamm, byte[] lastData, bool error)
        {
            var items = this.Controls.OfType<UsItemState>().ToList();
            // The first item whose device number equals the address gets the update. If no item
            // has that address, the reading is dropped without error.
            var item = items.FirstOrDefault(x => x.CurrentDevice.NumberDevice == address);
            if (item!=null)
            {
                item.UpdateItem(numberParamm, valueParamm, error);
            }
        }

        /// <summary>
        /// Метод возвращает элементы с прочтенными устройствами на текущей форме
        /// </summary>
        /// <returns></returns>
        public List<UsItemState> GetListReadDevice()
        {
            // The Controls order is the reverse of screen order because DrawForm adds from the
            // end. Reversing gives devices in list order again.
            List<UsItemState> listItems = this.Controls.OfType<UsItemState>().ToList();
            listItems.Reverse();
            return listItems;
        }

        /// <summary>
        /// Метод устанавливает у все элементов отсутствие флага прочитанности
        /// </summary>
        public void IsReadFalseAll()
        {
            // This works on a snapshot of the items, so the collection is not enumerated while
            // items change.
            var items = this.Controls.OfType<UsItemState>().ToList();
            foreach (var x in items)
            {
                x.IsRead = false;
            }
        }

   }
}
