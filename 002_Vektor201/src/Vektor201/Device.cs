/*
 * Holds one device record of a configuration list, packs it into and reads it from fixed byte
 * layouts, and maps device types to display names and zone types. StaticDevice works on a whole
 * List<Device>: it looks devices up by number or serial, and finds a free slot. A slot counts as
 * free when Type is None; the isDelete flag separately marks a device removed in the list but not
 * yet sent. FillObject must run before FillObjectName, because FillObject clears Description and
 * FillObjectName blanks the name of a None-typed slot.
 */
using LibrarySYRETIA.Classes;
using System.Collections.Generic;
using System.Linq;

namespace Vektor201
{
    public class Device
    {
        #region ==========Static-Class========== методы для работы с устройствами в списке
        /// <summary>
        /// Helpers that take the device list or a device as an argument and keep no state of their
        /// own.
        /// </summary>
        public static class StaticDevice
        {
            /// <summary>
            /// получить описание типа по имени из перечисления
            /// </summary>
            /// <param name="type"></param>
            /// <returns></returns>
            public static string ConvertTypeToName(EnTypeDevice type)
            {
                // Covers every named member except None; None and any number cast from a byte that
                // is not listed fall through to the empty string.
                switch (type)
                {
                    case EnTypeDevice.IO_MK: return "СМК";
                    case EnTypeDevice.IO_IK: return "ИК";
                    case EnTypeDevice.IO_AK: return "АК";
                    case EnTypeDevice.IO_TK: return "ТК";
                    case EnTypeDevice.IO_AM: return "ПИ (охранный)";
                    case EnTypeDevice.IP_D: return "ДИП";
                    case EnTypeDevice.IP_DZ: return "ДИП с ЗО";
                    case EnTypeDevice.IP_T: return "ИПТ";
                    case EnTypeDevice.IP_R: return "ИПР";
                    case EnTypeDevice.IP_AM: return "ПИ (пожарный)";
                    case EnTypeDevice.IP_PUSK: return "УДП";
                    case EnTypeDevice.O_SZ: return "СЗ оповещатель";
                    case EnTypeDevice.O_TABLO: return "Световое табло";
                    case EnTypeDevice.O_SIREN: return "Свето-звуковое табло";
                    case EnTypeDevice.O_R: return "Речевой оповещатель";
                    case EnTypeDevice.UV_TM: return "Считыватель ключей";
                    case EnTypeDevice.UV_CODE: return "Кодонаборная панель";

                    case EnTypeDevice.BTN_Sbros: return "Кнопка «Сброс»";
                    case EnTypeDevice.BTN_Pusk: return "Кнопка «Пуск»";
                    case EnTypeDevice.DKP: return "Дополнительная контрольная панель";
                    case EnTypeDevice.BR: return "Блок реле";
                    case EnTypeDevice.URS: return "Устройства регистрации событий";
                    case EnTypeDevice.MK: return "Коммуникатор";
                    case EnTypeDevice.PRIBOR: return "Прибор";
                    case EnTypeDevice.KeyTM: return "Ключ ТМ";
                    case EnTypeDevice.UDU: return "Устройство дистанционного управления";
                }
                return "";
            }

            public static Device FindEmptyDevice(List<Device> list)
            {
                // Tries numbers 1..list.Count in ascending order, so the lowest-numbered free slot
                // wins. Example: slots 1 and 2 typed, slot 3 None with isDelete false, gives slot
                // 3. A device numbered above Count is never checked, and an empty list returns
                // null.
                for (int i = 1; i <= list.Count; i++)
                {
                    // A free slot needs both conditions: Type is None, and it is not marked as
                    // deleted-but-unsent. If two devices share a number, the first one in list
                    // order is taken.
                    var device = list.FirstOrDefault(x => x.NumberDevice == i && x.IsDelete() && !x.isDelete);
                    if (device != null)
                        return device;
                }
                return null;
            }

            public static Device GetDeviceBySerialNumber(List<Device> listDevice, byte[] serialNumber)
            {
                // Returns the first device, in list order, for which
                // ArrayOperation.CompareTwoArray reports a match, or null if none matches.
                foreach (var device in listDevice)
                {
                    if (ArrayOperation.CompareTwoArray(device.SerNumber, serialNumber))
                        return device;
                }
                return null;
            }

            public static Device GetDeviceByAddress(List<Device> listDevice, int address, bool isOldDelete = false)
            {
                // With isOldDelete set, devices flagged isDelete are skipped, so a removed but
                // unsent slot is not returned for its address.
                if (isOldDelete)
                    return listDevice.FirstOrDefault(x => x.NumberDevice == address && !x.isDelete);
                else
                    return listDevice.FirstOrDefault(x => x.NumberDevice == address);
            }

            public static Zone.EnTypeZone GetTypeZoneByDevice(Device device)
            {
                // Gives the same mapping as GetTypeZoneDevice: codes 100-104 map to Secure,
                // 110-115 to Fire, 120-123 to Notification, 130-131 to Other. None and the 241-254
                // codes map to None.
                switch (device.Type)
                {
                    case EnTypeDevice.IO_MK: return Zone.EnTypeZone.Secure;
                    case EnTypeDevice.IO_IK: return Zone.EnTypeZone.Secure;
                    case EnTypeDevice.IO_AK: return Zone.EnTypeZone.Secure;
                    case EnTypeDevice.IO_TK: return Zone.EnTypeZone.Secure;
                    case EnTypeDevice.IO_AM: return Zone.EnTypeZone.Secure;
                    case EnTypeDevice.IP_D: return Zone.EnTypeZone.Fire;
                    case EnTypeDevice.IP_DZ: return Zone.EnTypeZone.Fire;
                    case EnTypeDevice.IP_T: return Zone.EnTypeZone.Fire;
                    case EnTypeDevice.IP_R: return Zone.EnTypeZone.Fire;
                    case EnTypeDevice.IP_AM: return Zone.EnTypeZone.Fire;
                    case EnTypeDevice.IP_PUSK: return Zone.EnTypeZone.Fire;
                    case EnTypeDevice.O_SZ: return Zone.EnTypeZone.Notification;
                    case EnTypeDevice.O_TABLO: return Zone.EnTypeZone.Notification;
                    case EnTypeDevice.O_SIREN: return Zone.EnTypeZone.Notification;
                    case EnTypeDevice.O_R: return Zone.EnTypeZone.Notification;
                    case EnTypeDevice.UV_TM: return Zone.EnTypeZone.Other;
                    case EnTypeDevice.UV_CODE: return Zone.EnTypeZone.Other;
                }
                return Zone.EnTypeZone.None;
            }
        }
        #endregion

        #region ==========Property========== свойства класса
        /// <summary>
        /// This flag is separate from IsDelete(), which only tests whether Type is None.
        /// </summary>
        public bool isDelete { get; set; }//удалили прибор, нажали ОК, записали в лист но не отправили в прибор
        public bool isNew { get; set; }//добавили новый прибор
        public bool isChange { get; set; }//изменили описание прибра
        /// <summary>
        /// One-based position; the constructor turns a zero-based index 0 into number 1.
        /// </summary>
        public int NumberDevice { get; set; }//для удобства работы тупо нумерация в списке
        /// <summary>
        /// The first SerNumber.Length bytes of a packed record; four bytes by default.
        /// </summary>
        public byte[] SerNumber { get; set; } = new byte[4];//Серийный
        public int NumberZone { get; set; }
        public int SubType { get; set; }
        EnTypeDevice type;
        public EnTypeDevice Type
        {
            get { return type; }
            set
            {
                type = value;
            }
        }
        public string Description { get; set; } = "";
        #endregion

        //тип может быть только из списка ниж
        public enum EnTypeDevice
        {
            None = 0,
            IO_MK = 100,
            IO_IK = 101,
            IO_AK = 102,
            IO_TK = 103,
            IO_AM = 104,
            IP_D = 110,
            IP_DZ = 111,
            IP_T = 112,
            IP_R = 113,
            IP_AM = 114,
            IP_PUSK = 115,
            O_SZ = 120,
            O_TABLO = 121,
            O_SIREN = 122,
            O_R = 123,
            UV_TM = 130,
            UV_CODE = 131,

            BTN_Sbros = 241,//Кнопка «Сброс»
            BTN_Pusk = 242,//Кнопка «Пуск»
            DKP = 243,//Дополнительная контрольная панель
            BR = 244,//Блок реле
            URS = 245,//Устройства регистрации событий
            MK = 246,//Коммуникатор
            PRIBOR = 252,//Прибор
            KeyTM = 253,//Ключ ТМ
            UDU = 254,//Устройство дистанционного управления
        }

        /// <summary>
        /// index is zero-based, so index 4 gives NumberDevice 5.
        /// </summary>
        public Device(int index)
        {
            NumberDevice = index + 1;
        }

        public void FillFakeData(int index)
        {
            NumberDevice = index + 1;
            // Zone and type come from StaticData.r; the type bounds 100 and 104 lie in the IO_
            // block of EnTypeDevice.
            NumberZone = StaticData.r.Next(0, 10);
            Type = (EnTypeDevice)StaticData.r.Next(100, 104);
        }

        public void SetDefault()
        {
            // Unlike DeleteDevice, this always sets isDelete, marking the slot as removed and not
            // yet sent.
            isDelete = true;
            isNew = false;
            isChange = false;
            ArrayOperation.FillByteArrayValue(SerNumber, 0);
            NumberZone = 0;
            SubType = 0;
            Type = EnTypeDevice.None;
            Description = "";
        }

        public bool IsDelete() => Type == EnTypeDevice.None;//тип 0, больше ничего не проверяем

        /// <summary>
        /// Empties the slot so IsDelete() becomes true. isDelete is only set when asked and is
        /// never cleared here, so a plain call leaves the flag as it was.
        /// </summary>
        public void DeleteDevice(bool isDeleteOldDevice = false)
        {
            Type = EnTypeDevice.None;
            ArrayOperation.FillByteArrayValue(SerNumber, 0);
            Description = "";
            NumberZone = 0;
            SubType = 0;
            isChange = false;
            isNew = false;
            if (isDeleteOldDevice)
            {
                isDelete = true;
            }
        }

        public int GetNumberZone() => NumberZone;

        public byte[] GetBytes(byte[] data, bool isClearArray = true)
        {
            // With isClearArray false, bytes of data beyond offset 6 keep their earlier contents.
            if (isClearArray) ArrayOperation.FillByteArrayValue(data, 0);
            // Layout: serial at 0..3, zone at 4, type at 5, subtype at 6, so data needs at least
            // seven bytes. The casts keep only the low byte: NumberZone 300 is stored as 44.
            System.Array.Copy(SerNumber, 0, data, 0, SerNumber.Length);
            data[4] = (byte)NumberZone;
            data[5] = (byte)Type;
            data[6] = (byte)SubType;
            return data;
        }

        public byte[] GetBytesName(byte[] data)
        {
            // data is not cleared first, so bytes past the new name keep what was there before.
            // data must be at least as long as the converted name.
            var bytes = Description.ToAsciiArray();
            System.Array.Copy(bytes, 0, data, 0, bytes.Length);
            return data;
        }

        public void FillObject(byte[] data)
        {
            // Resets every field but isDelete before reading, so Description ends up empty. Read
            // the name with FillObjectName afterwards.
            DeleteDevice();
            System.Array.Copy(data, 0, SerNumber, 0, SerNumber.Length);
            // Mirrors the GetBytes layout. Example: bytes 4..6 = 3, 110, 0 give zone 3, Type IP_D,
            // SubType 0.
            NumberZone = data[4];
            Type = (EnTypeDevice)data[5];
            SubType = data[6];
        }

        public void FillObjectName(byte[] data)
        {
            Description = data.AsciiArrayToString();
            // A slot with type None keeps no name, whatever text the bytes held.
            if (IsDelete()) Description = "";
        }
        
        public Zone.EnTypeZone GetTypeZoneDevice()//тип зоны для устройства
        {
            switch (Type)
            {
                // The explicit None case returns the same value as the fallback below, so the
                // result always matches StaticDevice.GetTypeZoneByDevice.
                case EnTypeDevice.None: return Zone.EnTypeZone.None;
                case EnTypeDevice.IO_MK: return Zone.EnTypeZone.Secure;
                case EnTypeDevice.IO_IK: return Zone.EnTypeZone.Secure;
                case EnTypeDevice.IO_AK: return Zone.EnTypeZone.Secure;
                case EnTypeDevice.IO_TK: return Zone.EnTypeZone.Secure;
                case EnTypeDevice.IO_AM: return Zone.EnTypeZone.Secure;
                case EnTypeDevice.IP_D: return Zone.EnTypeZone.Fire;
                case EnTypeDevice.IP_DZ: return Zone.EnTypeZone.Fire;
                case EnTypeDevice.IP_T: return Zone.EnTypeZone.Fire;
                case EnTypeDevice.IP_R: return Zone.EnTypeZone.Fire;
                case EnTypeDevice.IP_AM: return Zone.EnTypeZone.Fire;
                case EnTypeDevice.IP_PUSK: return Zone.EnTypeZone.Fire;
                case EnTypeDevice.O_SZ: return Zone.EnTypeZone.Notification;
                case EnTypeDevice.O_TABLO: return Zone.EnTypeZone.Notification;
                case EnTypeDevice.O_SIREN: return Zone.EnTypeZone.Notification;
                case EnTypeDevice.O_R: return Zone.EnTypeZone.Notification;
                case EnTypeDevice.UV_TM: return Zone.EnTypeZone.Other;
                case EnTypeDevice.UV_CODE: return Zone.EnTypeZone.Other;
            }
            return Zone.EnTypeZone.None;
        }
    }

    #region ==========ParammStateFaultDevice==========
    /// <summary>
    /// A plain holder of a named parameter's number and value. isRead is set by code that uses this
    /// class; nothing here changes it.
    /// </summary>
    public class ParammStateFaultDevice
    {
        public string Name { get; set; }
        public int NumberParamm { get; set; }
        public int ValueParamm { get; set; }
        public bool isRead { get; set; }
    }
    #endregion
}
