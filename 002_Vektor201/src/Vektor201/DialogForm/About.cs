/*
 * Shows the program name and a version caption built from shared StaticData values when the dialog
 * is constructed.
 */
using System.Windows.Forms;

namespace Vektor201.DialogForm
{
    /// <summary>
    /// О программе
    /// </summary>
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
            labName.Text = StaticData.NameProgramm;
            labVersion.Text = "Версия " + StaticData.VersionProgramm;
        }
    }
}
