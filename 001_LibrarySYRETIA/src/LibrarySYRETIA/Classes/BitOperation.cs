namespace LibrarySYRETIA.Classes
{
    public class BitOperation
    {
        /// <summary>
        /// Установить значение в указаный бит
        /// </summary>
        /// <param name="b">Байт в котором будет установлено значени</param>
        /// <param name="value">Значение не больше 1</param>
        /// <param name="pos">Номер бита (начиная с 0)</param>
        /// <returns>Возвращает байт который был </returns>
        public static byte SetValueToByte(int b, int value, int pos)
        {
            // A negative value counts as 0. Values above 1 are not masked, so 2 at pos 0 also sets
            // bit 1.
            if (value < 0) value = 0;
            b &= ~(1 << pos);   // Очистить определенный бит 
            b |= value << pos;
            return (byte)b;
        }

        /// <summary>
        /// Получить значение из байта сместив его вправо и наложив маски, маска применяется после смещения  
        /// </summary>
        /// <param name="b">Байт в котором будет прочитано значени</param>
        /// <param name="shiftCountBit">Количество смещаемых бит</param>
        /// <param name="mask">Маска за количество бит</param>
        /// <returns>Значение со смещением и примененой маской</returns>
        public static int GetValueFromByte(int b, int shiftCountBit, int mask = 1)
        {
            // For example, b=0xB4, shift 4 and mask 0x0F give 0x0B.
            return (b >> shiftCountBit) & mask;
        }

        /// <summary>
        /// Создает побитную маску
        /// </summary>
        public static byte CreateMaskPobitno(params int[] arr)
        {
            // arr[i] goes into bit i, so (1,0,1) gives 0x05. Entries past index 7 fall outside the
            // byte.
            byte t = 0;
            for (int i = 0; i < arr.Length; i++)
            {
                t = SetValueToByte(t, arr[i], i);
            }
            return t;
        }
    }
}
