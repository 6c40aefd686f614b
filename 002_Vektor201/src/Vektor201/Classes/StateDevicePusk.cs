/*
 * Keeps a number and two pairs of readings, one pair per line, filled from received bytes and
 * cleared back to zero.
 */
namespace Vektor201
{
    public class StateDevicePusk
    {
        public int Number { get; set; }
        public int A1 { get; set; } = 0;
        public double V1 { get; set; } = 0;
        public int A2 { get; set; } = 0;
        public double V2 { get; set; } = 0;

        /// <summary>
        /// The device argument is not used; all readings start at zero.
        /// </summary>
        public StateDevicePusk(Device device)
        {
        }
        /// <summary>
        /// A line other than 1 or 2 still sets Number from the first byte but changes no readings.
        /// </summary>
        public void SetMSR(byte[] data, int line)
        {
            Number = data[0];
            if (line == 1)
            {
                A1 = data[1];
                // The third byte holds tenths, so a byte of 57 gives 5.7.
                V1 = (double)data[2] / 10.0f;
            }

            if (line == 2)
            {
                A2 = data[1];
                V2 = (double)data[2] / 10.0f;
            }
        }

        public void SetDefault()
        {
            A1 = 0;
            V1 = 0;
            A2 = 0;
            V2 = 0;
        }
    }
}
