using LibrarySYRETIA.Classes;
using System.ComponentModel;

namespace Vektor201
{
    /// <summary>
    /// Holds one raw journal block. Number stays 0 until ConvertDataToObject is called, and
    /// TypeBlock is never set from the data here.
    /// </summary>
    public class JournalBlock
    {
        #region Переменные, свойства

        /// <summary>
        /// Данные блока
        /// </summary>
        private byte[] data;

        /// <summary>
        /// Тип блока
        /// </summary>
        public EnTypeJournalBlock TypeBlock { get; set; }

        /// <summary>
        /// Номер записи
        /// </summary>
        public int Number;
        #endregion

        #region Методы

        /// <summary>
        /// Конструктор блока журнала
        /// </summary>
        /// <param name="_data">Данные</param>
        public JournalBlock(byte[] _data)
        {
            // The array reference is stored without copying, so later changes the caller makes to
            // it are seen by ConvertDataToObject.
            data = _data;
        }

        /// <summary>
        /// Разобрать данные в объект
        /// </summary>
        public void ConvertDataToObject()
        {
            // Reads the single byte at index 3, so Number is always 0–255. Data must hold at least
            // 4 bytes, or this throws IndexOutOfRangeException; null data throws
            // NullReferenceException.
            Number = data[3];
        }

        /// <summary>
        /// Типы блоков журнала
        /// </summary>
        public enum EnTypeJournalBlock
        {
            /// <summary>
            /// Постановка на охрану
            /// </summary>
            [Description("Постановка на охрану")]
            PostSecury = 0x01,
        }

        /// <summary>
        /// Дотупные команды
        /// </summary>
        public enum EnCommandJournal
        {
            /// <summary>
            /// Запросить номер самой верхней записи журнала
            /// </summary>
            GetRowNumber = 0x15,

            /// <summary>
            /// Очистка журанала
            /// </summary>
            ClearJournal = 0x16,

            /// <summary>
            /// Запросить последнюю запись журнала
            /// </summary>
            GetLastRow = 0x26,

            /// <summary>
            /// Ответ на запрошенную запись журнала
            /// </summary>
            AnswerJournal = 0x92,

            /// <summary>
            /// Установить время
            /// </summary>
            SetTime = 0x11,
            /// <summary>
            /// Получить время
            /// </summary>
            GetTime = 0x34,
            /// <summary>
            /// Ответ на запрошенное время
            /// </summary>
            AnswerTime = 0x35,
            /// <summary>
            /// Запрос ключа по интерфейсу
            /// </summary>
            IdentificatorKey = 0x33,

            /// <summary>
            /// Выбрать маркер и отправить
            /// </summary>
            MarkerSend = 0x36,
            /// <summary>
            /// Выбрать маркер и считать последние события
            /// </summary>
            MarkerGet = 0x37,
            /// <summary>
            /// Every member has an explicit value, so reordering the members never changes a code.
            /// They are not listed in numeric order: SetTime 0x11 comes after AnswerJournal 0x92.
            /// </summary>
            EventRuTm = 0x44,
            /// <summary>
            /// уточняем режим работы контрола ретранслятор TM
            /// </summary>
            AnswerModePribor = 0x45,
            /// <summary>
            /// Отправка сообщение с пульта для t100 о событии на обьекте
            /// </summary>
            EventRU_OK = 0x46,
        }
        #endregion
    }
}
