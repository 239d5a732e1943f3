/*
 * Bit and byte helpers for PLC data: GetBit and SetBit read or change one bit of a byte, and
 * ToByteArray writes a ushort high byte first.
 */
using System;

namespace ZallaLor.PLC.Serialization
{
    public static class ByteExtensisons
    {
        public static bool GetBit(this byte data, int bitIndex)
        {
            // An index outside 0 to 7 throws; example: data 0x04 with index 2 gives mask 4 and
            // returns true.
            if (bitIndex < 0 || bitIndex > 7) throw new ArgumentOutOfRangeException(nameof(bitIndex));

            int i = (int)(1 << bitIndex);
            int result = data & i;
            return result != 0;
        }
        public static void SetBit(this ref byte data, int bitIndex, bool value)
        {
            if (bitIndex < 0 || bitIndex > 7) throw new ArgumentOutOfRangeException(nameof(bitIndex));

            if (value) data |= (byte)(1 << bitIndex);
            else data &= (byte)~(1 << bitIndex);
        }
        public static byte[] ToByteArray(this ushort data)
        {
            byte[] array = new byte[2];
            // Example: 0x1234 becomes [0x12, 0x34].
            array[0] = (byte)((data >> 8) & 0xFF);
            array[1] = (byte)((data) & 0xFF);
            return array;
        }
    }
}
