/*
 * Represents one numbered key slot holding a six-byte identifier, an eight-byte zone bit mask, a
 * text description, and flags for new and edited entries. A slot whose identifier is all zero
 * bytes counts as empty; this drives FindEmptyKey, IsDelete, GetBytes and FillObjectName. GetBytes
 * and FillObject handle the record, while GetBytesName and FillObjectName handle the description
 * separately. FillObject should run before FillObjectName so the emptiness check sees the received
 * identifier.
 */
using LibrarySYRETIA.Classes;
using System.Collections.Generic;
using System.Linq;

namespace Vektor201
{
    public class Key
    {
        public static class StaticKey
        {
            public static Key FindEmptyKey(List<Key> list)//поиск пустой позиции, для добавления нового устройства
            {
                // Tries Number 1, 2 and so on up to the list count, and returns the
                // lowest-numbered empty slot. Keys numbered above Count are never considered, and
                // null means there is no free slot.
                for (int i = 1; i <= list.Count; i++)
                {
                    var key = list.FirstOrDefault(x => x.Number == i && x.IsDelete());
                    if (key != null)
                        return key;
                }
                return null;
            }

            public static Key GetKeyByIdentificator(List<Key> listKeys, byte[] identificator)
            {
                // Returns the first key whose identifier equals the given bytes, or null.
                foreach (var key in listKeys)
                {
                    if (ArrayOperation.CompareTwoArray(key.Identificator, identificator))
                        return key;
                }
                return null;
            }
        }

        public int Number { get; set; }
        public byte[] Identificator { get; set; } = new byte[6];
        public byte[] MaskZone { get; set; } = new byte[8];
        public string Description { get; set; } = "";
        public bool isNew { get; set; }//добавили новый прибор
        public bool isChange { get; set; }//изменили описание прибра
        public Key(int index)
        {
            // Number is 1-based: index 0 gives key 1.
            Number = index + 1;
        }

        public void FillFakeData(int index)
        {
            Identificator = new byte[6];
            for (int i = 0; i < 6; i++)
            {
                Identificator[i] = (byte)(StaticData.r.Next(0, 9));
            }
            MaskZone = new byte[8];
            // Only the first six of the eight mask bytes are filled; bytes 6 and 7 stay zero. The
            // index argument is not used.
            for (int i = 0; i < 6; i++)
            {
                MaskZone[i] = (byte)(StaticData.r.Next(0, 9));
            }
        }

        public void SetDefault()
        {
            isNew = false;
            isChange = false;
            ArrayOperation.FillByteArrayValue(Identificator, 0);
            ArrayOperation.FillByteArrayValue(MaskZone, 0);
            Description = "";
        }

        /// <summary>
        /// Same scheme as the channel zone list: bits 0 and 2 of byte 0 give "1, 3", and an empty
        /// mask gives "". Eight bytes allow zones up to 64.
        /// </summary>
        public string GetMaskZoneToDisplay()
        {
            string result = "";
            for (int i = 0; i < MaskZone.Length * 8; i++)
            {
                int indexMask = i / 8;
                int indexBit = i - (indexMask * 8);
                if (BitOperation.GetValueFromByte(MaskZone[indexMask], indexBit, 1) != 0)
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

        public string GetIdentificatorZoneToDisplay()
        {
            string result = "";
            // Each byte becomes two uppercase hex digits joined by dashes, so 0x0A then 0x01 gives
            // "0A-01"; six bytes give 17 characters.
            for (int i = 0; i < Identificator.Length; i++)
            {
                result += string.Format("{0:X2}", Identificator[i]) + "-";
            }
            if (result.Length != 0) result = result.Remove(result.Length - 1);
            return result;
        }

        public bool IsZoneToKey(int zone) //на вход подается номер зоны, отсчет в массиве с 1
        {
            // Zone 17 becomes bit index 16, which is byte 2, bit 0. Zones above 64 throw.
            zone--;
            int index = zone / 8;
            int indexBit = zone - (index * 8); //остаток от деления определяет значение в байте
            if (BitOperation.GetValueFromByte(MaskZone[index], indexBit, 1) == 1) return true;
            return false;
        }

        public bool IsZoneToKey(byte[] maskZone)
        {
            // True on the first bit set in both masks, scanning only the length of the shorter
            // array.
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

        public void SetZoneToKey(int zone, bool value)
        {
            // zone is used as a zero-based bit index: zone 16 sets byte 2, bit 0.
            int index = zone / 8;
            int indexBit = zone - (index * 8); //остаток от деления определяет значение в байте
            MaskZone[index] = BitOperation.SetValueToByte(MaskZone[index], value ? 1 : 0, indexBit);
        }

        public void SetMaskEmpty()
        {
            ArrayOperation.FillByteArrayValue(MaskZone, 0);
        }

        public bool IsDelete()
        {
            return ArrayOperation.CompareTwoArray(Identificator, new byte[Identificator.Length]);
        }

        /// <summary>
        /// Unlike SetDefault, which clears the same fields, this is the call used when a slot is
        /// freed; afterwards IsDelete returns true.
        /// </summary>
        public void DeleteKey()
        {
            isNew = false;
            isChange = false;
            Description = "";
            ArrayOperation.FillByteArrayValue(Identificator, 0);
            ArrayOperation.FillByteArrayValue(MaskZone, 0);
        }

        /// <summary>
        /// Record layout: byte 0 is 1 for an occupied slot and 0 for an empty one, bytes 1 to 6
        /// hold the identifier, and bytes 7 to 14 hold the mask, so data needs at least 15 bytes.
        /// </summary>
        public byte[] GetBytes(byte[] data, bool isClearArray = true)
        {
            if (isClearArray) ArrayOperation.FillByteArrayValue(data, 0);
            data[0] = (byte)(IsDelete() ? 0 : 1);
            System.Array.Copy(Identificator, 0, data, 1, Identificator.Length);
            System.Array.Copy(MaskZone, 0, data, 7, MaskZone.Length);
            return data;
        }

        public byte[] GetBytesName(byte[] data)
        {
            // Only the encoded text is copied; bytes of data past it keep whatever they held, and
            // data must be at least as long as the encoding.
            var bytes = Description.ToAsciiArray();
            System.Array.Copy(bytes, 0, data, 0, bytes.Length);
            return data;
        }

        public void FillObject(byte[] data)
        {
            // Byte 0 is ignored; emptiness is derived afterwards from the copied identifier.
            System.Array.Copy(data, 1, Identificator, 0, Identificator.Length);
            System.Array.Copy(data, 7, MaskZone, 0, MaskZone.Length);
        }

        public void FillObjectName(byte[] data)
        {
            Description = data.AsciiArrayToString();
            // Blanks the description of an empty slot, judged by the identifier that the preceding
            // FillObject set.
            if (IsDelete()) Description = "";
        }
    }
}
