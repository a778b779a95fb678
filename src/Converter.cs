using System;

namespace Norremex
{
    /// <summary>
    /// Array conversions in the machine's own byte order, as BitConverter reads them. Bytes past
    /// the last whole element are dropped: 5 bytes give 2 shorts or 1 int.
    /// </summary>
    public static class Converter
    {
        public static short[] ByteArrayToShortArray(byte[] data)
        {
            short[] values = new short[data.Length / sizeof(short)];
            Buffer.BlockCopy(data, 0, values, 0, values.Length * sizeof(short));
            return values;
        }

        public static int[] ByteArrayToIntArray(byte[] data)
        {
            int[] values = new int[data.Length / sizeof(int)];
            Buffer.BlockCopy(data, 0, values, 0, values.Length * sizeof(int));
            return values;
        }

        public static byte[] ShortArrayToByteArray(short[] values)
        {
            byte[] data = new byte[values.Length * sizeof(short)];
            Buffer.BlockCopy(values, 0, data, 0, data.Length);
            return data;
        }

        public static byte[] FloatArrayToByteArray(float[] values)
        {
            byte[] data = new byte[values.Length * sizeof(float)];
            Buffer.BlockCopy(values, 0, data, 0, data.Length);
            return data;
        }
    }
}
