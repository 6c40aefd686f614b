namespace Vektor201
{
    /// <summary>
    /// Класс содержащий информацию о настройках RS485
    /// </summary>
    public class RS485
    {
        #region Переменные, свойства

        /// <summary>
        /// Использование RS-485
        /// </summary>
        public bool isUse { get; set; } = true;

        /// <summary>
        /// Шифрование RS-485
        /// </summary>
        public bool Crypto { get; set; }
        /// <summary>
        /// Соединение РУ рассходуется
        /// </summary>
        public int MaxLengthTransaction { get; set; }
        /// <summary>
        /// Максимальное время обращения к РУ
        /// </summary>
        public int PeriodSendCmd { get; set; }
        /// <summary>
        /// Размер паузы между последовательными обращениями
        /// </summary>
        public int SizePause { get; set; }
        /// <summary>
        /// Адрес устройства
        /// </summary>
        public int AddressLinePult { get; set; }

        /// <summary>
        /// These two start at 30 and 5, and isUse starts true. Crypto is false and the other
        /// integer settings are 0 until assigned.
        /// </summary>
        public int TimeBorderFaultBlock { get; set; } = 30;
        public int RepeatSendFaultBlock { get; set; } = 5;
        #endregion
    }
}
