// Stand-in for the S7.Net.Types conversions of the S7netplus package, which the registry here
// does not serve: only the calls that the project makes. S7 order is big-endian.
using System.Buffers.Binary;
using System.Text;

namespace S7.Net.Types
{
    public static class Int
    {
        public static byte[] ToByteArray(short value)
        {
            var bytes = new byte[2];
            BinaryPrimitives.WriteInt16BigEndian(bytes, value);
            return bytes;
        }

        public static short FromByteArray(byte[] bytes) => BinaryPrimitives.ReadInt16BigEndian(bytes);
    }

    public static class DInt
    {
        public static byte[] ToByteArray(int value)
        {
            var bytes = new byte[4];
            BinaryPrimitives.WriteInt32BigEndian(bytes, value);
            return bytes;
        }

        public static int FromByteArray(byte[] bytes) => BinaryPrimitives.ReadInt32BigEndian(bytes);
    }

    public static class Word
    {
        /// <summary>
        /// Takes the bytes least significant first.
        /// </summary>
        public static ushort FromBytes(byte lo, byte hi) => (ushort)(hi << 8 | lo);

        public static byte[] ToByteArray(ushort value)
        {
            var bytes = new byte[2];
            BinaryPrimitives.WriteUInt16BigEndian(bytes, value);
            return bytes;
        }
    }

    public static class DWord
    {
        /// <summary>
        /// Takes the bytes least significant first.
        /// </summary>
        public static uint FromBytes(byte v1, byte v2, byte v3, byte v4) => (uint)(v4 << 24 | v3 << 16 | v2 << 8 | v1);

        public static byte[] ToByteArray(uint value)
        {
            var bytes = new byte[4];
            BinaryPrimitives.WriteUInt32BigEndian(bytes, value);
            return bytes;
        }
    }

    public static class Real
    {
        public static byte[] ToByteArray(float value)
        {
            var bytes = new byte[4];
            BinaryPrimitives.WriteSingleBigEndian(bytes, value);
            return bytes;
        }

        public static float FromByteArray(byte[] bytes) => BinaryPrimitives.ReadSingleBigEndian(bytes);
    }

    public static class LReal
    {
        public static byte[] ToByteArray(double value)
        {
            var bytes = new byte[8];
            BinaryPrimitives.WriteDoubleBigEndian(bytes, value);
            return bytes;
        }

        public static double FromByteArray(byte[] bytes) => BinaryPrimitives.ReadDoubleBigEndian(bytes);
    }

    public static class Byte
    {
        public static byte[] ToByteArray(byte value) => new[] { value };
    }

    public static class String
    {
        /// <summary>
        /// Exactly reservedLength bytes of ASCII text, cut or zero-padded; the two STRING header
        /// bytes are the caller's.
        /// </summary>
        public static byte[] ToByteArray(string? value, int reservedLength)
        {
            var bytes = new byte[reservedLength];
            var text = Encoding.ASCII.GetBytes(value ?? string.Empty);
            Array.Copy(text, bytes, Math.Min(text.Length, reservedLength));
            return bytes;
        }
    }

    public static class Conversion
    {
        public static bool SelectBit(byte data, int bitPosition) => (data & (1 << bitPosition)) != 0;
    }
}
