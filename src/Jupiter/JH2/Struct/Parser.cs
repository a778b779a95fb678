/*
 * Reinterprets a byte array as 32-bit floats and back by copying through a temporary unmanaged
 * buffer, so the bytes are read and written in the machine's native byte order.
 */
using System;
using System.Runtime.InteropServices;

namespace Norremex.Jupiter.JH2.Struct
{
    public class Parser
    {
        public static float[] parseByteArrayToFloatArray(byte[] bData)
        {
            // Each float takes 4 bytes. Any trailing bytes beyond a multiple of 4 are ignored: 10
            // bytes give 2 floats, and the last 2 bytes are dropped.
            float[] fData = new float[bData.Length / 4];
            IntPtr ptr = Marshal.AllocHGlobal(bData.Length);

            Marshal.Copy(bData, 0, ptr, bData.Length);
            Marshal.Copy(ptr, fData, 0, fData.Length);
            Marshal.FreeHGlobal(ptr);

            return fData;
        }

        public static byte[] parseFloatArrayToByteArray(float[] fData)
        {
            // The reverse direction: the output is always exactly 4 bytes per float.
            byte[] bData = new byte[fData.Length * 4];
            IntPtr ptr = Marshal.AllocHGlobal(bData.Length);

            Marshal.Copy(fData, 0, ptr, fData.Length);
            Marshal.Copy(ptr, bData, 0, bData.Length);
            Marshal.FreeHGlobal(ptr);

            return bData;
        }
    }
}
