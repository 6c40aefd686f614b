/*
 * Turns raw state and fault readings from an addressable device into display text. The constructor
 * copies the device type and builds a per-type list of numbered parameters. SetReadB then stores
 * incoming values into that list by parameter number, and DisplayState or DisplayZone render what
 * is stored. The type decides both which parameters exist and how each is shown: parameter 3 is a
 * flag word decoded by DisplayFault, parameter 4 a measurement whose unit depends on the type, and
 * parameter 5 a scaled voltage. Values have to be stored through SetReadB before rendering,
 * otherwise the text shows whatever the parameters were created with.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LibrarySYRETIA.Classes;

namespace Vektor201
{
    public class StateDeviceFailt
    {
        /// <summary>
        /// Set once in the constructor; CreateListParamm, DisplayState and DisplayFault all branch
        /// on it, so changing it afterwards makes the formatting disagree with the list that was
        /// already built.
        /// </summary>
        public Device.EnTypeDevice Type { get; set; }
        /// <summary>
        /// Each entry pairs a caption with a parameter number and the last value stored for it;
        /// every lookup here takes the first entry whose NumberParamm matches.
        /// </summary>
        public List<ParammStateFaultDevice> ListParamm { get; set; }
        public int Number { get; set; }
        public byte[] data { get; set; } = new byte[20];
        public byte[] maskData { get; set; } = new byte[20];

        public StateDeviceFailt(Device device)
        {
            // Type must be assigned before CreateListParamm runs because that method switches on
            // it; swapping these two lines would build the list for whatever Type held beforehand.
            // A null device throws here.
            Type = device.Type;
            ListParamm = CreateListParamm();
        }

        /// <summary>
        /// Stores one received value into the parameter with the given number and hands the number
        /// back unchanged, whether or not a parameter was found.
        /// </summary>
        public int SetReadB(int numberParamm, int valueParamm)
        {
            ParammStateFaultDevice par = ListParamm.FirstOrDefault(x => x.NumberParamm == numberParamm);
            // A number the device type has no parameter for is silently ignored, so values for
            // unknown parameters are dropped without error.
            if (par != null)
                par.ValueParamm = valueParamm;

            return numberParamm;
        }

        /// <summary>
        /// Renders parameter 1 alone. CreateListParamm never adds number 1, so with the
        /// constructor's list this returns an empty string; text appears only if ListParamm is
        /// given a list that contains it.
        /// </summary>
        public string DisplayZone()
        {
            string str = "";

            ParammStateFaultDevice parZone = ListParamm.FirstOrDefault(x => x.NumberParamm == 1);

            if (parZone != null && parZone.ValueParamm > 0)
            {
                // Positive readings carry an offset of 200, so a stored 205 is shown as 5; only
                // this branch ends with a newline.
                str += parZone.Name + ": " + (parZone.ValueParamm - 200) + "\n";
            }
            else if (parZone != null)
            {
                str += parZone.Name + ": Нет";
            }
            return str;
        }

        /// <summary>
        /// Walks the parameters in list order and appends one caption and value per entry, ending
        /// each with a newline when isN is true or with "; " otherwise, so the result always ends
        /// with a separator.
        /// </summary>
        public string DisplayState(bool isN)
        {
            string str = "";

            foreach (ParammStateFaultDevice state in ListParamm)
            {
                if (state.NumberParamm == 1)
                {
                    // Same offset of 200 as DisplayZone, with a zero or negative reading shown as
                    // the word for none.
                    str += state.Name + ": " + (state.ValueParamm > 0 ? "" + (state.ValueParamm - 200) : "Нет") + (isN ? "\n" : "; ");
                }
                else if (state.NumberParamm == 2)
                {
                    // Writes the digit 0 whatever value is stored for parameter 2.
                    str += state.Name + ": " + 0 + (isN ? "\n" : "; ");
                }
                else if (state.NumberParamm == 3)
                {
                    // The fault text comes from DisplayFault, which supplies its own captions
                    // instead of the parameter name.
                    str += DisplayFault(state.ValueParamm) + (isN ? "\n" : "; ");
                }
                else if (state.NumberParamm == 4)
                {
                    switch (Type)
                    {
                        // For these types parameter 4 appends nothing at all; CreateListParamm
                        // also gives them no parameter 4, so this path is reached only through a
                        // replaced list.
                        case Device.EnTypeDevice.IO_TK:
                        case Device.EnTypeDevice.IP_R:
                        case Device.EnTypeDevice.IP_PUSK:
                        case Device.EnTypeDevice.O_SZ:
                        case Device.EnTypeDevice.O_TABLO:
                        case Device.EnTypeDevice.O_SIREN:
                        case Device.EnTypeDevice.O_R:
                            {

                            }
                            break;
                        case Device.EnTypeDevice.IO_MK:
                        case Device.EnTypeDevice.IO_AM:
                        case Device.EnTypeDevice.IP_AM:
                            {
                                // Readings of 254 and above are shown as a fixed cap of 25.5 kOhm
                                // or more instead of the scaled number.
                                if (state.ValueParamm >= 254)
                                {
                                    str += state.Name + ": 25,5kOm и более" + (isN ? "\n" : "; ");
                                }
                                else
                                {
                                    // The raw reading counts tenths of a kilo-ohm, so a stored 50
                                    // is shown as 5 kOm; the decimal separator follows the current
                                    // culture.
                                    str += state.Name + ": " + (state.ValueParamm * 0.1) + "kOm" + (isN ? "\n" : "; ");
                                }
                            }
                            break;
                        case Device.EnTypeDevice.IP_D:
                        case Device.EnTypeDevice.IP_DZ:
                            {
                                // Smoke readings are printed as a raw percentage without scaling.
                                str += state.Name + ": " + state.ValueParamm + "%" + (isN ? "\n" : "; ");
                            }
                            break;
                        case Device.EnTypeDevice.IP_T:
                            {
                                // Temperature readings are printed as the raw value followed by C.
                                str += state.Name + ": " + state.ValueParamm + "C" + (isN ? "\n" : "; ");
                            }
                            break;
                        default:
                            // Any other type falls back to the raw number with no unit.
                            str += state.Name + ": " + state.ValueParamm + (isN ? "\n" : "; ");
                            break;

                    }
                }
                else if (state.NumberParamm == 5)
                {
                    // Only these types render parameter 5; for any other type the entry appends
                    // nothing, not even a separator.
                    switch (Type)
                    {
                        case Device.EnTypeDevice.IP_DZ:
                        case Device.EnTypeDevice.O_SZ:
                        case Device.EnTypeDevice.O_TABLO:
                        case Device.EnTypeDevice.O_SIREN:
                        case Device.EnTypeDevice.O_R:
                            {
                                // Each unit of the reading is 0.03 V, computed in decimal, so a
                                // stored 100 is shown as 3.00 В.
                                str += state.Name + ": " + (decimal)0.03 * state.ValueParamm + "В" + (isN ? "\n" : "; ");
                            }
                            break;
                    }
                }
                else
                {
                    // Any parameter number other than 1 to 5 is shown as caption and raw value.
                    str += state.Name + ": " + state.ValueParamm + (isN ? "\n" : "; ");
                }
            }

            return str;
        }

        /// <summary>
        /// Builds a fresh list of parameter descriptors for the current Type; every listed type
        /// gets the fault word as number 3, and the extra numbers 4 and 5 depend on the type.
        /// </summary>
        public List<ParammStateFaultDevice> CreateListParamm()
        {
            List<ParammStateFaultDevice> ret = new List<ParammStateFaultDevice>();

            switch (Type)
            {

                case Device.EnTypeDevice.IP_D:
                    {
                        ret.Add(new ParammStateFaultDevice() { Name = "Неисправность", NumberParamm = 3 });
                        ret.Add(new ParammStateFaultDevice() { Name = "Последнее измерение задымленности", NumberParamm = 4 });
                    }
                    break;
                case Device.EnTypeDevice.IP_DZ:
                    {
                        ret.Add(new ParammStateFaultDevice() { Name = "Неисправность", NumberParamm = 3 });
                        ret.Add(new ParammStateFaultDevice() { Name = "Последнее измерение задымленности", NumberParamm = 4 });
                        // The battery-powered smoke type is the only sensor that also gets a
                        // voltage parameter.
                        ret.Add(new ParammStateFaultDevice() { Name = "Напряжение батареи", NumberParamm = 5 });
                    }
                    break;
                case Device.EnTypeDevice.IP_T:
                    {
                        ret.Add(new ParammStateFaultDevice() { Name = "Неисправность", NumberParamm = 3 });
                        ret.Add(new ParammStateFaultDevice() { Name = "Последнее измерение температуры", NumberParamm = 4 });
                    }
                    break;
                case Device.EnTypeDevice.IO_TK:
                case Device.EnTypeDevice.IP_R:
                case Device.EnTypeDevice.IP_PUSK:
                    {
                        ret.Add(new ParammStateFaultDevice()
                        {
                            Name = "Неисправность",
                            NumberParamm = 3,
                        });
                    }
                    break;
                case Device.EnTypeDevice.IO_MK:
                case Device.EnTypeDevice.IO_AM:
                case Device.EnTypeDevice.IP_AM:
                    {
                        ret.Add(new ParammStateFaultDevice()
                        {
                            Name = "Неисправность",
                            NumberParamm = 3
                        });
                        ret.Add(new ParammStateFaultDevice()
                        {
                            Name = "Последнее измерение сопротивления ШС",
                            NumberParamm = 4,
                        });
                    }
                    break;
                // These two types report only the fault word, so DisplayState prints a single line
                // for them.
                case Device.EnTypeDevice.IO_IK:
                case Device.EnTypeDevice.IO_AK:
                    {
                        ret.Add(new ParammStateFaultDevice()
                        {
                            Name = "Неисправность",
                            NumberParamm = 3
                        });
                    }
                    break;
                case Device.EnTypeDevice.O_SZ:
                case Device.EnTypeDevice.O_TABLO:
                case Device.EnTypeDevice.O_SIREN:
                case Device.EnTypeDevice.O_R:
                    {
                        ret.Add(new ParammStateFaultDevice()
                        {
                            Name = "Неисправность",
                            NumberParamm = 3
                        });
                        ret.Add(new ParammStateFaultDevice()
                        {
                            Name = "Напряжение батареи",
                            NumberParamm = 5
                        });
                    }
                    break;
            }

            // A type with no case here yields an empty list, so SetReadB ignores every value and
            // DisplayState returns an empty string.
            return ret;
        }

        /// <summary>
        /// Decodes the fault word into text by testing single flag positions that depend on Type,
        /// joining the messages of the set flags with "; ".
        /// </summary>
        public string DisplayFault(int value)
        {
            string str = "";

            // A zero word means no fault and returns the captioned no-fault text before the type
            // is considered.
            if (value == 0)
                return "Неисправность: Нет";

            switch (Type)
            {
                case Device.EnTypeDevice.IP_D:
                    {
                        // For this type flag positions 0, 2, 3 and 4 are checked and position 1 is
                        // not.
                        if (BitOperation.GetValueFromByte(value, 0, 1) == 1)
                        {
                            str += AddString(str, "Разомкнут размыкатель адресной линии");
                        }


                        if (BitOperation.GetValueFromByte(value, 2, 1) == 1)
                        {
                            str += AddString(str, "Неисправность измерительной части");
                        }

                        if (BitOperation.GetValueFromByte(value, 3, 1) == 1)
                        {
                            str += AddString(str, "СРВ включен");
                        }

                        if (BitOperation.GetValueFromByte(value, 4, 1) == 1)
                        {
                            str += AddString(str, "Запыленность");
                        }
                    }
                    break;
                case Device.EnTypeDevice.IP_DZ:
                    {
                        if (BitOperation.GetValueFromByte(value, 0, 1) == 1)
                        {
                            str += AddString(str, "Разомкнут размыкатель адресной линии");
                        }

                        if (BitOperation.GetValueFromByte(value, 1, 1) == 1)
                        {
                            str += AddString(str, "Низкое напряжение батареи");
                        }

                        if (BitOperation.GetValueFromByte(value, 2, 1) == 1)
                        {
                            str += AddString(str, "Неисправность измерительной части");
                        }

                        if (BitOperation.GetValueFromByte(value, 3, 1) == 1)
                        {
                            str += AddString(str, "СРВ включен");
                        }

                        if (BitOperation.GetValueFromByte(value, 4, 1) == 1)
                        {
                            str += AddString(str, "Запыленность");
                        }
                    }
                    break;
                // These three types share the position 0, 2 and 3 checks.
                case Device.EnTypeDevice.IO_IK:
                case Device.EnTypeDevice.IO_AK:
                case Device.EnTypeDevice.IP_T:
                    {
                        if (BitOperation.GetValueFromByte(value, 0, 1) == 1)
                        {
                            str += AddString(str, "Разомкнут размыкатель адресной линии");
                        }


                        if (BitOperation.GetValueFromByte(value, 2, 1) == 1)
                        {
                            str += AddString(str, "Неисправность измерительной части");
                        }

                        if (BitOperation.GetValueFromByte(value, 3, 1) == 1)
                        {
                            str += AddString(str, "СРВ включен");
                        }
                    }
                    break;
                // These types check only positions 0 and 3.
                case Device.EnTypeDevice.IO_MK:
                case Device.EnTypeDevice.IO_TK:
                case Device.EnTypeDevice.IO_AM:
                case Device.EnTypeDevice.IP_R:
                case Device.EnTypeDevice.IP_PUSK:
                    {
                        if (BitOperation.GetValueFromByte(value, 0, 1) == 1)
                        {
                            str += AddString(str, "Разомкнут размыкатель адресной линии");
                        }

                        if (BitOperation.GetValueFromByte(value, 3, 1) == 1)
                        {
                            str += AddString(str, "СРВ включен");
                        }
                    }
                    break;
                // For this type position 1 reports a loop fault instead of low battery.
                case Device.EnTypeDevice.IP_AM:
                    {
                        if (BitOperation.GetValueFromByte(value, 0, 1) == 1)
                        {
                            str += AddString(str, "Разомкнут размыкатель адресной линии");
                        }

                        if (BitOperation.GetValueFromByte(value, 1, 1) == 1)
                        {
                            str += AddString(str, "Неисправность ШС");
                        }

                        if (BitOperation.GetValueFromByte(value, 3, 1) == 1)
                        {
                            str += AddString(str, "СРВ включен");
                        }
                    }
                    break;
                case Device.EnTypeDevice.O_SZ:
                case Device.EnTypeDevice.O_TABLO:
                case Device.EnTypeDevice.O_SIREN:
                case Device.EnTypeDevice.O_R:
                    {
                        if (BitOperation.GetValueFromByte(value, 0, 1) == 1)
                        {
                            str += AddString(str, "Разомкнут размыкатель адресной линии");
                        }

                        if (BitOperation.GetValueFromByte(value, 1, 1) == 1)
                        {
                            str += AddString(str, "Низкое напряжение батареи");
                        }

                        if (BitOperation.GetValueFromByte(value, 2, 1) == 1)
                        {
                            str += AddString(str, " Неисправность выходных цепей оповещателя");
                        }

                        if (BitOperation.GetValueFromByte(value, 3, 1) == 1)
                        {
                            str += AddString(str, "СРВ включен");
                        }
                    }
                    break;
            }

            // A non-zero word whose set flags are not among those checked for the type, or a type
            // without a case, gives an empty string.
            return str;
        }
        /// <summary>
        /// Returns only the piece to append, not the joined text; the caller adds it with +=. For
        /// flags 0 and 3, the first call returns the first message and the second returns "; " plus
        /// the second, giving "A; B".
        /// </summary>
        private string AddString(string res, string add)
        {
            if (res.Length == 0)
            {
                res = add;
            }
            else
            {
                res = "; " + add;
            }
            return res;
        }
    }
}
