/*
 * Maps an eight-byte LReal to a double tag using S7.Net's LReal conversions in both directions.
 */
using ZallaLor.PLC.Data;

using S7.Net.Types;

using System;

namespace ZallaLor.PLC.DataTypes {
    public class PlcLRealTag : PlcTag<double> {

        public override string TypeName { get => "LReal"; }
        public override int Size { get => 8; }

        public PlcLRealTag(string name, PlcDataStore store, int offset, int address) : base(name, store, offset, address) { }

        public override void UpdateFromBytes(Span<byte> bytes) {
            // The span is copied into an array for S7.Net; a containing struct slices the span
            // using the tag's Size of 8.
            UpdateValue(S7.Net.Types.LReal.FromByteArray(bytes.ToArray()));
        }

        public override byte[] ToByteArray() {
            return S7.Net.Types.LReal.ToByteArray(_value);
        }

        public override byte[] ToByteArray(double value) {
            return S7.Net.Types.LReal.ToByteArray(value);
        }
    }
}
