/*
 * Shows a bold, left-aligned page heading that fills the control. _name reads and writes the label
 * text directly and stores nothing else.
 */
using System.Windows.Forms;

namespace DrataDex400.UserControls
{
    /// <summary>
    /// Заголовок страницы
    /// </summary>
    public partial class namePage : UserControl
    {
        public namePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Текст заголовка
        /// </summary>
        public string _name
        {
            get { return labName.Text; }
            set { labName.Text = value; }
        }
    }
}
