using ZallaLor.PLC.Data;

using S7.Net.Types;

using System;

namespace ZallaLor.PLC.DataTypes {

    /// <summary>
    /// Fixed-capacity string; two header bytes precede the characters, so length 20 occupies 22
    /// bytes.
    /// </summary>
    public class PlcStringTag : PlcTag<string> {

        private readonly int _length;
        public PlcStringTag(string name, PlcDataStore store, int offset, int address, int length) : base(name, store, offset, address) {
            _length = length;
        }

        public override int Size { get => _length + 2; }

        /// <summary>
        /// The two header bytes (capacity, then current length) and the value encoded to the fixed
        /// capacity given at construction.
        /// </summary>
        public override byte[] ToByteArray(string value) {
            byte[] data = new byte[Size];
            data[0] = (byte)_length;
            data[1] = (byte)Math.Min(value?.Length ?? 0, _length);
            S7.Net.Types.String.ToByteArray(value, _length).CopyTo(data, 2);
            return data;
        }

        public override byte[] ToByteArray() {
            return ToByteArray(_value);
        }

        public override void UpdateFromBytes(Span<byte> bytes) {
            UpdateValue(FromBytesSpan(bytes));
        }

        /// <summary>
        /// Skips the two header bytes and cuts at the first NUL; with no NUL the whole text stays.
        /// </summary>
        public static string FromBytesSpan(Span<byte> bytes) {
            var decodedString = System.Text.Encoding.ASCII.GetString(bytes.Slice(2));
            return decodedString.Split('\0')[0];
        }
    }
}
