using System.Windows.Forms;

namespace Vektor201.MyControls.State
{
    /// <summary>
    /// Заголовок списка измерений адресных линий
    /// </summary>
    public partial class UsCaptionItemPusk : UserControl
    {
        public UsCaptionItemPusk()
        {
            InitializeComponent();
            // The background comes from the shared program palette, so this header matches the
            // other captions.
            BackColor = StaticData.ColorsProgramm.ActivationCaption;
        }
    }
}
