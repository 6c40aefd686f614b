/*
 * Lets the user choose between starting the system and fault finding. Each button sets an OK
 * result, hides the dialog and then raises its own event, so subscribers run after the form is
 * already hidden.
 */
using System;
using System.Windows.Forms;

namespace Vektor201.DialogForm
{
    /// <summary>
    /// Выбор вида состояния: запуск системы (измерение адресных линий) или поиск неисправностей
    /// </summary>
    public partial class FSelectState : Form
    {
        public delegate void StateStartSistemD();
        public event StateStartSistemD StateStartSistem;

        public delegate void StateFindFaultD();
        public event StateFindFaultD StateFindFault;

        public FSelectState()
        {
            InitializeComponent();
        }

        private void btStartSistem_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Hide();
            // The null-conditional call does nothing when no handler is attached, yet the dialog
            // still hides with an OK result.
            StateStartSistem?.Invoke();
        }

        private void btFindFault_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Hide();
            StateFindFault?.Invoke();
        }
    }
}
