/*
 * Fills WinForms combo boxes with NV items and selects an item by its Value rather than by its
 * index.
 */
using System.Windows.Forms;
using static LibrarySYRETIA.Classes.ExtensionClassis;

namespace LibrarySYRETIA.Classes
{
    public static class ForControls
    {
        public static void FillComboboxNo0Yes1(ComboBox cb)
        {
            cb.Items.Clear();
            // The order is fixed: index 0 holds value 1 and index 1 holds value 0.
            cb.Items.Add(new NV("Да", 1));
            cb.Items.Add(new NV("Нет", 0));
        }

        public static void FillCombobox(ComboBox cb, int valueStart, int valueEnd, int step, string zeroText="")
        {
            cb.Items.Clear();
            // End is exclusive and step must be positive, so 0, 5, 2 gives 0, 2, 4; zeroText, when
            // set, replaces the label of 0.
            for (int i = valueStart; i < valueEnd; i += step)
            {
                string s = i.ToString();
                if (zeroText != "" && i == 0) s = zeroText;
                NV nv = new NV(s, i);
                cb.Items.Add(nv);
            }
        }

        public static void FillComboboxUmnogit10(ComboBox cb, int valueStart, int valueEnd, int step, string zeroText = "")
        {
            cb.Items.Clear();
            for (int i = valueStart; i < valueEnd; i += step)
            {
                // Only the label is multiplied: i = 3 shows "30" but keeps 3 as its value.
                string s = (i * 10).ToString();
                if (zeroText != "" && i == 0) s = zeroText;
                NV nv = new NV(s, i);
                cb.Items.Add(nv);
            }
        }

        /// <summary>
        /// Выбирает значение в комбабокс NV значение value (значение не индекс)
        /// </summary>
        /// <param name="cb"></param>
        /// <param name="value"></param>
        public static void SelectValueComboBox(ComboBox cb, int value)
        {
            // Every item must be an NV. The first match is selected, and with no match the
            // selection is left as it was.
            for (int i = 0; i < cb.Items.Count; i++)
            {
                if ((cb.Items[i] as NV).Value == value)
                {
                    cb.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Same behaviour as SelectValueComboBox.
        /// </summary>
        public static void SelectValueComboBoxNVInt(ComboBox cb, int value)
        {
            for (int i = 0; i < cb.Items.Count; i++)
            {
                if ((cb.Items[i] as NV).Value == value)
                {
                    cb.SelectedIndex = i;
                    break;
                }
            }
        }
    }
}
