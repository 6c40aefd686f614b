using System.Data;
using System.IO;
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

            Assert.True(ExcelWork.ExportToCSV(file, table));
            DataTable read = ExcelWork.ImportFromCSV(file, true);

            Assert.Equal(2, read.Rows.Count);
            Assert.Equal("\"Прибор включен\"", read.Rows[0][1]);
            Assert.Equal("\"2\"", read.Rows[1][0]);
            Assert.False(ExcelWork.ExportToCSV(file, null));
        }

        [Fact]
        public void Zone_mask_bit_set_and_read_back()
        {
            byte[] mask = new byte[7];
            // зона 10: байт 1, бит 1
            mask[1] = BitOperation.SetValueToByte(mask[1], 1, 1);
            Assert.Equal(1, BitOperation.GetValueFromByte(mask[1], 1));
            Assert.Equal(0, BitOperation.GetValueFromByte(mask[1], 0));
            Assert.Equal("10", ArrayOperation.ConvertMaskBitToString(mask, 50));
            mask[1] = BitOperation.SetValueToByte(mask[1], 0, 1);
            Assert.Equal(0, mask[1]);
        }
    }
}
