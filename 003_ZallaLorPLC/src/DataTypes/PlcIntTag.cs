/*
 * Maps a signed 16-bit Int to a short tag through S7.Net's Int conversions, using two big-endian
 * bytes.
 */
using ZallaLor.PLC.Data;

using S7.Net.Types;

using System;

namespace ZallaLor.PLC.DataTypes {
    public class PlcIntTag : PlcTag<short> {

        public override string TypeName { get => "Int"; }
        public override int Size { get => 2; }

        public PlcIntTag(string name, PlcDataStore store, int offset, int address) : base(name, store, offset, address) { }

        public override void UpdateFromBytes(Span<byte> bytes) {
            // Bytes FF FE decode to -2. The span is copied into an array because the S7.Net call
            // takes arrays.
            UpdateValue(S7.Net.Types.Int.FromByteArray(bytes.ToArray()));
        }

        public override byte[] ToByteArray() {
            return S7.Net.Types.Int.ToByteArray(_value);
        }

        public override byte[] ToByteArray(short value) {
            return S7.Net.Types.Int.ToByteArray(value);
        }

    }
}
