using System;

namespace LibrarySYRETIA.Classes
{
    public class Debugging
    {
        /// <summary>
        /// Возвращает время в милисекундах  прошедших с начала
        /// </summary>
        public static long TimeInterval(DateTime start)
        {
            // Uses local time, so a clock change during the interval skews the result.
            return (long)(DateTime.Now - start).TotalMilliseconds;
        }
    }
}
