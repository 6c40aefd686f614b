/*
 * Caption row for the device state list. Its number and state panels both take the program's
 * activation caption color after layout.
 */
using System.Windows.Forms;

namespace Vektor201.MyControls.State
{
    /// <summary>
    /// Заголовок списка состояний устройств
    /// </summary>
    public partial class UsCaptionListState : UserControl
    {
        public UsCaptionListState()
        {
            InitializeComponent();
            this.panelNumber.BackColor = StaticData.ColorsProgramm.ActivationCaption;
            this.panelInfo.BackColor = StaticData.ColorsProgramm.ActivationCaption;
        }
    }
}
