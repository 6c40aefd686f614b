using System.Collections.Generic;
using System.Linq;
using LibrarySYRETIA.Classes;
using System.ComponentModel;
using System;

namespace Vektor201
{
    /// <summary>
    /// Класс описывающий блок расширения пульта
    /// </summary>
    public class BlockExtension
    {
        #region Переменные, свойства

        /// <summary>
        /// Блок создан или проинициализирован значением по умолчанию
        /// </summary>
        public bool isNew { get; set; }

        /// <summary>
        /// Блок редактируемый и отправленный на пульт
        /// </summary>
        public bool isChange { get; set; }

        /// <summary>
        /// Тип блока
        /// </summary>
        public EnTypeBlockExtension Type { get; set; }

        /// <summary>
        /// Серийный номер блока
        /// </summary>
        public byte[] Identificator { get; set; } = new byte[4];

        /// <summary>
        /// Адрес блока на линии
        /// </summary>
        public int Address { get; set; }

        /// <summary>
        /// Сетевой адрес блока
        /// </summary>
        public int FlagsNetwork { get; set; }

        /// <summary>
        /// Резерв байт для сервисного сообщения
        /// </summary>
        public int ServiceField { get; set; }

        /// <summary>
        /// Параметры выходов ДКП
        /// </summary>
        public OutDKP OutDKP { get; set; } = new OutDKP();

        /// <summary>
        /// Блок добавлен в общий список
        /// </summary>
        public bool IsAdd { get; set; }

        /// <summary>
        /// Под тип блока
        /// </summary>
        public int SubType { get; set; }

        /// <summary>
        /// Контроль линии адресной
        /// </summary>
        public bool ControlLineAdress { get; set; }

        /// <summary>
        /// Контроль линии TM
        /// </summary>
        public bool ControlLineTM { get; set; }

        #endregion

        #region Методы
        /// <summary>
        /// Типы платформ блоков расширений
        /// </summary>
        public enum EnTypeBlockExtension
        {
            [Description("Блок не существует")]
            None = 0,

            [Description("Дополнительная панель")]
            PanelExtension = 2,

            [Description("Блок реле")]
            BlockRele = 9,

            [Description("Блок электронных ключей")]
            BlockKey = 10,

            [Description("УРС")]
            Pult = 11,

            [Description("Коммуникатор ВЕТТА-МК")]
            ModemMK = 12,
        }

        /// <summary>
        /// Статический класс для работы со списком
        /// </summary>
        public static class StaticBlock
        {
            /// <summary>
            /// Найти свободный блок в списке
            /// </summary>
            /// <param name="list">Список</param>
            /// <param name="type">Тип блока</param>
            /// <returns>Свободный блок</returns>
            public static BlockExtension FindEmptyBlock(List<BlockExtension> list, EnTypeBlockExtension type)
            {
                // Returns the first block that is deleted (all-zero serial number), has a nonzero
                // address and has the given type. Returns null for an empty list or when nothing
                // matches.
                for (int i = 0; i < list.Count; i++)
                {
                    BlockExtension block = list.FirstOrDefault(x => x.IsDelete() && x.Address != 0 && x.Type == type);
                    if (block != null)
                    {
                        return block;
                    }
                }
                return null;
            }
            /// <summary>
            /// Получить блок по серийному номеру
            /// </summary>
            /// <param name="listBlock">Список</param>
            /// <param name="identificator">Серийный номер</param>
            /// <returns>Найденный блок</returns>
            public static BlockExtension GetBlockBySerialNumber(List<BlockExtension> listBlock, byte[] identificator)
            {
               
                foreach (BlockExtension blockExtension in listBlock)
                {
                    // Serial numbers are compared byte by byte. The first match in list order
                    // wins, or null if there is none.
                    if (ArrayOperation.CompareTwoArray(blockExtension.Identificator, identificator))
                    {
                        return blockExtension;
                    }
                }
                return null;
            }
            /// <summary>
            /// Получить блок по адресу
            /// </summary>
            /// <param name="listBlock"></param>
            /// <param name="address"></param>
            /// <returns></returns>
            public static BlockExtension GetBlockByAddress(List<BlockExtension> listBlock, int address)
            {
                // First block with that address, or null.
                BlockExtension blockExtension = listBlock.FirstOrDefault(x => x.Address == address);
                if (blockExtension != null)
                {
                    return blockExtension;
                }
                return null;
            }
        }

        #region Конфигурация блока

        /// <summary>
        /// Заполнение тестовыми данными
        /// </summary>
        /// <param name="address">Адрес на линии</param>
        public void FillFakeData(int address)
        {
            // Test layout: addresses 41–43 become extension panels, 50 becomes an absent block,
            // and any other address becomes a relay block.
            if (address >= 41 && address <= 43) Type = EnTypeBlockExtension.PanelExtension;
            else if (address == 50) Type = EnTypeBlockExtension.None;
            else Type = EnTypeBlockExtension.BlockRele;

            Address = address;
        }

        /// <summary>
        /// Сформировать данные блока
        /// </summary>
        /// <param name="data">Буфер под данные</param>
        /// <param name="isClearArray">Очистка массива</param>
        /// <returns></returns>
        public byte[] GetBytes(byte[] data, bool isClearArray = true)
        {
            // With isClearArray false, bytes past index 7 keep what the caller put there.
            if (isClearArray) { ArrayOperation.FillByteArrayValue(data, 0); }
            // Layout is [0] type, [1] address, [2] network flags, [3] subtype, [4..7] serial
            // number, so data needs at least 8 bytes. A block with an all-zero serial number sends
            // 0 for flags and subtype.
            if (ArrayOperation.CompareTwoArray(Identificator, new byte[Identificator.Length]))
            {
                data[0] = (byte)Type;
                // Casts keep only the low byte, so address 300 is sent as 44.
                data[1] = (byte)Address;
                data[2] = 0;
                data[3] = 0;
                Array.Copy(Identificator, 0, data, 4, Identificator.Length);
            }
            else
            {
                data[0] = (byte)Type;
                data[1] = (byte)Address;
                data[2] = (byte)FlagsNetwork;
                data[3] = (byte)SubType;
                Array.Copy(Identificator, 0, data, 4, Identificator.Length);
            }
            return data;
        }

        /// <summary>
        /// Поулчить данные блока из данных пультовского формата [didItem0] [var 8 bytes]
        /// </summary>
        /// <param name="data">Буфер обмена</param>
        public void FillObject(byte[] data)
        {
            // Reads the layout GetBytes writes, so data needs at least 8 bytes. The type byte is
            // cast as is, so values outside the enum are kept.
            Type = (EnTypeBlockExtension)data[0];
            Address = data[1];
            FlagsNetwork = data[2];
            SubType = data[3];
            Array.Copy(data, 4, Identificator, 0, Identificator.Length);
            // Address 0 sets the serial number bytes to 1. Such a block never has an all-zero
            // serial number, so IsDelete returns false for it.
            if (Address == 0)
            {
                ArrayOperation.FillByteArrayValue(Identificator, 1);
            }
        }

        /// <summary>
        /// Установить блок как пустой
        /// </summary>
        public void SetDefault()
        {
            // Type is kept; everything else, including OutDKP, returns to its default.
            isNew = false;
            isChange = false;
            Address = 0;
            FlagsNetwork = 0;
            ServiceField = 0;
            ArrayOperation.FillByteArrayValue(Identificator, 0);
            IsAdd = false;
            SubType = 0;
            ControlLineAdress = false;
            ControlLineTM = false;

            OutDKP.SetDefault();
        }

        /// <summary>
        /// Установить блок удаленным
        /// </summary>
        public void Delete()
        {
            // Unlike SetDefault, this keeps type, address, subtype, IsAdd, the line-control flags
            // and OutDKP. Only the zeroed serial number marks the block as deleted.
            isNew = false;
            isChange = false;
            FlagsNetwork = 0;
            ServiceField = 0;
            ArrayOperation.FillByteArrayValue(Identificator, 0);
        }
        #endregion

        /// <summary>
        /// Статус блока, что он удален
        /// </summary>
        /// <returns></returns>
        public bool IsDelete()
        {
            // Deleted means an all-zero serial number, and a newly constructed block starts that
            // way.
            return ArrayOperation.CompareTwoArray(Identificator, new byte[Identificator.Length]);
        }

        /// <summary>
        /// Очистить идентификатор
        /// </summary>
        private void IdentificatorClear()
        {
            ArrayOperation.FillByteArrayValue(Identificator, 0);
        }

        #endregion
    }
}
