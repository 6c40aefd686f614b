/*
 * Models one output line addressed by a module number and an output number. It holds a trigger
 * condition (Type), two timing values and a six-byte zone bit mask. Instances sit in a list that
 * StaticBlock searches by address. SetDefault, SetDefaultValue and Delete each reset a line
 * differently. GetBytes packs the line into a byte record at fixed offsets and FillObject reads
 * the same layout back, so the two must change together. Zone membership is one bit per zone; it
 * can be tested singly or against another mask, and shown as a 1-based list.
 */
using LibrarySYRETIA.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Vektor201
{
    public class ChannelConnect
    {
        #region ==========StaticClass========== работа со взаимодействиями
        public static class StaticBlock
        {
            /// <summary>
            /// Returns the first channel whose module and output numbers both match, or null when
            /// none does; any later duplicates are never reached.
            /// </summary>
            public static ChannelConnect GetChannelByAddress(int numberBlock, int numberRele, List<ChannelConnect> listChannel)
            {
                return listChannel.FirstOrDefault(x => x.NumberModule == numberBlock && x.NumberToModule == numberRele);
            }
        }
        #endregion

        #region ==========Property==========
        public int NumberModule { get; set; } //старт с 0, == порядковый номер устройства/(блока реле,блока дист.управления) +1
        public int NumberToModule { get; set; }//старт с 0 == порядковый номер вывода к устр-ву
        public EnTypeChannelCommunication Type { get; set; }
        public bool IsMaskZone { get; set; }
        /// <summary>
        /// Six bytes give room for 48 zones, one bit each; 1-based zone n lives in byte (n-1)/8.
        /// </summary>
        public byte[] MaskZone { get; set; } = new byte[6];
        /// <summary>
        /// FillObject sets this to true exactly when the received mask has any bit set; GetBytes
        /// clears MaskZone when it is false.
        /// </summary>
        public bool RefToZone { get; set; } = true;//модуль привязан к зоне?
        int delay;
        public int Delay
        {
            get { return delay; }
            set { delay = value; }
        }
        int timeWork;
        public int TimeWork
        {
            get { return timeWork; }
            set { timeWork = value; }
        }
        #endregion

        #region ==========EnTypeChannelCommunication==========
        /// <summary>
        /// Value 7 has no member, so a received type byte of 7 casts to an unnamed value and
        /// DisplayType returns an empty string for it.
        /// </summary>
        public enum EnTypeChannelCommunication
        {
            [Description("Не назначено")]
            NoneUse = 0,
            [Description("Все назначенные зоны в состоянии ДЕЖУРНЫЙ")]
            AllZoneDegurn,
            [Description("Есть зоны в состоянии СНЯТ или ЗАДЕРЖКА ВЫХОДА")]
            ZoneSostSnat_Delay,
            [Description("Есть зоны в состоянии ТРЕВОГА")]
            ZonSostAlarm,
            [Description("Есть зоны в состоянии ПОЖАР")]
            ZoneSostFire,
            [Description("Есть зоны в состоянии ВНИМАНИЕ")]
            ZoneSostVnoman,
            [Description("Нет зоны в состоянии НЕИСПРАВНОСТЬ")]
            ZoneNoSostFault,
            [Description("Есть назначенные зоны в состоянии НЕ СНЯТЫ")]
            ZoneSostNoSnat = 8,
            [Description("Есть состояние ПУСК ОПОВЕЩЕНИЯ")]
            ZoneSostPuscNotificationOrFire,
        }
        #endregion

        public void FillFakeData(int numberModule, int numberRele)
        {
            NumberModule = numberModule;
            NumberToModule = numberRele;
            Type = EnTypeChannelCommunication.NoneUse;
            Delay = StaticData.r.Next(0, 255);
            TimeWork = StaticData.r.Next(0, 255);
        }

        public void SetDefault()
        {
            // Only module 0, outputs 1 to 4, get a fixed trigger; every other address, including
            // module 0 output 0, falls back to NoneUse.
            if (NumberModule == 0 && NumberToModule == 1) Type = EnTypeChannelCommunication.ZoneSostFire;
            else if (NumberModule == 0 && NumberToModule == 2) Type = EnTypeChannelCommunication.ZoneSostPuscNotificationOrFire;
            else if (NumberModule == 0 && NumberToModule == 3) Type = EnTypeChannelCommunication.ZoneNoSostFault;
            else if (NumberModule == 0 && NumberToModule == 4) Type = EnTypeChannelCommunication.ZonSostAlarm;
            else Type = EnTypeChannelCommunication.NoneUse;
            // Unlike SetDefaultValue, this uses zero timings and also restores RefToZone.
            IsMaskZone = false;
            ArrayOperation.FillByteArrayValue(MaskZone, 0);
            Delay = 0;
            TimeWork = 0;
            RefToZone = true;
        }

        public void Delete()
        {
            // Only Type is reset here; MaskZone, IsMaskZone, RefToZone and the address keep their
            // values.
            Type = EnTypeChannelCommunication.NoneUse;
            Delay = StaticData.r.Next(0, 255);
            TimeWork = StaticData.r.Next(0, 255);
        }

        public string DisplayType()
        {
            // Matches Type against the declared members only; any value outside them ends the loop
            // and returns an empty string.
            foreach (EnTypeChannelCommunication item in Enum.GetValues(typeof(EnTypeChannelCommunication)))
            {
                if (item == Type)
                    return item.GetDescription();
            }
            return "";
        }

        public string DisplayDelay()
        {
            return Delay.ToString();
        }

        public string DisplayTimeWork()
        {
            return TimeWork.ToString();
        }

        /// <summary>
        /// Lists set bits as 1-based zone numbers. With bits 0 and 2 of mask[0] set, the loop
        /// builds "1, 3, ", TrimEnd gives "1, 3," and removing the last character gives "1, 3". An
        /// all-zero mask returns an empty string.
        /// </summary>
        public string DisplayMaskZone(byte[] mask)
        {
            string result = "";
            for (int i = 0; i < mask.Length * 8; i++)
            {
                int indexMask = i / 8;
                int indexBit = i - (indexMask * 8);
                if (BitOperation.GetValueFromByte(mask[indexMask], indexBit, 1) != 0)
                {
                    result += (i + 1) + ", ";
                }
            }
            result = result.TrimEnd();
            if (result != "")
            {
                result = result.Remove(result.Length - 1, 1);
            }
            return result;
        }

        /// <summary>
        /// установить значения по умолчанию, но от адреса не отталкивается
        /// </summary>
        public void SetDefaultValue()
        {
            Type = EnTypeChannelCommunication.NoneUse;
            IsMaskZone = false;
            ArrayOperation.FillByteArrayValue(MaskZone, 0);
            Delay = 1;
            TimeWork = 1;
        }

        /// <summary>
        /// The address module 0, output 0 marks the slot as deleted, whatever its type or mask
        /// hold.
        /// </summary>
        public bool IsDelete() => (NumberModule == 0 && NumberToModule == 0) ? true : false;

        public bool IsZoneToRele(byte[] maskZone)
        {
            // Returns true on the first bit set in both masks; only the shorter array's length is
            // scanned, so extra bytes in either are ignored.
            for (int i = 0; i < System.Math.Min(maskZone.Length, MaskZone.Length) * 8; i++)
            {
                int index = i / 8;
                int indexBit = i - (index * 8); //остаток от деления определяет значение в байте
                if (BitOperation.GetValueFromByte(maskZone[index], indexBit, 1) == 1)
                {
                    if (BitOperation.GetValueFromByte(MaskZone[index], indexBit, 1) == 1) return true;
                }
            }
            return false;
        }

        public bool IsZoneToRele(int zone) //на вход подается номер зоны, отсчет в массиве с 1
        {
            // Turns the 1-based zone into a bit index: zone 10 becomes 9, which is byte 1, bit 1.
            // Zones past 48 index beyond MaskZone and throw.
            zone--;
            int index = zone / 8;
            int indexBit = zone - (index * 8); //остаток от деления определяет значение в байте
            if (BitOperation.GetValueFromByte(MaskZone[index], indexBit, 1) == 1) return true;
            return false;
        }

        public void SetZoneToRele(int zone, bool value)
        {
            // Here zone is used as a zero-based bit index with no decrement: zone 9 sets byte 1,
            // bit 1.
            int index = zone / 8;
            int indexBit = zone - (index * 8); //остаток от деления определяет значение в байте
            MaskZone[index] = BitOperation.SetValueToByte(MaskZone[index], value ? 1 : 0, indexBit);
        }

        /// <summary>
        /// data needs at least 14 bytes: the header uses 0 to 7, TimeWork's copy reaches 9, and the
        /// mask fills 8 to 13. With isClearArray false, bytes not written keep their earlier
        /// contents.
        /// </summary>
        public byte[] GetBytes(byte[] data, bool isClearArray = true)
        {
            if (isClearArray) ArrayOperation.FillByteArrayValue(data, 0);
            // Address and type are narrowed to one byte each, so values above 255 wrap: 256 is
            // stored as 0.
            data[0] = (byte)NumberModule;
            data[1] = (byte)NumberToModule;
            data[2] = (byte)Type;
            // Byte 3 is 0x10 when any mask bit is set and 0 otherwise; it is computed before
            // RefToZone may clear the mask below.
            data[3] = (byte)(ArrayOperation.CompareTwoArray(MaskZone, new byte[MaskZone.Length]) ? 0 : 0x10);
            // BitConverter gives four bytes for an int. Delay fills 4 to 7, TimeWork then
            // overwrites 6 to 9, and the mask copy overwrites 8 to 9. Each value therefore keeps
            // only its two low bytes, which is what FillObject reads back with ToUInt16.
            byte[] dataTmp = BitConverter.GetBytes(Delay);
            Array.Copy(dataTmp, 0, data, 4, dataTmp.Length);
            dataTmp = BitConverter.GetBytes(TimeWork);
            Array.Copy(dataTmp, 0, data, 6, dataTmp.Length);
            // Clears the object's own MaskZone, not just the output copy, so the mask is gone
            // after packing a line whose RefToZone is false.
            if (!RefToZone) ArrayOperation.FillByteArrayValue(MaskZone, 0);
            Array.Copy(MaskZone, 0, data, 8, MaskZone.Length);
            return data;
        }

        public void FillObject(byte[] data)
        {
            NumberModule = data[0];
            NumberToModule= data[1];
            Type = (EnTypeChannelCommunication)data[2];
            // Any nonzero byte 3 counts, not only 0x10.
            IsMaskZone = data[3] == 0 ? false : true;
            var dataTmp = new byte[2];
            Array.Copy(data, 4, dataTmp, 0, dataTmp.Length);
            // Read as unsigned 16-bit, so Delay and TimeWork come back in the range 0 to 65535.
            Delay = BitConverter.ToUInt16(dataTmp, 0);
            dataTmp = new byte[2];
            Array.Copy(data, 6, dataTmp, 0, dataTmp.Length);
            TimeWork = BitConverter.ToUInt16(dataTmp, 0);
            Array.Copy(data, 8, MaskZone, 0, MaskZone.Length);
            // A received all-zero mask is taken to mean the line is not tied to any zone.
            RefToZone = ArrayOperation.CompareTwoArray(MaskZone, new byte[MaskZone.Length]) ? false : true;
        }
    }
}
