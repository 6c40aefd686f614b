/*
 * Static helpers for byte arrays: filling, equality checks and hex text. A two-way mapping turns
 * strings into single-byte arrays and back, where bytes 0xB1–0xFF stand for code points offset by
 * 0x350. A mask's set bits can also be listed as 1-based numbers.
 */
using System;
using System.Text;

namespace LibrarySYRETIA.Classes
{
    public static class ArrayOperation
    {
        /// <summary>
        /// Заполняет массив byte переданным значением
        /// </summary>
        /// <param name="b">Массив</param>
        /// <param name="value">Значение</param>
        /// <returns>Массив bytes</returns>
        public static byte[] FillByteArrayValue(byte[] b, byte value)
        {
            // Fills in place and returns the same array, so the caller's array is changed.
            for (int i = 0; i < b.Length; i++)
            {
                b[i] = value;
            }
            return b;
        }

        /// <summary>
        /// Проверяет два массива byte на идентичность
        /// </summary>
        /// <param name="b1">Первый массив</param>
        /// <param name="b2">Второй массив</param>
        /// <returns>true/false</returns>
        /// <exception cref="Exception">Если массивы null или разной длинны</exception>
        public static bool CompareTwoArray(byte[] b1, byte[] b2)
        {
            // Null or unequal-length input throws instead of returning false.
            if (b1 == null || b2 == null) throw new Exception("CompareTwoArray Значение null в массиве не допустимю");
            if (b1.Length != b2.Length) throw new Exception("CompareTwoArray Массивы ожидаются одинаковой длинны.");
            for (int i = 0; i < b1.Length; i++)
            {
                if (b1[i] != b2[i]) return false;
            }
            return true;
        }

        /// <summary>
        /// Конвертирует массив байт в строку шестнадцатеричных значений пример: "FF11BBAC";
        /// </summary>
        /// <param name="data">Массив байт</param>
        /// <param name="separate">Разделитель</param>
        public static string ConvertArrayToString(byte[] data, string separate="")
        {
            string text = "";
            for (int i = 0; i < data.Length; i++)
            {
                // Two uppercase hex digits per byte, with the separator only between items: {0xFF,
                // 0x11} with "-" gives "FF-11", and an empty array gives "".
                text += data[i].ToString("X2");
                if (i != data.Length - 1)
                {
                    text += separate;
                }
            }
            return text;
        }

        /// <summary>
        /// Конвертирует массив байт в Ascii строку
        /// </summary>
        public static string AsciiArrayToString(this byte[] ascii)
        {
            string text = "";
            for (int i = 0; i < ascii.Length; i++)
            {
                int code;
                // Example: 0xC0 becomes code point 0x410; bytes below 0xB1 pass through as their
                // own code points.
                if (ascii[i] >= 0xB1 && ascii[i] <= 0xFF)
                    code = ascii[i] + 0x350;
                else code = ascii[i];
                text += Char.ConvertFromUtf32(code);
            }
            return text;
        }

        /// <summary>
        /// Конвертирует массив байт в Ascii строку останавливаясь на значениях 0 и 255
        /// </summary>
        public static string AsciiArrayToStringNo255And0(byte[] ascii)
        {
            string text = "";
            for (int i = 0; i < ascii.Length; i++)
            {
                // Stops at the first 0 or 0xFF, so the bytes after it are ignored.
                if (ascii[i] == 0 || ascii[i] == 0xFF)
                    break;
                int code;
                if (ascii[i] >= 0xB1 && ascii[i] <= 0xFF)
                    code = ascii[i] + 0x350;
                else code = ascii[i];
                text += Char.ConvertFromUtf32(code);
            }
            return text;
        }

        /// <summary>
        /// Конвертирует строку в массив байт
        /// </summary>
        public static byte[] ToAsciiArray(this string str)
        {
            if (str == null) str = "";
            // Only sizes the result from the string; the loop below overwrites each byte.
            byte[] arr = new ASCIIEncoding().GetBytes(str);
            // Ё and ё are written as Е and е, so they read back as those letters.
            str = str.Replace("Ё", "Е");
            str = str.Replace("ё", "е");
            for (int i = 0; i < str.Length; i++)
            {
                int d = Char.ConvertToUtf32(str, i);
                // Inverse of the 0x350 offset: code point 0x410 becomes byte 0xC0; other
                // characters are cast to byte, keeping only their low 8 bits.
                if (d >= 0x401 && d <= 0x451)
                    arr[i] = (byte)(d - 0x350);
                else arr[i] = (byte)d;
            }
            return arr;
        }

        public static string ConvertMaskBitToString(byte[] data, int countBit)
        {
            string text = "";
            int count = 1;
            foreach (byte b in data)
            {
                // Bits are read lowest first and numbered from 1 across the whole array; example:
                // {0x05} with countBit 8 gives "1,3".
                for (int i = 0; i <= 7; i++)
                {
                    if (count <= countBit && BitOperation.GetValueFromByte(b, i, 1) == 1)
                        text += count + ",";
                    count++;
                }
            }
            if (text.Length == 0) return "";
            // Drops the trailing comma.
            return text.Remove(text.Length-1,1);
        }
    }
}
