/*
 * Updates device firmware in steps. The write button loads the chosen file and queues a flash
 * erase. CreateListPackets then queues the file as addressed write packets and a restart.
 * UpdatePercent moves the progress bar as written addresses are reported. dataFile carries the
 * loaded bytes between these steps.
 */
using System;
using System.IO;
using System.Windows.Forms;
using UsbObjectHid;
using Vektor201;

namespace DrataDex400.DialogForm
{
    /// <summary>
    /// Обновление прошивки прибора
    /// </summary>
    public partial class WriteSoft : Form
    {
        /// <summary>
        /// Байт прошивки в одном пакете (отчет без заголовка и адреса)
        /// </summary>
        const int SizeDataPacket = 57;
        byte[] dataFile;

        public WriteSoft()
        {
            InitializeComponent();
        }

        private void btSelectFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Прошивка (*.bin)|*.bin|Все файлы (*.*)|*.*";
                if (dialog.ShowDialog() != DialogResult.OK) return;
                tbFile.Text = dialog.FileName;
                btWrite.Enabled = true;
            }
        }

        /// <summary>
        /// Стирание памяти прибора; запись начнется после ответа прибора
        /// </summary>
        private void btWrite_Click(object sender, EventArgs e)
        {
            // Progress is counted in bytes, so the bar's maximum is the file length.
            dataFile = File.ReadAllBytes(tbFile.Text);
            progressBar1.Maximum = dataFile.Length;
            progressBar1.Value = 0;
            btWrite.Enabled = false;
            btSelectFile.Enabled = false;
            labInfo.Text = "Стирание памяти прибора...";
            StaticData.usbObject.ClearQueue();
            StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.FlashErase, new byte[] { 1 });
        }

        /// <summary>
        /// Очередь пакетов записи прошивки и перезапуск прибора
        /// </summary>
        public void CreateListPackets()
        {
            // Queues nothing until the write button has loaded a file.
            if (dataFile == null) return;
            labInfo.Text = "Запись прошивки...";
            for (int address = 0; address < dataFile.Length; address += SizeDataPacket)
            {
                int count = Math.Min(SizeDataPacket, dataFile.Length - address);
                // A packet is the 4-byte start address in the platform's byte order, then up to 57
                // file bytes. A 120-byte file gives addresses 0, 57 and 114, and the last array is
                // 10 bytes long.
                byte[] data = new byte[count + 4];
                Array.Copy(BitConverter.GetBytes(address), data, 4);
                Array.Copy(dataFile, address, data, 4, count);
                StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.FlashWrite, data);
            }
            StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.FlashRestart);
        }

        /// <summary>
        /// Прибор записал пакет с адресом address4
        /// </summary>
        public void UpdatePercent(int address4)
        {
            // Moves to the end of the reported packet, capped at the file length. Address 114 of a
            // 120-byte file gives 171, capped to 120, which completes the write.
            progressBar1.Value = Math.Min(address4 + SizeDataPacket, progressBar1.Maximum);
            if (progressBar1.Value == progressBar1.Maximum)
            {
                labInfo.Text = "Прошивка записана.";
                // The write button comes back only after a file is chosen again.
                btSelectFile.Enabled = true;
            }
        }
    }
}
