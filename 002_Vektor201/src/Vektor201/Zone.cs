/*
 * Holds the settings of one numbered zone (exit delay, fault delay and several on/off options) and
 * packs them into a three-byte record. The description is handled separately as ASCII bytes.
 * ZoneStaticClass inspects a device list to classify a zone as fire, secure or mixed, and to tell
 * whether its devices differ in type. The mixed bit reaches the record only through the
 * mixedDevice argument of GetBytes. FillObject reads back option bits 3 to 7 and both delay bytes.
 */
using LibrarySYRETIA.Classes;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Vektor201
{
    public class Zone
    {
        #region ==========ZoneStaticClass==========
        public static class ZoneStaticClass
        {
            /// <summary>
            /// A zone with both fire and secure devices is Mixed. With neither, including a zone
            /// that has no devices at all, it stays None.
            /// </summary>
            public static EnTypeZone GetTypeZone(List<Device> list, int numberZone)//номер зоны здесь равен индексу (+1)
            {
                EnTypeZone result = EnTypeZone.None;
                var listDeviceinZone = list.Where(x => x.NumberZone == numberZone).ToList();
                bool isFire = listDeviceinZone.Any(x => x.GetTypeZoneDevice() == EnTypeZone.Fire);
                bool isSecure = listDeviceinZone.Any(x => x.GetTypeZoneDevice() == EnTypeZone.Secure);

                if (isFire && isSecure) return EnTypeZone.Mixed;
                if (isFire && !isSecure) return EnTypeZone.Fire;
                if (!isFire && isSecure) return EnTypeZone.Secure;

                return result;
            }

            public static bool IsMixedDevice(List<Device> list, int numberZone)//номер зоны здесь равен индексу (+1)
            {
                Device.EnTypeDevice typeDevice = Device.EnTypeDevice.None;
                var listDeviceinZone = list.Where(x => x.NumberZone == numberZone).ToList();
                // The first device whose Type is not None fixes the reference type. Any later
                // device whose Type differs, None included, makes the zone mixed. A zone with zero
                // or one device returns false.
                foreach (var device in listDeviceinZone)
                {
                    if (typeDevice == Device.EnTypeDevice.None)
                        typeDevice = device.Type;
                    else
                        if (typeDevice != device.Type) return true;
                }
                return false;
            }
        }
        #endregion

        #region ==========Enum==========
        public enum EnTypeZone
        {
            None = 0, Fire, Secure, Notification, Mixed, Other
        }
        #endregion

        #region ==========Property==========
        public int Number { get; set; }
        public string Description { get; set; } = "";
        /// <summary>
        /// GetBytes does not write DelayOutAllow or FaultZone; bits 0 and 2 come from whether
        /// DelayOut and DelayFaultZone are nonzero.
        /// </summary>
        public bool DelayOutAllow { get; set; }
        public bool FaultZone { get; set; }
        public bool AlarmButton { get; set; }
        public bool AutoTake { get; set; }
        public bool LedDisconnect { get; set; }
        public bool TihAlarm { get; set; }
        public bool MixedDevice { get; set; }
        /// <summary>
        /// GetBytes stores this in one byte, so only 0 to 255 survive a round trip: 300 is sent as
        /// 44.
        /// </summary>
        public int DelayOut { get; set; }
        public int DelayFaultZone { get; set; }
        #endregion

        public Color GetColorBorder(bool select)
        {
            if (select) return Color.Black;
            else return Color.LightGray;
        }

        public Color GetColorFont(bool select)
        {
            if (select) return StaticData.ColorsProgramm.SelectItemToList;
            else return Color.LightGray;
        }

        public void FakeData()
        {
            // TihAlarm, MixedDevice and Description are left unchanged here.
            DelayOutAllow = System.Convert.ToBoolean(StaticData.r.Next(2));
            FaultZone = System.Convert.ToBoolean(StaticData.r.Next(2));
            AlarmButton = System.Convert.ToBoolean(StaticData.r.Next(2));
            AutoTake = System.Convert.ToBoolean(StaticData.r.Next(2));
            LedDisconnect = System.Convert.ToBoolean(StaticData.r.Next(2));
            DelayOut = StaticData.r.Next(255);
            DelayFaultZone = StaticData.r.Next(255);
        }

        /// <summary>
        /// Gives the same field values as SetDefaultParammFull, since SetDefaultParammFire changes
        /// nothing.
        /// </summary>
        public void SetDefault()
        {
            Description = "";
            DelayOutAllow = false;
            FaultZone = false;
            AlarmButton = false;
            AutoTake = false;
            LedDisconnect = false;
            TihAlarm = false;
            MixedDevice = false; 
            DelayOut = 0;
            DelayFaultZone = 0;
        }

        public void SetDefaultParammFull()
        {
            Description = "";
            SetDefaultParammSecure();
            SetDefaultParammFire();
        }

        public void SetDefaultParammSecure()
        {
            DelayOutAllow = false;
            FaultZone = false;
            AlarmButton = false;
            AutoTake = false;
            LedDisconnect = false;
            TihAlarm = false;
            MixedDevice = false;
            DelayOut = 0;
            DelayFaultZone = 0;
        }

        public void SetDefaultParammFire()
        {

        }

        /// <summary>
        /// Byte 0 packs the flags. Bit 0 is set when DelayOut is nonzero and bit 2 when
        /// DelayFaultZone is nonzero. Bits 3 to 7 hold AlarmButton, AutoTake, LedDisconnect,
        /// mixedDevice and TihAlarm, and bit 1 is never set here. Example: AlarmButton true with
        /// DelayOut 10 sets bits 0 and 3 and puts 10 in byte 1.
        /// </summary>
        public byte[] GetBytes(byte[] data, bool mixedDevice, bool isClearArray = true) //1 - все устр-ва в зоне одного типа (все пожар или все охрана)
        {
            if (isClearArray) ArrayOperation.FillByteArrayValue(data, 0);
            data[0] = BitOperation.SetValueToByte(data[0], DelayOut == 0 ? 0 : 1, 0);
            data[0] = BitOperation.SetValueToByte(data[0], DelayFaultZone == 0 ? 0 : 1, 2);
            data[0] = BitOperation.SetValueToByte(data[0], System.Convert.ToInt32(AlarmButton), 3);
            data[0] = BitOperation.SetValueToByte(data[0], System.Convert.ToInt32(AutoTake), 4);
            data[0] = BitOperation.SetValueToByte(data[0], System.Convert.ToInt32(LedDisconnect), 5);
            // The mixed bit comes from the argument, not from the MixedDevice property.
            data[0] = BitOperation.SetValueToByte(data[0], System.Convert.ToInt32(mixedDevice), 6);
            data[0] = BitOperation.SetValueToByte(data[0], System.Convert.ToInt32(TihAlarm), 7);
            data[1] = (byte)DelayOut;
            data[2] = (byte)DelayFaultZone;
            return data;
        }

        public byte[] GetBytesName(byte[] data)
        {
            // Copies only the encoded text; bytes of data after it keep their prior contents.
            var bytes = Description.ToAsciiArray();
            System.Array.Copy(bytes, 0, data, 0, bytes.Length);
            return data;
        }

        public void FillObject(byte[] data)
        {
            // Bits 0 to 2 are not read, so DelayOutAllow and FaultZone keep their current values,
            // while both delays are restored from bytes 1 and 2.
            AlarmButton = System.Convert.ToBoolean(BitOperation.GetValueFromByte(data[0], 3, 1));
            AutoTake = System.Convert.ToBoolean(BitOperation.GetValueFromByte(data[0], 4, 1));
            LedDisconnect = System.Convert.ToBoolean(BitOperation.GetValueFromByte(data[0], 5, 1));
            MixedDevice = System.Convert.ToBoolean(BitOperation.GetValueFromByte(data[0], 6, 1));
            TihAlarm = System.Convert.ToBoolean(BitOperation.GetValueFromByte(data[0], 7, 1));
            DelayOut = data[1];
            DelayFaultZone = data[2];
        }

        public void FillObjectName(byte[] data)
        {
            // Unlike Key.FillObjectName, the text is kept as decoded, with no emptiness check.
            Description = data.AsciiArrayToString();
        }
    }
}
