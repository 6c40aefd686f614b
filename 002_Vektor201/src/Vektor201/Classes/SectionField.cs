/*
 * Carries an element kind, index, shift and text for one field.
 */
using System;
using LibrarySYRETIA.Classes;

namespace Vektor201
{
    public class SectionField
    {
        public enum enTypeEllement
        {
            None,
            RR,
            Zone,
            Identificator,
            Script,
            Rele
        }

        #region Public
        public enTypeEllement TypeEllement { get; set; }
        public int Index { get; set; }
        public int Shift { get; set; }
        public string Text { get; set; }
        #endregion

        #region Medhod
        /// <summary>
        /// Converts the given ASCII byte array through the shared library helper; it neither reads
        /// nor sets the Text property.
        /// </summary>
        public string GetText(byte[] arr)
        {
            return ArrayOperation.AsciiArrayToString(arr);
        }
        #endregion
    }
}
