/*
 * Maps a four-byte Real to a float tag and also exposes it as an ISignal reading. Decoding and
 * encoding both use S7.Net's Real conversions.
 */
using ZallaLor.Common.Data;
using ZallaLor.PLC.Data;

using S7.Net.Types;

using System;

namespace ZallaLor.PLC.DataTypes {
    public class PlcRealTag : PlcTag<float>, ISignal {

        public override string TypeName { get => "Real"; }
        public override int Size { get => 4; }

        public PlcRealTag(string name, PlcDataStore store, int offset, int address) : base(name, store, offset, address) { }

        public override void UpdateFromBytes(Span<byte> bytes) {
            UpdateValue(S7.Net.Types.Real.FromByteArray(bytes.ToArray()));
        }

        public override byte[] ToByteArray() {
            return S7.Net.Types.Real.ToByteArray(_value);
        }

        public override byte[] ToByteArray(float value) {
            return S7.Net.Types.Real.ToByteArray(value);
        }

        /// <summary>
        /// Widens the stored float to double for ISignal; for example, 1.5f gives 1.5.
        /// </summary>
        public double GetCurrentValue() {
            return _value;
        }
    }
}
