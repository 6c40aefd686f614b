/*
 * Unit checks of the helper library that do not use the program fixture: a CSV round trip, a GIF
 * animation played in reverse, and the bit helpers used for zone masks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using LibrarySYRETIA;
using LibrarySYRETIA.Classes;
using Xunit;

namespace Vektor201.Tests
{
    public class LibrarySYRETIATests
    {
        [Fact]
        public void ExportToCSV_then_ImportFromCSV_gives_the_same_rows()
        {
            var table = new DataTable();
            table.Columns.Add("Номер");
            table.Columns.Add("Событие");
            table.Rows.Add("1", "Прибор включен");
            table.Rows.Add("2", "Пожар");
            string file = Path.GetTempFileName();

            // Export reports success with true, and the file is read back with ImportFromCSV.
            Assert.True(ExcelWork.ExportToCSV(file, table));
            DataTable read = ExcelWork.ImportFromCSV(file, true);

            Assert.Equal(2, read.Rows.Count);
            // Imported cells keep the quotes written by the export, so each value comes back
            // wrapped in quotes.
            Assert.Equal("\"Прибор включен\"", read.Rows[0][1]);
            Assert.Equal("\"2\"", read.Rows[1][0]);
            // файл закрыт после чтения
            Assert.True(ExcelWork.ExportToCSV(file, read));
            // A null table makes the export return false.
            Assert.False(ExcelWork.ExportToCSV(file, null));
        }

        [Fact]
        public void AnimationGif_in_reverse_plays_its_frames()
        {
            // GIF 1x1 из двух кадров: красный, синий
            byte[] gif = { 0x47, 0x49, 0x46, 0x38, 0x39, 0x61, 1, 0, 1, 0, 0x80, 0, 0, 0xFF, 0, 0, 0, 0, 0xFF,
                0x2C, 0, 0, 0, 0, 1, 0, 1, 0, 0, 2, 2, 0x44, 0x01, 0,
                0x2C, 0, 0, 0, 0, 1, 0, 1, 0, 0, 2, 2, 0x4C, 0x01, 0, 0x3B };
            var image = (Bitmap)Image.FromStream(new MemoryStream(gif));
            var colors = new HashSet<int>();
            Exception error = null;
            // The form runs on its own STA thread, as Windows Forms requires. Any exception is
            // stored and asserted after Join, because an exception thrown on that thread would not
            // fail the test.
            var ui = new Thread(() =>
            {
                try
                {
                    var form = new Form();
                    var animation = new AnimationGif(image) { Reverse = true, FrameRate = 20 };
                    form.Controls.Add(animation);
                    form.Show();
                    animation.Start();
                    // For one second the loop pumps messages and samples the top-left pixel every
                    // 5 ms, so both frames, red and blue, must be seen at least once.
                    for (DateTime end = DateTime.Now.AddSeconds(1); DateTime.Now < end; Thread.Sleep(5))
                    {
                        Application.DoEvents();
                        lock (image) colors.Add(image.GetPixel(0, 0).ToArgb());
                    }
                    form.Close();
                }
                catch (Exception e) { error = e; }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ui.Join();

            Assert.Null(error);
            Assert.Contains(Color.Red.ToArgb(), colors);
            Assert.Contains(Color.Blue.ToArgb(), colors);
        }

        [Fact]
        public void Zone_mask_bit_set_and_read_back()
        {
            byte[] mask = new byte[7];
            // зона 10: байт 1, бит 1
            mask[1] = BitOperation.SetValueToByte(mask[1], 1, 1);
            Assert.Equal(1, BitOperation.GetValueFromByte(mask[1], 1));
            Assert.Equal(0, BitOperation.GetValueFromByte(mask[1], 0));
            // Zones count from 1, with eight per byte, so byte 1 bit 1 gives 1 × 8 + 1 + 1 = zone
            // 10; 50 is the zone count passed for the conversion.
            Assert.Equal("10", ArrayOperation.ConvertMaskBitToString(mask, 50));
            // The argument order is byte, value, bit: writing value 0 at bit 1 clears the only set
            // bit, so the byte is back to 0.
            mask[1] = BitOperation.SetValueToByte(mask[1], 0, 1);
            Assert.Equal(0, mask[1]);
        }
    }
}
