/*
 * Edits the device's RS485 settings. The constructor copies each value from
 * StaticData.Pribor.RS485Paramm into its control, and only the OK handler writes the control
 * values back to that object, so closing any other way changes nothing.
 */
using System;
using System.Windows.Forms;

namespace Vektor201.FormIntegrated
{
    /// <summary>
    /// Настройки RS485 прибора
    /// </summary>
    public partial class SettRS485 : Form
    {
        public SettRS485()
        {
            InitializeComponent();
            RS485 sett = StaticData.Pribor.RS485Paramm;
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so
            // the stored settings must fit each control's range.
            nudAddressLinePult.Value = sett.AddressLinePult;
            chbCrypto.Checked = sett.Crypto;
            nudMaxLengthTransaction.Value = sett.MaxLengthTransaction;
            nudTimeBorderFaultBlock.Value = sett.TimeBorderFaultBlock;
            nudRepeatSendFaultBlock.Value = sett.RepeatSendFaultBlock;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            RS485 sett = StaticData.Pribor.RS485Paramm;
            // Value is decimal, and the int cast truncates any fractional part.
            sett.AddressLinePult = (int)nudAddressLinePult.Value;
            sett.Crypto = chbCrypto.Checked;
            sett.MaxLengthTransaction = (int)nudMaxLengthTransaction.Value;
            sett.TimeBorderFaultBlock = (int)nudTimeBorderFaultBlock.Value;
            sett.RepeatSendFaultBlock = (int)nudRepeatSendFaultBlock.Value;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
