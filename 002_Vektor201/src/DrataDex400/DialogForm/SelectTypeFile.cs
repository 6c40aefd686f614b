/*
 * Collects a save format (CSV or TXT), an existing folder and a file name, and exposes them as
 * read-only properties only after OK passes validation. The folder starts at the user's Documents
 * folder and can be typed in or browsed.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace DrataDex400.DialogForm
{
    /// <summary>
    /// Тип файла для сохранения
    /// </summary>
    public enum EnTypeFile
    {
        None,
        CSV,
        TXT
    }

    /// <summary>
    /// Выбор типа, папки и имени файла для сохранения
    /// </summary>
    public partial class SelectTypeFile : Form
    {
        /// <summary>
        /// Stays None, with Path and NameFile null, if the dialog is cancelled or closed without a
        /// valid OK.
        /// </summary>
        public EnTypeFile TypeFile { get; private set; } = EnTypeFile.None;
        public string Path { get; private set; }
        public string NameFile { get; private set; }

        public SelectTypeFile()
        {
            InitializeComponent();
            tbPath.Text = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }

        private void btPath_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = tbPath.Text;
                if (dialog.ShowDialog() == DialogResult.OK)
                    tbPath.Text = dialog.SelectedPath;
            }
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // Checks run in order and stop at the first failure, leaving the dialog open with the
            // reason shown. A name of only spaces counts as empty.
            if (tbNameFile.Text.Trim() == "")
            {
                labMessage.Text = "Укажите имя файла.";
                return;
            }
            if (!Directory.Exists(tbPath.Text))
            {
                labMessage.Text = "Указанная папка не существует.";
                return;
            }
            TypeFile = rbCSV.Checked ? EnTypeFile.CSV : EnTypeFile.TXT;
            Path = tbPath.Text;
            NameFile = tbNameFile.Text.Trim();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
