/*
 * Maps a signed 32-bit DInt to an int tag, using S7.Net's four-byte conversions in both
 * directions.
 */
using ZallaLor.PLC.Data;

using S7.Net.Types;

using System;

namespace ZallaLor.PLC.DataTypes {
    public class PlcDIntTag : PlcTag<int> {

        public override string TypeName { get => "DInt"; }
        public override int Size { get => 4; }

        public PlcDIntTag(string name, PlcDataStore store, int offset, int address) : base(name, store, offset, address) { }

        public override void UpdateFromBytes(Span<byte> bytes) {
            // The span is copied to an array for S7.Net. The bytes read most significant first, so
            // 00 00 01 00 gives 256.
            UpdateValue(S7.Net.Types.DInt.FromByteArray(bytes.ToArray()));
        }

        public override byte[] ToByteArray() {
            return DInt.ToByteArray(_value);
        }

        public override byte[] ToByteArray(int value) {
            return DInt.ToByteArray(value);
        }
    }
}
