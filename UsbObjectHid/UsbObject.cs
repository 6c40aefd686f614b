using System;
using System.Collections;
using LibrarySYRETIA.Classes;
using UsbLibrary;

namespace UsbObjectHid
{
    /// <summary>
    /// Связь с прибором по USB HID: подключение, очередь пакетов, повтор отправки
    /// </summary>
    public class UsbObject
    {
        #region События
        public delegate void DelegateDataSend(byte[] data);
        public delegate void DelegateDataReceived(byte[] data);
        public delegate void DelegateConnection();
        public delegate void DelegateDisConnection();

        /// <summary>
        /// Отправлен отчет
        /// </summary>
        public event DelegateDataSend DataSend;
        /// <summary>
        /// Принят отчет
        /// </summary>
        public event DelegateDataReceived DataRecieved;
        /// <summary>
        /// Прибор подключен
        /// </summary>
        public event DelegateConnection Connection;
        /// <summary>
        /// Прибор отключен
        /// </summary>
        public event DelegateDisConnection DisConnection;
        #endregion

        #region Переменные, свойства
        /// <summary>
        /// Размер блока данных без адреса
        /// </summary>
        public readonly int SizeBlockDataNoAddress = 58;

        const int SleepResendDefault = 1000;
        const int SleepCounterErrorDefault = 30000;
        int sleepResend = SleepResendDefault;
        int sleepCounterError = SleepCounterErrorDefault;
        bool isSendStop = false;

        /// <summary>
        /// Очередь пакетов на отправку
        /// </summary>
        public Queue listPacked = Queue.Synchronized(new Queue());

        /// <summary>
        /// Подключенное устройство (null - нет подключения)
        /// </summary>
        public UsbHidDevice Usb { get; private set; }

        public bool IsConnect => Usb != null;

        /// <summary>
        /// Время последнего принятого отчета
        /// </summary>
        public DateTime RecievedTime { get; private set; } = DateTime.Now;

        /// <summary>
        /// Последний отправленный пакет
        /// </summary>
        public UsbPacket LastSendPacket { get; private set; }
        #endregion

        #region Подключение
        /// <summary>
        /// Подключение к прибору по VID и PID
        /// </summary>
        public void ConnectionUsbObject(int vid, int pid)
        {
            UsbHidDevice device = UsbHidDevice.Find(vid, pid);
            if (device == null) return;
            device.DataRecieved += Device_DataRecieved;
            device.OnDisConnected += Device_OnDisConnected;
            RecievedTime = DateTime.Now;
            Usb = device;
            Connection?.Invoke();
        }

        public void Device_OnDisConnected(object sender, EventArgs e)
        {
            UsbHidDevice device = Usb;
            if (device == null) return;
            device.DataRecieved -= Device_DataRecieved;
            device.OnDisConnected -= Device_OnDisConnected;
            Usb = null;
            DisConnection?.Invoke();
        }

        private void Device_DataRecieved(object sender, byte[] report)
        {
            RecievedTime = DateTime.Now;
            DataRecieved?.Invoke(report);
        }
        #endregion

        #region Очередь пакетов
        public UsbPacket AddPacket(UsbPacket.EnTypePacket type)
        {
            return AddPacket(type, new byte[0]);
        }

        public UsbPacket AddPacket(UsbPacket.EnTypePacket type, byte[] data)
        {
            return AddPacket(type, data, true);
        }

        public UsbPacket AddPacket(UsbPacket.EnTypePacket type, UsbPacket.EnTypePacketCommand command, byte[] data)
        {
            return Add(new UsbPacket(type, command, data), true);
        }

        /// <summary>
        /// Добавить пакет в очередь
        /// </summary>
        /// <param name="isWriteLog">Записать добавление в журнал программы</param>
        public UsbPacket AddPacket(UsbPacket.EnTypePacket type, byte[] data, bool isWriteLog)
        {
            return Add(new UsbPacket(type, 0, data), isWriteLog);
        }

        UsbPacket Add(UsbPacket packet, bool isWriteLog)
        {
            listPacked.Enqueue(packet);
            if (isWriteLog)
                WriteLog.ConsoleWriteLine("AddPacket: " + packet.Cmd + " " + ArrayOperation.ConvertArrayToString(packet.Data, "-"), true);
            return packet;
        }

        public void ClearQueue()
        {
            listPacked.Clear();
        }

        public int CountPacketToList()
        {
            return listPacked.Count;
        }

        /// <summary>
        /// Удалить первый пакет очереди (ответ может прийти только на отправленный)
        /// </summary>
        public void DeletePacket()
        {
            lock (listPacked.SyncRoot)
            {
                if (listPacked.Count != 0 && ((UsbPacket)listPacked.Peek()).WasSent) listPacked.Dequeue();
            }
        }

        /// <summary>
        /// Ответ на первый пакет получен: его можно отправить снова или перейти к следующему
        /// </summary>
        public void PacketOk()
        {
            lock (listPacked.SyncRoot)
            {
                if (listPacked.Count == 0) return;
                UsbPacket packet = (UsbPacket)listPacked.Peek();
                packet.IsSend = false;
                packet.FirstSendTime = default(DateTime);
            }
        }

        public void SendStop()
        {
            isSendStop = true;
        }

        public void SendStart()
        {
            isSendStop = false;
        }

        /// <summary>
        /// Отправить первый пакет, если он еще не отправлен или истек интервал повтора
        /// </summary>
        public void SendPacket()
        {
            UsbHidDevice device = Usb;
            UsbPacket packet;
            lock (listPacked.SyncRoot)
            {
                if (isSendStop || device == null || listPacked.Count == 0) return;
                packet = (UsbPacket)listPacked.Peek();
                DateTime now = DateTime.Now;
                if (packet.IsSend)
                {
                    if ((now - packet.SendTime).TotalMilliseconds < sleepResend) return;
                    if ((now - packet.FirstSendTime).TotalMilliseconds > sleepCounterError)
                    {
                        listPacked.Dequeue();
                        return;
                    }
                }
                else packet.FirstSendTime = now;
                packet.IsSend = true;
                packet.WasSent = true;
                packet.SendTime = now;
                LastSendPacket = packet;
            }
            device.Write(packet.DataPacket);
            DataSend?.Invoke(packet.DataPacket);
        }
        #endregion

        #region Интервалы
        /// <summary>
        /// Интервал повтора отправки, мс
        /// </summary>
        public void SetSleepResend(int ms)
        {
            sleepResend = ms;
        }

        public void SetSleepResendDefault()
        {
            sleepResend = SleepResendDefault;
        }

        public int GetSleepResend()
        {
            return sleepResend;
        }

        /// <summary>
        /// Сколько, мс, повторять пакет без ответа, прежде чем отказаться от него
        /// </summary>
        public void SetSleepCounterError(int ms)
        {
            sleepCounterError = ms;
        }

        public void SetSleepCounterErrorDefault()
        {
            sleepCounterError = SleepCounterErrorDefault;
        }
        #endregion
    }
}
