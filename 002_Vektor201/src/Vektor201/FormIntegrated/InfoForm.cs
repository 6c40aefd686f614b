/*
 * Windows Forms window that shows text passed to DrawForm in its label.
 */
using System.Windows.Forms;

namespace Vektor201.FormIntegrated
{
  public partial class InfoForm : Form
  {
    public InfoForm()
    {
      InitializeComponent();
    }

    public void DrawForm(string text)
    {
      // Each call replaces the label's previous text.
      label1.Text = text;
    }
  }
}
