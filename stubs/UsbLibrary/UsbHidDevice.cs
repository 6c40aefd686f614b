// Заглушка (stand-in): замена библиотеки доступа к USB HID.
// Держит список "подключенных" устройств, ищет устройство по VID/PID,
// передает отчеты по 64 байта и сообщает о принятых отчетах и об отключении.
// Настоящих устройств не видит: подключенным считается имитатор прибора (VektorPanel).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UsbLibrary
{
    /// <summary>
    /// Обработчик принятого от устройства отчета
    /// </summary>
    public delegate void DataRecievedEventHandler(object sender, byte[] report);

    /// <summary>
    /// Устройство USB HID
    /// </summary>
    public abstract class UsbHidDevice
    {
        #region Список подключенных устройств
        static readonly List<UsbHidDevice> listAttached = new List<UsbHidDevice>();

        /// <summary>
        /// Поиск подключенного устройства по VID и PID (null - не найдено)
        /// </summary>
        public static UsbHidDevice Find(int vid, int pid)
        {
            VektorPanel.AttachDefault();
            lock (listAttached)
                return listAttached.FirstOrDefault(x => x.VendorId == vid && x.ProductId == pid);
        }
        #endregion

        /// <summary>
        /// Размер отчета
        /// </summary>
        public const int SizeReport = 64;

        public int VendorId { get; }
        public int ProductId { get; }

        /// <summary>
        /// Принят отчет от устройства
        /// </summary>
        public event DataRecievedEventHandler DataRecieved;

        /// <summary>
        /// Устройство отключено
        /// </summary>
        public event EventHandler OnDisConnected;

        protected UsbHidDevice(int vid, int pid)
        {
            VendorId = vid;
            ProductId = pid;
        }

        /// <summary>
        /// Отправить отчет устройству
        /// </summary>
        public void Write(byte[] report)
        {
            byte[] buf = new byte[SizeReport];
            Array.Copy(report, buf, Math.Min(report.Length, SizeReport));
            Recieve(buf);
        }

        /// <summary>
        /// Отчет, пришедший в устройство
        /// </summary>
        protected abstract void Recieve(byte[] report);

        /// <summary>
        /// Ответ устройства
        /// </summary>
        protected void Answer(byte[] report)
        {
            DataRecieved?.Invoke(this, report);
        }

        /// <summary>
        /// Подключить устройство
        /// </summary>
        public virtual void Plug()
        {
            lock (listAttached)
                if (!listAttached.Contains(this)) listAttached.Add(this);
        }

        /// <summary>
        /// Отключить устройство
        /// </summary>
        public virtual void Unplug()
        {
            lock (listAttached)
                if (!listAttached.Remove(this)) return;
            OnDisConnected?.Invoke(this, EventArgs.Empty);
        }
    }
}
