using System;

namespace UsbObjectHid
{
    /// <summary>
    /// Пакет обмена с прибором (отчет USB HID 64 байта):
    /// [1] - длина данных после команды, [2] - команда,
    /// для АКП [3] - подкоманда, данные с [4]; для остальных данные с [3]
    /// </summary>
    public class UsbPacket
    {
        #region Команды
        public enum EnTypePacket
        {
            Error = 0,
            Ok = 1,
            IdentGet = 2,
            IdentResp = 3,
            ParamGet = 4,
            ParamSet = 5,
            ParamResp = 6,
            LogGet = 7,
            LogResp = 8,
            CodeClear = 9,
            CodeGet = 10,
            CodeSet = 11,
            AKP = 12,
            FlashRestart = 13,
            FlashErase = 14,
            FlashEraseResp = 15,
            FlashWrite = 16,
            FlashResp = 17
        }

        public enum EnTypePacketCommand
        {
            CMD_AKP_FUNC = 1,
            CMD_AKP_APPLY = 2,
            CMD_AKP_APPLY_RESP = 3,
            CMD_AKP_ADD = 4,
            CMD_AKP_ADD_DEV = 5,
            CMD_AKP_MSR = 6,
            CMD_AKP_MSR_RESP = 7,
            CMD_AKP_READB = 8,
            CMD_AKP_READB_RESP = 9
        }
        #endregion

        /// <summary>
        /// Размер отчета
        /// </summary>
        public const int SizePacket = 64;

        #region Свойства
        public EnTypePacket Cmd { get; }
        public EnTypePacketCommand CmdCommand { get; }

        /// <summary>
        /// Данные пакета (для АКП - после подкоманды)
        /// </summary>
        public byte[] Data { get; }

        /// <summary>
        /// Весь отчет
        /// </summary>
        public byte[] DataPacket { get; }

        /// <summary>
        /// Длина данных
        /// </summary>
        public int Length => Data.Length;

        /// <summary>
        /// Адрес: первые два байта данных
        /// </summary>
        public int Address => Data.Length >= 2 ? BitConverter.ToUInt16(Data, 0) : 0;

        /// <summary>
        /// Адрес: первые четыре байта данных
        /// </summary>
        public int Address4 => Data.Length >= 4 ? BitConverter.ToInt32(Data, 0) : 0;

        /// <summary>
        /// Время первой и последней отправки
        /// </summary>
        internal DateTime FirstSendTime;
        internal DateTime SendTime;
        internal bool IsSend;
        internal bool WasSent;
        #endregion

        /// <summary>
        /// Пакет для отправки
        /// </summary>
        public UsbPacket(EnTypePacket cmd, EnTypePacketCommand command, byte[] data)
        {
            Cmd = cmd;
            CmdCommand = command;
            Data = data ?? new byte[0];
            int start = cmd == EnTypePacket.AKP ? 4 : 3;
            DataPacket = new byte[SizePacket];
            DataPacket[1] = (byte)(Data.Length + start - 3);
            DataPacket[2] = (byte)cmd;
            if (cmd == EnTypePacket.AKP) DataPacket[3] = (byte)command;
            Array.Copy(Data, 0, DataPacket, start, Math.Min(Data.Length, SizePacket - start));
        }

        /// <summary>
        /// Разбор принятого отчета
        /// </summary>
        public UsbPacket(byte[] report)
        {
            DataPacket = report;
            Cmd = (EnTypePacket)report[2];
            int start = 3;
            if (Cmd == EnTypePacket.AKP)
            {
                CmdCommand = (EnTypePacketCommand)report[3];
                start = 4;
            }
            int length = Math.Max(0, Math.Min(report[1] - (start - 3), report.Length - start));
            Data = new byte[length];
            Array.Copy(report, start, Data, 0, length);
        }
    }
}
