/*
 * Reads and writes semicolon-separated text in code page 1251 through a DataTable. Import takes
 * its column count from the first line and can use that line as column names. It then loads each
 * following line as a row of strings. Export writes an optional table-name line, a header and one
 * line per row, with every value quoted.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

namespace LibrarySYRETIA.Classes
{
    public static class ExcelWork
    {

        /// <summary>
        /// Разделитель ввода
        /// </summary>
        static char separator = ';';
        /// <summary>
        /// Чтение данных из CSV файла
        /// </summary>
        /// <param name="fileName">Путь и имя файла</param>
        /// <param name="first_row_is_column_name">Если первая строчка с именами колонок</param>
        public static DataTable ImportFromCSV(string fileName, bool first_row_is_column_name)
        {
            DataTable result = new DataTable();
            using TextReader tr = new StreamReader(fileName, Encoding.GetEncoding(1251));
            string line = tr.ReadLine();

            // An empty file gives no columns and no rows.
            string[] ls = line?.Split(separator) ?? new string[0];

            for (int i = 0; i < ls.Length; i++)
            {
                if (first_row_is_column_name)
                    result.Columns.Add(ls[i]);
                else
                    result.Columns.Add("column_" + i.ToString());
            }

            // Without header names the first line is not skipped and becomes the first data row.
            if (first_row_is_column_name)
                line = tr.ReadLine();

            while (line != null)
            {

                string[] newLine = line.Split(separator);

                DataRow dr = result.NewRow();

                // Fields beyond the first line's column count are dropped, and missing ones leave
                // the cell as DBNull.
                for (int j = 0; j < newLine.Length && j < result.Columns.Count; j++)
                {
                    dr[j] = newLine[j];
                }
                result.Rows.Add(dr);
                line = tr.ReadLine();

            }
            return result;
        }

        /// <summary>
        /// Экспортирует DataTable в CSV файл
        /// </summary>
        /// <param name="fileName">Путь и имя файла</param>
        /// <param name="table">Таблица для экспорта</param>
        public static bool ExportToCSV(string fileName, DataTable table)
        {

            // A null table returns false without touching the file.
            if (table != null)
            {

                FileStream fs = null;
                try // Попытка открыть файл
                {
                    // An existing file is overwritten, and failing to create it returns false; the
                    // writer below takes over the stream and closes it.
                    fs = File.Create(fileName);
                }
                catch { return false; }
                using (TextWriter tw = new StreamWriter(fs, Encoding.GetEncoding(1251)))
                {
                    string line = "";
                    if (!String.IsNullOrEmpty(table.TableName)) tw.WriteLine(table.TableName);
                    foreach (DataColumn col in table.Columns)
                        line += String.Format("\"{0}\"{1}", col.ColumnName.Replace("\"", "\"\""), separator);

                    tw.WriteLine(line.TrimEnd(separator));

                    foreach (DataRow row in table.Rows)
                    {
                        line = "";

                        Array.ForEach(row.ItemArray, obj => line += String.Format("\"{0}\"{1}", obj.ToString().Replace("\"", "\"\""), separator));
                        tw.WriteLine(line.TrimEnd(separator));
                    }
                }
                return true;
            }
            return false;
        }
    }
}
