/*
 * Describes a configuration block by its kind and a left and right address, all three set by the
 * constructor and writable afterwards; the nested enum gives each block kind its Russian display
 * text in a Description attribute.
 */
using System.ComponentModel;

namespace Vektor201
{
    public class BlockSetting
    {
        /// <summary>
        /// Member numbers are explicit and not contiguous: three are negative, several numbers are
        /// skipped and the Text members start at 51, so casting an integer to this type needs one
        /// of these exact values.
        /// </summary>
        public enum EnTypeBlock
        {
            [Description("Нет")]
            None = -1,
            [Description("Старт программирования")]
            StartProgramming = -2,
            [Description("Время прибора")]
            TimePribor = 0,
            [Description("Настройки входов")]
            InPower = 1,
            [Description("Настройки RS485")]
            RS485 = 3,
            [Description("Настройки RS485")]
            RS485_111 = -3,
            [Description("Настройки прибора")]
            CB = 5,
            [Description("Настройки каналов коммутации")]
            ChannelCommutation = 6,
            [Description("Настройки дополнительных блоков")]
            DopBlocks = 7,
            [Description("Настройки адресных устройств")]
            Devices = 8,
            [Description("Настройки зон")]
            Zones = 9,
            [Description("Настройки ключей")]
            Keys = 10,


            [Description("Настройки ключей")]
            TextZone = 51,
            [Description("Настройки ключей")]
            TextDevice = 52,
            [Description("Настройки ключей")]
            TextKeys = 53,
        }
        #region Public

        public BlockSetting.EnTypeBlock TypeBlock { get; set; }
        /// <summary>
        /// No check relates the two addresses; the constructor stores them as passed.
        /// </summary>
        public int AddressLeft { get; set; }
        public int AddressRight { get; set; }
        #endregion

        public BlockSetting(EnTypeBlock type, int addressLeft, int addressRight)
        {
            TypeBlock = type;
            AddressLeft = addressLeft;
            AddressRight = addressRight;
        }
    }

}
