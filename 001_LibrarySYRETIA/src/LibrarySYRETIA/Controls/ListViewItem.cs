/*
 * Extends the WinForms ListViewItem to carry a typed Value next to its text; only items built from
 * the value alone change ToString.
 */
using System.Windows.Forms;

namespace LibrarySYRETIA.Controls
{
    public class ListViewItem<T> : ListViewItem
    {
        readonly bool _useCustomToString;
        public T Value { get; private set; }

        public ListViewItem(string[] items, T value)
            : base(items)
        {
            Value = value;
        }

        public ListViewItem(string text, T value)
            : base(text)
        {
            Value = value;
        }

        /// <summary>
        /// No text is passed to the base, and ToString shows Value instead.
        /// </summary>
        public ListViewItem(T value)
        {
            _useCustomToString = true;
            Value = value;
        }

        public override string ToString()
        {
            // A null Value gives the literal "null" instead of throwing.
            if (_useCustomToString)
            {
                if (Value == null)
                {
                    return "null";
                }
                return Value.ToString();
            }
            return base.ToString();
        }
    }
}
