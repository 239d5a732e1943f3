/*
 * Maps an unsigned 32-bit DWord to a PlcDWord tag. Each read builds a new PlcDWord, and encoding
 * goes through S7.Net's DWord conversion.
 */
using ZallaLor.PLC.Data;

using S7.Net.Types;

using System;

namespace ZallaLor.PLC.DataTypes {
    public class PlcDWordTag : PlcTag<PlcDWord> {

        public override string TypeName { get => "DWord"; }
        public override int Size { get => 4; }

        public PlcDWordTag(string name, PlcDataStore store, int offset, int address) : base(name, store, offset, address) {
            // Starts with an empty PlcDWord so that encoding before the first read has a value to
            // take.
            _value = new PlcDWord();
        }

        public override void UpdateFromBytes(Span<byte> bytes) {
            // DWord.FromBytes takes the low byte first, so passing bytes 3 down to 0 reads the
            // span big-endian. For example, 00 00 01 02 gives 258.
            uint value = DWord.FromBytes(bytes[3], bytes[2], bytes[1], bytes[0]);
            // A new PlcDWord is made on each read instead of mutating the stored one.
            PlcDWord d = new();
            d.Value = value;
            UpdateValue(d);
        }

        public override byte[] ToByteArray() {
            return DWord.ToByteArray(_value.Value);
        }

        public override byte[] ToByteArray(PlcDWord value) {
            return DWord.ToByteArray(value.Value);
        }
    }
}
