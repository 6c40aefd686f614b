/*
 * Turns one raw journal record read from the device into an object with decoded fields, a UTC
 * timestamp, a zone bit mask and a ready-made Russian display line, and lets callers filter and
 * format it. The byte constructor pads the input to at least 50 bytes, reads fixed offsets, then
 * runs SetTypeSource, SetZoneToMask and EventParse in that order. EventParse sets TypeEvent and,
 * through SourceCodeTRUE, the final SourceCodeType, so both depend on the event code being one it
 * recognizes. Filter reads Time, TypeEvent, MaskZone and SourceCodeType against a TransportFilter
 * and stores its answer in isVisible. The parameterless constructor builds an Error item that
 * Filter always rejects.
 */
using System;
using System.Collections;
using LibrarySYRETIA.Classes;

namespace Vektor201
{
    /// <summary>
    /// Each instance is built either from a record buffer, which fills every decoded field, or as
    /// an error placeholder whose fields keep their defaults apart from Error.
    /// </summary>
    public class JournalItem
    {
        #region Переменные, свойства

        /// <summary>
        /// Происходила ошибка при добавлении записи
        /// </summary>
        public bool Error { get; set; }

        /// <summary>
        /// Номер записи в журнале
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// Секунды
        /// </summary>
        public int Second { get; set; }

        /// <summary>
        /// Минуты
        /// </summary>
        public int Minute { get; set; }

        /// <summary>
        /// Часы
        /// </summary>
        public int Hour { get; set; }

        /// <summary>
        /// День
        /// </summary>
        public int Day { get; set; }

        /// <summary>
        /// Месяц
        /// </summary>
        public int Mount { get; set; }

        /// <summary>
        /// Год
        /// </summary>
        public int Year { get; set; }

        /// <summary>
        /// Дата и время
        /// </summary>
        public DateTime Time { get; set; } = new DateTime(1970, 1, 1, 00, 00, 00, 00, DateTimeKind.Utc);

        /// <summary>
        /// Код события
        /// </summary>
        public int Event { get; set; }

        /// <summary>
        /// Тип события
        /// </summary>
        public EnTypeEvent TypeEvent { get; set; }

        /// <summary>
        /// Зоны входящие в событие
        /// </summary>
        public byte[] MaskZone { get; set; } = new byte[8];

        /// <summary>
        /// Ключ КШ
        /// </summary>
        public byte[] MaskKey { get; set; } = new byte[8];

        /// <summary>
        /// Код источника
        /// </summary>
        public int SourceCode { get; set; }

        /// <summary>
        /// Значение поля
        /// </summary>
        public int SourceCodeValue { get; set; }

        /// <summary>
        /// Зона
        /// </summary>
        public int NumberZoneEvent { get; set; }

        /// <summary>
        /// Тип контрола
        /// </summary>
        public SectionField.enTypeEllement SourceCodeType { get; set; }

        /// <summary>
        /// Действие при котором происходит событие
        /// </summary>
        public int Correction { get; set; }

        /// <summary>
        /// Отображать в журнале
        /// </summary>
        public bool isVisible { get; set; }

        /// <summary>
        /// Переменная для отображения
        /// </summary>
        string DisplayString = "";

        /// <summary>
        /// Хранить ли в себе код источника события
        /// </summary>
        private bool IsSourceCode;

        #endregion


        /// <summary>
        /// Коды событий
        /// </summary>
        public enum EnTypeEvent
        {
            #region Вид события

            /// <summary>
            /// Взятие/Снятие с охраны
            /// </summary>
            PostSnat = 0,

            /// <summary>
            /// Неисправность
            /// </summary>
            Fault = 1,

            /// <summary>
            /// Пожар или Внимание
            /// </summary>
            Fire = 2,

            /// <summary>
            /// Тревога
            /// </summary>
            Alarm,

            /// <summary>
            /// Другие
            /// </summary>
            Other,
        }
        #endregion

        /// <summary>
        /// Private padded copy of the record. EventParse reads it again for events 141 and 142,
        /// taking the group mask from bytes 7 to 13.
        /// </summary>
        private byte[] data;

        /// <summary>
        /// Конструктор класса журнал
        /// </summary>
        /// <param name="_data">Данные</param>
        public JournalItem(byte[] _data)
        {
            // A null buffer is rejected at once with a plain Exception, before any field is set.
            if (_data == null) { throw new Exception("data ожидается не пустой JournalItem"); }
            // The working buffer is never shorter than 50 bytes, so the fixed offsets read below
            // (up to byte 19) always exist. For example, a 20-byte record becomes a 50-byte buffer
            // whose bytes 20 to 49 are zero, while a 60-byte record keeps all 60 bytes.
            int lendata = _data.Length < 50 ? 50 : _data.Length;
            data = new byte[lendata];
            Array.Copy(_data, 0, data, 0, _data.Length);

            // The record number is the first two bytes read as an unsigned 16-bit value in the
            // machine's byte order. On a little-endian machine, bytes 0x2C and 0x01 give 300.
            byte[] number = new byte[2];
            Array.Copy(data, 0, number, 0, number.Length);
            Number = BitConverter.ToUInt16(number, 0);
            // Bytes 2 to 6 are single-byte fields, so each one lies in the range 0 to 255. Any
            // byte the device did not send reads as zero because of the padding above.
            Event = data[2]; //EventType
            NumberZoneEvent = data[3]; //NumberOfZone
            SourceCodeValue = data[4]; //SourceCodeValue
            SourceCode = data[5]; //SourceCode
            Correction = data[6];
            // Starts from None. The real source type is set only when EventParse recognizes the
            // event code.
            SourceCodeType = SectionField.enTypeEllement.None;
            // Bytes 16 to 19 hold a signed 32-bit count of seconds.
            byte[] time = new byte[4]; //INT GMTVALue
            Array.Copy(data, 16, time, 0, time.Length);
            int secondTime = BitConverter.ToInt32(time, 0);
            // Time already holds the Unix epoch in UTC from its initializer, so adding the seconds
            // gives the event time in UTC. For example, 86400 gives midnight one day after the
            // epoch, and a negative count gives a time before it.
            Time = Time.AddSeconds(secondTime);
            // IsSourceCode is still false here, so this call always leaves SourceCodeType as None.
            // SourceCodeTRUE repeats the call later with the flag set.
            SetTypeSource(SourceCode);
            // Must run after NumberZoneEvent is read. Zone 0 or a zone above 64 leaves MaskZone
            // all zero, and Filter treats an all-zero mask as matching any zone filter.
            SetZoneToMask(NumberZoneEvent);
            // Runs last because it reads Event, NumberZoneEvent, SourceCode, SourceCodeValue and
            // Correction. It also sets TypeEvent and SourceCodeType, which Filter relies on.
            DisplayString = EventParse();
        }
        /// <summary>
        /// Конструктор журнального класса при ошибке
        /// </summary>
        public JournalItem()
        {
            // Only Error is set, so DisplayString stays empty and Time stays at the epoch. Filter
            // returns false for such an item before it checks anything else.
            Error = true;
        }
        /// <summary>
        /// У этих событий есть источник
        /// </summary>
        private void SourceCodeTRUE()
        {
            // The flag is never cleared once set. Recomputing straight away means SourceCodeType
            // reflects the current SourceCode.
            IsSourceCode = true;
            SetTypeSource(SourceCode);
        }
        /// <summary>
        /// Установка типа источника события
        /// </summary>
        /// <param name="sourceCode"></param>
        private void SetTypeSource(int sourceCode)
        {
            // Without the flag, every source code maps to None, which keeps the device-mask
            // fallback in Filter switched off.
            if (IsSourceCode)
            {
                switch (sourceCode)
                {
                    // Codes 0 and 252 give None and code 253 gives Identificator. Every other
                    // value, for example 5 or 255, gives RR, and only RR lets Filter fall back to
                    // the device mask.
                    case 0:
                    case 252:
                        SourceCodeType = SectionField.enTypeEllement.None;
                        break;
                    case 253:
                        SourceCodeType = SectionField.enTypeEllement.Identificator;
                        break;
                    default:
                        SourceCodeType = SectionField.enTypeEllement.RR;
                        break;
                }
            }
            else
            {
                SourceCodeType = SectionField.enTypeEllement.None;
            }
        }

        /// <summary>
        /// Разбор события
        /// </summary>
        /// <returns></returns>
        private string EventParse()
        {
            // Builds the text by appending parts. Any event code not listed ends in the default
            // branch.
            string displayString = "";
            // Seven bytes used by events 141 and 142. They are copied from data[7..13] and passed
            // on together with the count 64.
            byte[] maskBit = new byte[7];
            // Every listed case calls SourceCodeTRUE before anything else and sets TypeEvent. The
            // default branch does neither, so an unknown event keeps TypeEvent at its zero value
            // PostSnat and SourceCodeType at None.
            switch (Event)
            {
                case 1:
                    SourceCodeTRUE();
                    TypeEvent = EnTypeEvent.PostSnat;
                    // Correction 1 adds the partial-fault suffix, and any other value ends the
                    // sentence with a period. The zone name comes from GetNameNumberZone.
                    displayString += "Взята на охрану зона " + GetNameNumberZone(NumberZoneEvent) + (Correction == 1 ? "с частичной неисправностью." : ".");
                    // Appends the name that Device.StaticDevice gives for SourceCode, cast to
                    // Device.EnTypeDevice, followed by the number SourceCodeValue.
                    displayString += " " + Device.StaticDevice.ConvertTypeToName((Device.EnTypeDevice)SourceCode) + " №" + SourceCodeValue + ".";
                    break;
                case 2:
                    SourceCodeTRUE();
                    TypeEvent = EnTypeEvent.PostSnat;
                    displayString += "Снята с охраны зона " + GetNameNumberZone(NumberZoneEvent) + (Correction == 1 ? "с частичной неисправностью." : ".");
                    // Only the disarm case also appends the raw zone number in brackets after the
                    // zone name.
                    displayString += " [Зона: " + NumberZoneEvent + "]";
                    displayString += " " + Device.StaticDevice.ConvertTypeToName((Device.EnTypeDevice)SourceCode) + " №" + SourceCodeValue + ".";
                    break;
                case 3:
                    SourceCodeTRUE();
                    TypeEvent = EnTypeEvent.Alarm;
                    displayString += "Тревога в зоне " + GetNameNumberZone(NumberZoneEvent) + ".";
                    // Correction 1 and 2 add a detail, and any other value adds nothing before the
                    // source part.
                    switch (Correction)
                    {
                        case 1:
                            displayString += " Вскрытие корпуса охранного адресного извещателя.";
                            break;
                        case 2:
                            displayString += " Потеря связи с охранным адресным извещателем.";
                            break;
                    }
                    displayString += " " + Device.StaticDevice.ConvertTypeToName((Device.EnTypeDevice)SourceCode) + " №" + SourceCodeValue + ".";
                    break;
                case 4:
                    SourceCodeTRUE();
                    TypeEvent = EnTypeEvent.Fault;
                    displayString += "Неисправность в зоне " + GetNameNumberZone(NumberZoneEvent) + ".";
                    // Correction values 1 to 12, 14 and 15 each add a detail. Value 13 or anything
                    // above 15 leaves only the base sentence and the source.
                    switch (Correction)
                    {
                        case 1:
                            displayString += " Разряд основной батареи адресного устройства.";
                            break;
                        case 2:
                            displayString += " Разряд/Отсутствие резервной батареи адресного устройства.";
                            break;
                        case 3:
                            displayString += " Неисправность адресного устройства – потеря связи.";
                            break;
                        case 4:
                            displayString += " Неисправность адресного устройства – разряд обеих батарей.";
                            break;
                        case 5:
                            displayString += " Неисправность адресного устройства.";
                            break;
                        case 6:
                            displayString += " Неисправность всех охранных адресных извещателей в зоне.";
                            break;
                        case 7:
                            displayString += " Неисправность всех пожарных адресных извещателей в зоне.";
                            break;
                        case 8:
                            displayString += " Неисправность питания адресного устройства.";
                            break;
                        case 9:
                            displayString += " Отключение питания адресного устройства.";
                            break;
                        case 10:
                            displayString += " КЗ адресной линии.";
                            break;
                        case 11:
                            displayString += " Вскрытие корпуса.";
                            break;
                        case 12:
                            displayString += " Неисправность из-за запыленности.";
                            break;
                        case 14:
                            displayString += " Включен СРВ.";
                            break;
                        case 15:
                            displayString += " Отрыв корпуса.";
                            break;
                    }
                    displayString += " " + Device.StaticDevice.ConvertTypeToName((Device.EnTypeDevice)SourceCode) + " №" + SourceCodeValue + ".";
                    break;
                case 5:
                    SourceCodeTRUE();
                    TypeEvent = EnTypeEvent.Fire;
                    // Unlike the neighbouring cases, this one adds no space or period between the
                    // phrase and the zone name.
                    displayString += "Внимание в зоне" + GetNameNumberZone(NumberZoneEvent);
                    displayString += " " + Device.StaticDevice.ConvertTypeToName((Device.EnTypeDevice)SourceCode) + " №" + SourceCodeValue + ".";
                    break;
                case 6:
                    SourceCodeTRUE();
                    TypeEvent = EnTypeEvent.Fire;
                    displayString += "Пожар в зоне " + GetNameNumberZone(NumberZoneEvent) + ".";
                    displayString += " " + Device.StaticDevice.ConvertTypeToName((Device.EnTypeDevice)SourceCode) + " №" + SourceCodeValue + ".";
                    break;
                case 7:
                    SourceCodeTRUE();
                    TypeEvent = EnTypeEvent.Fire;
                    // Source code 242 gets a text that names only the source type. Both other
                    // branches depend on the zone.
                    if (SourceCode == 242)
                    {
                        displayString += "Пуск оповещения '" + Device.StaticDevice.ConvertTypeToName((Device.EnTypeDevice)SourceCode) + "'.";
                    }
                    else
                    {
                        // Zone 0 gives a fixed phrase with no source part.
                        if (NumberZoneEvent == 0)
                        {
                            displayString += "Пуск оповещения от извещателя пожарного";
                        }
                        else
                        {
                            displayString += "Пуск оповещения в зоне " + GetNameNumberZone(NumberZoneEvent) + ".";
                            // A SourceCodeValue of 0 drops the number, so only the type name
                            // follows.
                            displayString += " " + Device.StaticDevice.ConvertTypeToName((Device.EnTypeDevice)SourceCode) + (SourceCodeValue == 0 ? "" : " №" + SourceCodeValue + ".");
                        }
                    }
                    break;
                case 8:
                    SourceCodeTRUE();
                    TypeEvent = EnTypeEvent.Fire;
                    // Source code 241 names the source. Any other source gives the bare reset
                    // text.
                    if (SourceCode == 241)
                    {
                        displayString += "Сброс оповещения '" + Device.StaticDevice.ConvertTypeToName((Device.EnTypeDevice)SourceCode) + "'.";
                    }
                    else
                    {
                        displayString += "Сброс оповещения.";
                    }
                    break;
                case 9:
                    SourceCodeTRUE();
                    TypeEvent = EnTypeEvent.Fire;
                    // No zone and no source text, even though SourceCodeTRUE still sets the source
                    // type for Filter.
                    displayString += "Запрет оповещения о пожаре.";
                    break;
                case 10:
                    SourceCodeTRUE();
                    TypeEvent = EnTypeEvent.Fire;
                    displayString += "Пожар 2 в зоне " + GetNameNumberZone(NumberZoneEvent) + ".";
                    displayString += " " + Device.StaticDevice.ConvertTypeToName((Device.EnTypeDevice)SourceCode) + " №" + SourceCodeValue + ".";
                    break;
                case 12:
                    SourceCodeTRUE();
                    TypeEvent = EnTypeEvent.Alarm;
                    displayString += "Нарушение охранной зоны " + GetNameNumberZone(NumberZoneEvent) + ".";
                    displayString += " " + Device.StaticDevice.ConvertTypeToName((Device.EnTypeDevice)SourceCode) + " №" + SourceCodeValue + ".";
                    break;
                case 20:
                    SourceCodeTRUE();
                    TypeEvent = EnTypeEvent.Other;
                    // Event codes 20, 22, 51 and 52 show fixed device-level texts with no zone or
                    // source part.
                    displayString += "Выполнено конфигурирование прибора.";
                    break;
                case 22:
                    SourceCodeTRUE();
                    TypeEvent = EnTypeEvent.Other;
                    displayString += "Прибор включен.";
                    break;
                case 26:
                    SourceCodeTRUE();
                    TypeEvent = EnTypeEvent.Fault;
                    displayString += "Неисправность прибора.";
                    // Correction values 1 to 23 and 27 each add a detail. Values 24 to 26 and
                    // anything above 27 leave only the base sentence.
                    switch (Correction)
                    {
                        case 1:
                            displayString += " Прибор выключен.";
                            break;
                        case 2:
                            displayString += " Неисправность питания прибора.";
                            break;
                        case 3:
                            displayString += " Неисправность ввода питания1.";
                            break;
                        case 4:
                            displayString += " Неисправность ввода питания2.";
                            break;
                        case 5:
                            displayString += " Неисправность РИП.";
                            break;
                        case 6:
                            displayString += " Сеть 220В выключена.";
                            break;
                        case 7:
                            displayString += " Неисправность АКБ.";
                            break;
                        case 8:
                            displayString += " Вскрытие корпуса.";
                            break;
                        case 9:
                            displayString += " Неисправность проводного светового оповещателя.";
                            break;
                        case 10:
                            displayString += " Неисправность проводного звукового оповещателя.";
                            break;
                        case 11:
                            displayString += " Неисправность проводного табло Выход.";
                            break;
                        case 12:
                            displayString += " КЗ/Перегрузка по выходу +ЗВУК/ЛАМПА.";
                            break;
                        case 13:
                            displayString += " Потеря связи.";
                            break;
                        case 14:
                            displayString += " Неисправность линии TM.";
                            break;
                        case 15:
                            displayString += " Неисправность адресной линии ";
                            break;
                        case 16:
                            displayString += " Неисправность канала связи Wi-Fi";
                            break;
                        case 17:
                            displayString += " Неисправность канала связи Ethernet";
                            break;
                        case 18:
                            displayString += " Неисправность канала связи SIM1";
                            break;
                        case 19:
                            displayString += " Неисправность канала связи SIM2";
                            break;
                        case 20:
                            displayString += " Неисправность канала связи RS-485";
                            break;
                        case 21:
                            displayString += " Неисправность КЗ 1 адресной линии";
                            break;
                        case 22:
                            displayString += " Неисправность КЗ 2 адресной линии";
                            break;
                        case 23:
                            displayString += " Неисправность обрыва адресной линии";
                            break;
                        case 27:
                            displayString += " Неисправность линии контроля РИП";
                            break;
                    }
                    break;
                case 27:
                    SourceCodeTRUE();
                    TypeEvent = EnTypeEvent.Fault;
                    displayString += "Восстановление неисправности прибора.";
                    // The restore list has no entry for Correction 1, so 1 leaves only the base
                    // sentence, as does any value outside 2 to 23 and 27.
                    switch (Correction)
                    {
                        case 2:
                            displayString += " Норма питания прибора.";
                            break;
                        case 3:
                            displayString += " Норма ввода питания1.";
                            break;
                        case 4:
                            displayString += " Норма ввода питания2.";
                            break;
                        case 5:
                            displayString += " Норма РИП.";
                            break;
                        case 6:
                            displayString += " Сеть 220В включена.";
                            break;
                        case 7:
                            displayString += " Норма АКБ.";
                            break;
                        case 8:
                            displayString += " Корпус закрыт.";
                            break;
                        case 9:
                            displayString += " Норма проводного светового оповещателя.";
                            break;
                        case 10:
                            displayString += " Норма проводного звукового оповещателя.";
                            break;
                        case 11:
                            displayString += " Норма проводного табло Выход.";
                            break;
                        case 12:
                            displayString += " Норма по выходу + ЗВУК/ЛАМПА.";
                            break;
                        case 13:
                            displayString += " Восстановление связи.";
                            break;
                        case 14:
                            displayString += " Норма линии TM.";
                            break;
                        case 15:
                            displayString += " Восстановление адресной линии.";
                            break;
                        case 16:
                            displayString += " Норма канала связи Wi-Fi.";
                            break;
                        case 17:
                            displayString += " Норма канала связи Ethernet.";
                            break;
                        case 18:
                            displayString += " Норма канала связи SIM1.";
                            break;
                        case 19:
                            displayString += " Норма канала связи SIM2.";
                            break;
                        case 20:
                            displayString += " Норма канала связи RS-485.";
                            break;
                        case 21:
                            displayString += " Норма КЗ 1 адресной линии.";
                            break;
                        case 22:
                            displayString += " Норма КЗ 2 адресной линии.";
                            break;
                        case 23:
                            displayString += " Норма обрыва адресной линии.";
                            break;
                        case 27:
                            displayString += " Норма линии контроля РИП.";
                            break;
                    }
                    break;
                case 39:
                    SourceCodeTRUE();
                    TypeEvent = EnTypeEvent.Other;
                    // The test event is classed as Other, so TransportFilter.Other decides whether
                    // it passes.
                    displayString += "Тестовое событие в зоне " + GetNameNumberZone(NumberZoneEvent) + ".";
                    displayString += " " + Device.StaticDevice.ConvertTypeToName((Device.EnTypeDevice)SourceCode) + " №" + SourceCodeValue + ".";
                    break;
                case 51:
                    SourceCodeTRUE();
                    TypeEvent = EnTypeEvent.Other;
                    displayString += "Удален адрес.";
                    break;
                case 52:
                    SourceCodeTRUE();
                    TypeEvent = EnTypeEvent.Other;
                    displayString += "Установлено время в приборе.";
                    break;
                case 141:
                    SourceCodeTRUE();
                    TypeEvent = EnTypeEvent.PostSnat;
                    displayString += "Взтятие на охрану группу зон";
                    // The group mask is taken from data[7..13] of the padded buffer, so a record
                    // shorter than 14 bytes contributes zero bytes here.
                    Array.Copy(data, 7, maskBit, 0, maskBit.Length);
                    // The text shows the source and then the bracketed string that
                    // ArrayOperation.ConvertMaskBitToString builds from the seven bytes with 64 as
                    // its count.
                    displayString += " " + Device.StaticDevice.ConvertTypeToName((Device.EnTypeDevice)SourceCode) + " №" + SourceCodeValue + " [" + ArrayOperation.ConvertMaskBitToString(maskBit, 64) + "]";
                    break;
                case 142:
                    SourceCodeTRUE();
                    TypeEvent = EnTypeEvent.PostSnat;
                    displayString += "Снятие с охраны группы зон";
                    // Same layout as arming, reading the same bytes 7 to 13.
                    Array.Copy(data, 7, maskBit, 0, maskBit.Length);
                    displayString += " " + Device.StaticDevice.ConvertTypeToName((Device.EnTypeDevice)SourceCode) + " №" + SourceCodeValue + " [" + ArrayOperation.ConvertMaskBitToString(maskBit, 64) + "]";
                    break;
                case 228:
                    SourceCodeTRUE();
                    TypeEvent = EnTypeEvent.Other;
                    displayString += "Требование ТО в зоне " + GetNameNumberZone(NumberZoneEvent) + ".";
                    displayString += " " + Device.StaticDevice.ConvertTypeToName((Device.EnTypeDevice)SourceCode) + " №" + SourceCodeValue + ".";
                    // Here Correction 0 also adds a detail, unlike the fault lists above. Values
                    // above 2 add nothing.
                    switch (Correction)
                    {
                        case 0:
                            displayString += " Требуется техобслуживания.";
                            break;
                        case 1:
                            displayString += " Требуется очистить камеру.";
                            break;
                        case 2:
                            displayString += " Требуется смена батареи.";
                            break;
                    }
                    break;
                case 229:
                    SourceCodeTRUE();
                    TypeEvent = EnTypeEvent.Fault;
                    displayString += "Восстановление неисправности в зоне " + GetNameNumberZone(NumberZoneEvent) + ".";
                    // Correction values 1, 2, 3, 5, 9, 10, 11, 14 and 15 add a detail. All other
                    // values add nothing before the source part.
                    switch (Correction)
                    {
                        case 1:
                            displayString += " Норма основной батареи адресного устройства.";
                            break;
                        case 2:
                            displayString += " Норма резервной батареи адресного устройства.";
                            break;
                        case 3:
                            displayString += " Норма – восстановление связи с адресным устройством.";
                            break;
                        case 5:
                            displayString += " Норма  адресного устройства.";
                            break;
                        case 9:
                            displayString += " Норма питания адресного устройства.";
                            break;
                        case 10:
                            displayString += " КЗ адресной линии.";
                            break;
                        case 11:
                            displayString += " Корпус закрыт.";
                            break;
                        case 14:
                            displayString += " Выключен СРВ.";
                            break;
                        case 15:
                            displayString += " Корпус закреплён.";
                            break;
                    }
                    displayString += " " + Device.StaticDevice.ConvertTypeToName((Device.EnTypeDevice)SourceCode) + " №" + SourceCodeValue + ".";
                    break;
                case 230:
                    SourceCodeTRUE();
                    TypeEvent = EnTypeEvent.Fault;
                    displayString += "Полная неисправность в зоне " + GetNameNumberZone(NumberZoneEvent) + ".";
                    // Same Correction detail list as event 4, except that value 14 gives the
                    // service-mode-off text.
                    switch (Correction)
                    {
                        case 1:
                            displayString += " Разряд основной батареи адресного устройства.";
                            break;
                        case 2:
                            displayString += " Разряд/Отсутствие резервной батареи адресного устройства.";
                            break;
                        case 3:
                            displayString += " Неисправность адресного устройства – потеря связи.";
                            break;
                        case 4:
                            displayString += " Неисправность адресного устройства – разряд обеих батарей.";
                            break;
                        case 5:
                            displayString += " Неисправность адресного устройства.";
                            break;
                        case 6:
                            displayString += " Неисправность всех охранных адресных извещателей в зоне.";
                            break;
                        case 7:
                            displayString += " Неисправность всех пожарных адресных извещателей в зоне.";
                            break;
                        case 8:
                            displayString += " Неисправность питания адресного устройства.";
                            break;
                        case 9:
                            displayString += " Отключение питания адресного устройства.";
                            break;
                        case 10:
                            displayString += " КЗ адресной линии.";
                            break;
                        case 11:
                            displayString += " Вскрытие корпуса.";
                            break;
                        case 12:
                            displayString += " Неисправность из-за запыленности.";
                            break;
                        case 14:
                            displayString += " Выключен сервисный режим.";
                            break;
                        case 15:
                            displayString += " Отрыв корпуса.";
                            break;
                    }
                    displayString += " " + Device.StaticDevice.ConvertTypeToName((Device.EnTypeDevice)SourceCode) + " №" + SourceCodeValue + ".";
                    break;
                case 231:
                    SourceCodeTRUE();
                    TypeEvent = EnTypeEvent.Fault;
                    displayString += "Полное восстановление неисправности в зоне " + GetNameNumberZone(NumberZoneEvent) + ".";
                    // Same detail list as event 229, except that value 14 gives the
                    // service-mode-off text.
                    switch (Correction)
                    {
                        case 1:
                            displayString += " Норма основной батареи адресного устройства.";
                            break;
                        case 2:
                            displayString += " Норма резервной батареи адресного устройства.";
                            break;
                        case 3:
                            displayString += " Норма – восстановление связи с адресным устройством.";
                            break;
                        case 5:
                            displayString += " Норма  адресного устройства.";
                            break;
                        case 9:
                            displayString += " Норма питания адресного устройства.";
                            break;
                        case 10:
                            displayString += " КЗ адресной линии.";
                            break;
                        case 11:
                            displayString += " Корпус закрыт.";
                            break;
                        case 14:
                            displayString += " Выключен сервисный режим.";
                            break;
                        case 15:
                            displayString += " Корпус закреплён.";
                            break;
                    }
                    displayString += " " + Device.StaticDevice.ConvertTypeToName((Device.EnTypeDevice)SourceCode) + " №" + SourceCodeValue + ".";
                    break;
            case 232:
                    SourceCodeTRUE();
                    // Re-arming is classed as Alarm, not PostSnat, so TransportFilter.Alarm
                    // decides whether it passes.
                    TypeEvent = EnTypeEvent.Alarm;
                    displayString += "Перепостановка на охрану в зоне " + GetNameNumberZone(NumberZoneEvent) + ".";
                    displayString += " " + Device.StaticDevice.ConvertTypeToName((Device.EnTypeDevice)SourceCode) + " №" + SourceCodeValue + ".";
                    break;
                default:
                    // Shows the raw event number, for example "Неизвестное событие 99". TypeEvent
                    // and SourceCodeType are left unchanged here.
                    displayString += "Неизвестное событие " + Event;
                    break;
            }
            return displayString;
        }

        /// <summary>
        /// Получить имя зоны
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        private string GetNameNumberZone(int number)
        {
            // A zone equal to StaticData.CountZone is shown as the word for the notification zone,
            // and any other number is shown as its digits.
            if (number == StaticData.CountZone)
                return "Оповещения";
            else return number.ToString();
        }
        /// <summary>
        /// Установить зону в маску
        /// </summary>
        /// <param name="zone">Номер зоны</param>
        private void SetZoneToMask(int zone)
        {
            // Zone 0 means the event has no zone, so the mask stays all zero.
            if (zone == 0) { return; }
            // The mask is 8 bytes, so zones 1 to 64 are accepted and higher zones are ignored.
            if (zone > MaskZone.Length * 8) { return; }
            BitArray bits = new BitArray(MaskZone);
            // Zone n sets bit n-1. BitArray numbers bits from the lowest bit of byte 0 upward, so
            // zone 10 sets bit index 9, which makes MaskZone[1] equal to 0x02.
            bits.Set(zone - 1, true);
            // CopyTo writes the bits back into the same 8-byte array, so earlier bits are kept.
            bits.CopyTo(MaskZone, 0);
        }
        /// <summary>
        /// Установить ключ в маску
        /// </summary>
        /// <param name="key">Номер ключа</param>
        private void SetKeyToMask(int key)
        {
            // Unlike SetZoneToMask, the key number is used directly as a zero-based bit index with
            // no range check. BitArray.Set throws ArgumentOutOfRangeException for a negative index
            // or an index of 64 or more.
            BitArray bits = new BitArray(MaskKey);
            bits.Set(key, true);
            bits.CopyTo(MaskKey, 0);
        }
        /// <summary>
        /// Класс фильтр журнала на той стороне
        /// </summary>
        public class TransportFilter
        {
            /// <summary>
            /// Взятие/Снятие с охраны
            /// </summary>
            public bool PostSnat { get; set; } = true;
            /// <summary>
            /// Неисправность
            /// </summary>
            public bool Fault { get; set; } = true;
            /// <summary>
            /// Пожар или Внимание
            /// </summary>
            public bool Fire { get; set; } = true;
            /// <summary>
            /// Тревога
            /// </summary>
            public bool Alarm { get; set; } = true;
            /// <summary>
            /// Другие
            /// </summary>
            public bool Other { get; set; } = true;
            /// <summary>
            /// Дата левая
            /// </summary>
            public DateTime dateLeft;
            /// <summary>
            /// Даты правая
            /// </summary>
            public DateTime dateRight;
            /// <summary>
            /// Маска зон
            /// </summary>
            public byte[] MaskZone { get; set; }
            /// <summary>
            /// Маска устройств
            /// </summary>
            public byte[] MaskDevice { get; set; }
        }

        /// <summary>
        /// Проходит ли событие фильтр
        /// </summary>
        /// <param name="tFilter"></param>
        /// <returns></returns>
        public bool Filter(TransportFilter tFilter)
        {
            // Error items are rejected before isVisible is touched, so isVisible keeps its
            // previous value.
            if (Error) { return false; }
            bool filterType = false;
            bool filterVisible = false;
            // Only the calendar day of each filter bound is used. The range runs from 00:00:00 of
            // dateLeft to 23:59:59 of dateRight, inclusive.
            DateTime dt1 = new DateTime(tFilter.dateLeft.Year, tFilter.dateLeft.Month, tFilter.dateLeft.Day, 0, 0, 0);
            DateTime dt2 = new DateTime(tFilter.dateRight.Year, tFilter.dateRight.Month, tFilter.dateRight.Day, 23, 59, 59);
            // DateTime comparison uses only ticks and ignores Kind, so the UTC Time is compared as
            // if it were on the same clock as the bounds. An item outside the range returns false
            // and leaves isVisible unchanged.
            if (Time < dt1 || Time > dt2) { return false; }
            // Chooses the category flag that matches TypeEvent. An unknown event keeps the zero
            // value PostSnat, so it follows tFilter.PostSnat.
            switch (TypeEvent)
            {
                case EnTypeEvent.PostSnat:
                    filterType = tFilter.PostSnat;
                    break;
                case EnTypeEvent.Fault:
                    filterType = tFilter.Fault;
                    break;
                case EnTypeEvent.Fire:
                    filterType = tFilter.Fire;
                    break;
                case EnTypeEvent.Alarm:
                    filterType = tFilter.Alarm;
                    break;
                case EnTypeEvent.Other:
                    filterType = tFilter.Other;
                    break;
            }
            // When the category is switched off, filterVisible stays false and both the zone and
            // device checks are skipped.
            if (filterType)
            {
                // An item with no zone bit set passes the zone check outright. Otherwise at least
                // one bit must overlap the filter's zone mask.
                if (!ArrayOperation.CompareTwoArray(MaskZone, new byte[MaskZone.Length]))
                {
                    bool isEvent = false;
                    // Exactly 8 bytes are compared, so tFilter.MaskZone needs at least 8 bytes.
                    // For example, an item in zone 10 has MaskZone[1] = 0x02, and a filter byte of
                    // 0x06 at index 1 overlaps it, so the item is visible.
                    for (int i = 0; i < 8; i++)
                    {
                        if ((MaskZone[i] & tFilter.MaskZone[i]) != 0)
                        {
                            isEvent = true; break;
                        }
                    }
                    filterVisible = isEvent;
                }
                else
                {
                    filterVisible = true;
                }
                // Only an item that failed the zone check gets a second chance through the device
                // mask, and only when its source type is RR.
                if (!filterVisible)
                {
                    bool v = false;
                    if (SourceCodeType == SectionField.enTypeEllement.RR)
                    {
                        // The device number counts from 1. Number 10 maps to byte (10-1)/8 = 1 and
                        // bit (10-1)%8 = 1 of tFilter.MaskDevice, and the item passes if
                        // BitOperation.GetValueFromByte reads that single bit as 1.
                        int bitIndex = (SourceCodeValue - 1) % 8;
                        if (BitOperation.GetValueFromByte(tFilter.MaskDevice[(SourceCodeValue - 1) / 8], bitIndex, 1) == 1)
                        {
                            v = true;
                        }
                    }
                    filterVisible = v;
                }
            }
            // isVisible is updated only on this path, so it holds the result of the last Filter
            // call that got past the early returns.
            isVisible = filterVisible;

            return filterVisible;
        }
        /// <summary>
        /// Получить отображаемое событие
        /// </summary>
        /// <returns></returns>
        public string GetDisplayEvent()
        {
            // The text was built once in the constructor and is not rebuilt if fields change
            // later. It is empty for an Error item.
            return DisplayString;
        }
        /// <summary>
        /// Получить код источника
        /// </summary>
        /// <returns></returns>
        public string GetDisplayCodeSource(int sourceCode, int value)
        {
            // Uses only its arguments, not the item's own fields. Code 252 gives a single space,
            // 255 gives the ПЦН label with the value, and anything else gives the address label
            // with the value.
            switch (sourceCode)
            {
                case 252:
                    return " ";
                case 255:
                    return " ПЦН №" + value + " ";
                default:
                    return " Адрес №" + value + " ";
            }
        }
        /// <summary>
        /// Получить зону
        /// </summary>
        /// <returns></returns>
        public string GetDisplayZone(int zone)
        {
            // Zone 13 is shown as the notification word, which differs from GetNameNumberZone,
            // where the word depends on StaticData.CountZone. Zone 0 gives a single space with no
            // brackets.
            string cZone = zone == 13 ? "оповещения" : zone.ToString();
            if (zone != 0)
                return " [Зона:" + cZone + "] ";
            return " ";
        }
        /// <summary>
        /// Получить отображение времени
        /// </summary>
        /// <returns></returns>
        public string GetDisplayTime()
        {
            // Formats the stored UTC time as day.month.year hour:minute:second with zero padding,
            // without converting it to local time. Day 2 and month 1 become "02.01".
            return Time.Day.ToString("00") + "." + Time.Month.ToString("00") + "." + Time.Year.ToString("0000") + " " + Time.Hour.ToString("00") + ":" +
                   Time.Minute.ToString("00") + ":" + Time.Second.ToString("00");
        }
        /// <summary>
        /// Получить дату и время в виде объекта DateTime
        /// </summary>
        /// <returns></returns>
        public DateTime getDateTime()
        {
            // Returns the UTC event time. For an Error item this is the epoch.
            return Time;
        }

        /// <summary>
        /// Joins the number, time and text into one line that ends with a CRLF, so several items
        /// concatenated give one record per line.
        /// </summary>
        public override string ToString()
        {
            // The number is padded to at least three digits. 7 becomes "№007", while 1234 stays
            // "№1234".
            return "№" + Number.ToString("000") + " | " + GetDisplayTime() + " | " + GetDisplayEvent() + "\r\n";
        }
    }
}
