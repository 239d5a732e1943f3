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
        /// The value is encoded to the fixed capacity given at construction.
        /// </summary>
        public override byte[] ToByteArray(string value) {
            return S7.Net.Types.String.ToByteArray(value, _length);
        }

        public override byte[] ToByteArray() {
            return S7.Net.Types.String.ToByteArray(_value, _length);
        }

        public override void UpdateFromBytes(Span<byte> bytes) {
            UpdateValue(System.Text.Encoding.ASCII.GetString(bytes));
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
