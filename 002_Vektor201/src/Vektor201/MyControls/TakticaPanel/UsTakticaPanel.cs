/*
 * Shows and edits the tactics of one zone: a description, two delays and four flags. DrawForm
 * loads a zone into the controls, or clears them for null, and then raises ChangeZone. SaveData
 * copies the control values back into CurrentZone; edits are not written until it is called.
 * ActivationControl and DeActivationControl switch the colors. BlockedControls enables or disables
 * the editing area. Clicks on the caption, the editing area or the panel itself raise ClickBlock.
 */
using System;
using System.Windows.Forms;
using LibrarySYRETIA.Classes;
using static LibrarySYRETIA.Classes.ExtensionClassis;

namespace Vektor201.MyControls.TakticaPanel
{
    /// <summary>
    /// Панель тактик выбранной зоны
    /// </summary>
    public partial class UsTakticaPanel : UserControl
    {
        public delegate void ClickBlockD(UsTakticaPanel sender);
        public event ClickBlockD ClickBlock;

        public delegate void ChangeZoneD(UsTakticaPanel sender);
        public event ChangeZoneD ChangeZone;

        /// <summary>
        /// Зона, тактики которой отображаются
        /// </summary>
        public Zone CurrentZone { get; set; }

        public UsTakticaPanel()
        {
            InitializeComponent();
            ForControls.FillCombobox(cbDelayOut, 0, 256, 1);
            ForControls.FillCombobox(cbDelayFaultZone, 0, 256, 1);
            // The panel starts in the deactivated colors until the host activates it.
            DeActivationControl();
        }

        /// <summary>
        /// Отобразить тактики зоны (null - зона не выбрана)
        /// </summary>
        public void DrawForm(Zone zone)
        {
            CurrentZone = zone;
            if (zone == null)
            {
                labZone.Text = "Зона не выбрана";
                tbDescription.Text = "";
                cbDelayOut.SelectedIndex = -1;
                cbDelayFaultZone.SelectedIndex = -1;
                // Clearing every control means leftover values from the previous zone are never
                // shown while no zone is selected.
                chbAlarmButton.Checked = chbAutoTake.Checked = chbLedDisconnect.Checked = chbTihAlarm.Checked = false;
            }
            else
            {
                labZone.Text = "Зона №" + zone.Number;
                // Trailing NUL characters are trimmed for display only; SaveData writes the plain
                // text back without padding.
                tbDescription.Text = zone.Description.TrimEnd('\0');
                ForControls.SelectValueComboBox(cbDelayOut, zone.DelayOut);
                ForControls.SelectValueComboBox(cbDelayFaultZone, zone.DelayFaultZone);
                chbAlarmButton.Checked = zone.AlarmButton;
                chbAutoTake.Checked = zone.AutoTake;
                chbLedDisconnect.Checked = zone.LedDisconnect;
                chbTihAlarm.Checked = zone.TihAlarm;
            }
            // Raised for null as well, so listeners also learn when the selection is cleared.
            ChangeZone?.Invoke(this);
        }

        /// <summary>
        /// Записать тактики в зону
        /// </summary>
        public void SaveData()
        {
            // With no zone loaded, nothing is written.
            if (CurrentZone == null) return;
            CurrentZone.Description = tbDescription.Text;
            // Without a selection, such as after DrawForm(null), both delays fall back to 0.
            CurrentZone.DelayOut = (cbDelayOut.SelectedItem as NV)?.Value ?? 0;
            CurrentZone.DelayFaultZone = (cbDelayFaultZone.SelectedItem as NV)?.Value ?? 0;
            CurrentZone.AlarmButton = chbAlarmButton.Checked;
            CurrentZone.AutoTake = chbAutoTake.Checked;
            CurrentZone.LedDisconnect = chbLedDisconnect.Checked;
            CurrentZone.TihAlarm = chbTihAlarm.Checked;
        }

        /// <summary>
        /// Запретить (true) или разрешить изменения
        /// </summary>
        public void BlockedControls(bool blocked)
        {
            // Only the editing area is disabled; the caption label stays clickable, so ClickBlock
            // still fires while blocked.
            panelControls.Enabled = !blocked;
        }

        public void ActivationControl()
        {
            BackColor = StaticData.ColorsProgramm.ActivationContent;
            labZone.BackColor = StaticData.ColorsProgramm.ActivationCaption;
        }

        public void DeActivationControl()
        {
            BackColor = StaticData.ColorsProgramm.DeActivationContent;
            labZone.BackColor = StaticData.ColorsProgramm.DeActivationCaption;
        }

        private void UsTakticaPanel_Click(object sender, EventArgs e)
        {
            ClickBlock?.Invoke(this);
        }
    }
}
