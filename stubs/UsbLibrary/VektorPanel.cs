// Заглушка (stand-in): имитатор прибора ВЕКТОР-АП на 50 зон (VID 1155, PID 0x0250).
// Это не прошивка прибора: он хранит блоки настроек, часы, журнал и "касания"
// устройств и ключей и из них вычисляет ответы на пакеты программы.
// Начинает, как прибор с завода, с 28 записями коммутации каналов (блоки 61-88), какие пишет
// сброс прибора программы: выходы 1-4 АКП (модуль 0) с их типами, затем неиспользуемые
// выходы 1-4 блоков реле 44-49; задержки, время работы и маски зон - 0.
// Отвечает в своем потоке, как устройство.
// Строки стандартного ввода программы:
//   device <тип>        - нажата кнопка адресного устройства (тип Device.EnTypeDevice)
//   key                 - касание ключа
//   block <тип>         - активирован дополнительный блок (тип BlockExtension.EnTypeBlockExtension)
//   event <код> <зона>  - событие в журнал
//   unplug / plug       - отключить / подключить прибор
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace UsbLibrary
{
    public class VektorPanel : UsbHidDevice
    {
        #region Протокол
        const byte Error = 0, Ok = 1, IdentGet = 2, IdentResp = 3, ParamGet = 4, ParamSet = 5, ParamResp = 6,
            LogGet = 7, LogResp = 8, CodeClear = 9, CodeGet = 10, CodeSet = 11, AKP = 12, FlashRestart = 13,
            FlashErase = 14, FlashEraseResp = 15, FlashWrite = 16, FlashResp = 17;
        const byte CMD_AKP_FUNC = 1, CMD_AKP_APPLY = 2, CMD_AKP_APPLY_RESP = 3, CMD_AKP_ADD = 4, CMD_AKP_ADD_DEV = 5,
            CMD_AKP_MSR = 6, CMD_AKP_MSR_RESP = 7, CMD_AKP_READB = 8, CMD_AKP_READB_RESP = 9;

        public const int Vid = 1155;
        public const int Pid = 0x0250;
        const int SizeBlock = 58;
        const int CountRecordJournal = 2000;
        /// <summary>
        /// Типы выходов 1-4 АКП с завода (ChannelConnect.EnTypeChannelCommunication)
        /// </summary>
        static readonly byte[] TypesOutputAKP = { 4, 9, 6, 3 };
        #endregion

        #region Прибор по умолчанию
        static readonly object syncCurrent = new object();

        /// <summary>
        /// Подключенный имитатор прибора
        /// </summary>
        public static VektorPanel Current { get; private set; }

        /// <summary>
        /// Подключает прибор при первом поиске устройства и начинает читать стандартный ввод
        /// </summary>
        public static void AttachDefault()
        {
            lock (syncCurrent)
            {
                if (Current != null) return;
                Current = new VektorPanel();
                Current.Plug();
                new Thread(ReadConsole) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Подключает новый прибор с заводскими настройками вместо текущего
        /// </summary>
        public static VektorPanel AttachNew()
        {
            AttachDefault();
            lock (syncCurrent)
            {
                Current.Unplug();
                Current = new VektorPanel();
                Current.Plug();
                return Current;
            }
        }

        static void ReadConsole()
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                try
                {
                    VektorPanel panel = Current;
                    switch (words[0])
                    {
                        case "device": panel.TouchDevice(byte.Parse(words[1])); break;
                        case "key": panel.TouchKey(); break;
                        case "block": panel.TouchBlock(byte.Parse(words[1])); break;
                        case "event": panel.AddEvent(byte.Parse(words[1]), byte.Parse(words[2])); break;
                        case "unplug": panel.Unplug(); break;
                        case "plug": panel.Plug(); break;
                        default: Console.WriteLine("Неизвестная команда: " + line); break;
                    }
                }
                catch (Exception ex) when (ex is FormatException || ex is IndexOutOfRangeException || ex is OverflowException)
                {
                    Console.WriteLine("Ошибка в команде: " + line);
                }
            }
        }
        #endregion

        #region Состояние прибора
        readonly Random random = new Random();
        readonly byte[] serialNumber = new byte[4];
        readonly Dictionary<int, byte[]> blocks = new Dictionary<int, byte[]>();
        readonly Dictionary<int, byte[]> journal = new Dictionary<int, byte[]>();
        int lastRecord = 0;
        readonly List<byte[]> firmware = new List<byte[]>();
        byte[] touch = null;
        bool programming = false;
        long clock;
        readonly Stopwatch clockRun = Stopwatch.StartNew();
        readonly BlockingCollection<byte[]> inbox = new BlockingCollection<byte[]>();

        public VektorPanel() : base(Vid, Pid)
        {
            random.NextBytes(serialNumber);
            clock = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            for (int k = 0; k < 28; k++)
            {
                byte[] record = new byte[SizeBlock];
                record[0] = (byte)(k < 4 ? 0 : 44 + (k - 4) / 4);
                record[1] = (byte)(k % 4 + 1);
                record[2] = k < 4 ? TypesOutputAKP[k] : (byte)0;
                blocks[61 + k] = record;
            }
            AddEvent(22, 0, 252);
            new Thread(Work) { IsBackground = true, Name = "VektorPanel" }.Start();
        }

        /// <summary>
        /// Часы прибора (секунды unix, как их пишет программа)
        /// </summary>
        public int Clock
        {
            get { lock (blocks) return (int)(clock + clockRun.ElapsedMilliseconds / 1000); }
        }

        /// <summary>
        /// Хранимый блок настроек (58 байт; пустой, если не записан)
        /// </summary>
        public byte[] GetBlock(int address)
        {
            lock (blocks)
            {
                byte[] data = new byte[SizeBlock];
                if (address == 1) Array.Copy(BitConverter.GetBytes(Clock), data, 4);
                else if (blocks.TryGetValue(address, out byte[] stored)) Array.Copy(stored, data, SizeBlock);
                return data;
            }
        }

        /// <summary>
        /// Записать блок настроек, как его пишет программа
        /// </summary>
        public void SetBlock(int address, byte[] data)
        {
            byte[] buf = new byte[SizeBlock + 2];
            Array.Copy(BitConverter.GetBytes((ushort)address), buf, 2);
            Array.Copy(data, 0, buf, 2, Math.Min(data.Length, SizeBlock));
            Execute(Packet(ParamSet, buf));
        }

        /// <summary>
        /// Байты прошивки, записанные после стирания
        /// </summary>
        public int FirmwareLength
        {
            get { lock (firmware) { int n = 0; firmware.ForEach(x => n += x.Length); return n; } }
        }

        /// <summary>
        /// Нажата кнопка адресного устройства
        /// </summary>
        public byte[] TouchDevice(byte type, byte subType = 0) => Touch(2, 4, type, subType);

        /// <summary>
        /// Касание ключа
        /// </summary>
        public byte[] TouchKey() => Touch(1, 6, 0, 0);

        /// <summary>
        /// Активирован дополнительный блок
        /// </summary>
        public byte[] TouchBlock(byte type, byte subType = 0) => Touch(3, 4, type, subType);

        byte[] Touch(byte what, int lengthSerial, byte type, byte subType)
        {
            byte[] serial = new byte[lengthSerial];
            random.NextBytes(serial);
            serial[0] |= 1;
            byte[] data = new byte[9];
            data[0] = what;
            Array.Copy(serial, 0, data, 1, lengthSerial);
            if (lengthSerial == 4)
            {
                data[5] = type;
                data[6] = subType;
            }
            lock (blocks) touch = data;
            return serial;
        }

        /// <summary>
        /// Событие в журнал
        /// </summary>
        public void AddEvent(byte code, byte zone, byte sourceCode = 0, byte sourceValue = 0)
        {
            lock (journal)
            {
                lastRecord = lastRecord % CountRecordJournal + 1;
                byte[] record = new byte[SizeBlock];
                Array.Copy(BitConverter.GetBytes((short)lastRecord), record, 2);
                record[2] = code;
                record[3] = zone;
                record[4] = sourceValue;
                record[5] = sourceCode;
                Array.Copy(BitConverter.GetBytes(Clock), 0, record, 16, 4);
                journal[lastRecord] = record;
            }
        }

        /// <summary>
        /// Адресное устройство из блоков 151-350 (null - нет такого)
        /// </summary>
        byte[] GetDevice(int number)
        {
            if (number < 1 || number > 200) return null;
            byte[] block = GetBlock(150 + number);
            return block[5] == 0 ? null : block;
        }

        /// <summary>
        /// Отключение прибора снимает режим программирования
        /// </summary>
        public override void Unplug()
        {
            programming = false;
            base.Unplug();
        }
        #endregion

        #region Обмен
        protected override void Recieve(byte[] report) => inbox.Add(report);

        void Work()
        {
            foreach (byte[] report in inbox.GetConsumingEnumerable())
            {
                byte[] answer = Execute(report);
                if (answer != null) Answer(answer);
            }
        }

        static byte[] Packet(byte cmd, params byte[] data)
        {
            byte[] report = new byte[SizeReport];
            report[1] = (byte)data.Length;
            report[2] = cmd;
            Array.Copy(data, 0, report, 3, data.Length);
            return report;
        }

        static byte[] PacketAKP(byte command, params byte[] data)
        {
            byte[] buf = new byte[data.Length + 1];
            buf[0] = command;
            Array.Copy(data, 0, buf, 1, data.Length);
            return Packet(AKP, buf);
        }

        byte[] Execute(byte[] report)
        {
            byte[] data = new byte[Math.Min((int)report[1], SizeReport - 3)];
            Array.Copy(report, 3, data, 0, data.Length);
            int address = data.Length >= 2 ? BitConverter.ToUInt16(data, 0) : 0;
            switch (report[2])
            {
                case IdentGet:
                    return Packet(IdentResp, serialNumber[0], serialNumber[1], serialNumber[2], serialNumber[3],
                        1, 0, 51, 5, 2, 0, 1);
                case ParamSet:
                    lock (blocks)
                    {
                        byte[] block = new byte[SizeBlock];
                        Array.Copy(data, 2, block, 0, Math.Min(SizeBlock, data.Length - 2));
                        if (address == 1)
                        {
                            clock = BitConverter.ToInt32(block, 0);
                            clockRun.Restart();
                        }
                        else blocks[address] = block;
                    }
                    return Packet(ParamResp, data[0], data[1]);
                case ParamGet:
                    {
                        byte[] buf = new byte[SizeBlock + 2];
                        Array.Copy(data, buf, 2);
                        Array.Copy(GetBlock(address), 0, buf, 2, SizeBlock);
                        return Packet(ParamResp, buf);
                    }
                case LogGet:
                    lock (journal)
                    {
                        int number = address == 0 ? lastRecord : address;
                        if (!journal.TryGetValue(number, out byte[] record)) return Packet(Error);
                        return Packet(LogResp, record);
                    }
                case CodeClear:
                    lock (blocks) touch = null;
                    return Packet(Ok);
                case CodeGet:
                    lock (blocks)
                    {
                        byte[] code = touch;
                        touch = null;
                        return code == null ? Packet(Error) : Packet(CodeSet, code);
                    }
                case FlashRestart:
                    programming = false;
                    AddEvent(20, 0, 252);
                    return Packet(Ok);
                case FlashErase:
                    lock (firmware) firmware.Clear();
                    return Packet(FlashEraseResp, 0, 0, 0, 0);
                case FlashWrite:
                    lock (firmware) firmware.Add(SubArray(data, 4));
                    return Packet(FlashResp, data[0], data[1], data[2], data[3]);
                case AKP:
                    return ExecuteAKP(report[3], SubArray(data, 1));
            }
            return Packet(Error);
        }

        byte[] ExecuteAKP(byte command, byte[] data)
        {
            switch (command)
            {
                case CMD_AKP_FUNC:
                    // вход в режим программирования; в режиме - подтверждение
                    if (programming) return Packet(Ok);
                    programming = true;
                    return PacketAKP(CMD_AKP_FUNC);
                case CMD_AKP_ADD:
                case CMD_AKP_ADD_DEV:
                    return Packet(Ok);
                case CMD_AKP_APPLY:
                    return GetDevice(data[0]) == null ? Packet(Error) : PacketAKP(CMD_AKP_APPLY_RESP, data[0]);
                case CMD_AKP_MSR:
                    {
                        // сопротивление и напряжение линии - от серийного номера устройства
                        byte[] device = GetDevice(data[0]);
                        if (device == null) return Packet(Error);
                        int line = data[1] == 2 ? 1 : 0;
                        return PacketAKP(CMD_AKP_MSR_RESP, data[0], (byte)(10 + device[line] % 90), (byte)(240 - device[2 + line] % 40));
                    }
                case CMD_AKP_READB:
                    {
                        byte[] device = GetDevice(data[0]);
                        if (device == null) return Packet(Error);
                        byte value = data[1] == 1 ? (byte)(200 + device[4]) : (byte)0;
                        return PacketAKP(CMD_AKP_READB_RESP, data[0], data[1], value);
                    }
            }
            return Packet(Error);
        }

        static byte[] SubArray(byte[] data, int start)
        {
            byte[] buf = new byte[Math.Max(0, data.Length - start)];
            Array.Copy(data, start, buf, 0, buf.Length);
            return buf;
        }
        #endregion
    }
}
