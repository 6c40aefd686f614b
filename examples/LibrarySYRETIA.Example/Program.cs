using System;
using System.Windows.Forms;

namespace LibrarySYRETIA.Example
{
    static class Program
    {
        /// <summary>
        /// Пример: анимация GIF (AnimationGif) и строки CSV (ExcelWork.ImportFromCSV) в списке ListViewItem&lt;T&gt;
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ExampleForm());
        }
    }
}
