/*
 * Maps a 16-bit Word to a PlcWord tag, reading it big-endian and creating a fresh PlcWord on each
 * read.
 */
using ZallaLor.PLC.Data;

using S7.Net.Types;

using System;

namespace ZallaLor.PLC.DataTypes {
    public class PlcWordTag : PlcTag<PlcWord> {

        public override string TypeName { get => "Word"; }
        public override int Size { get => 2; }

        public PlcWordTag(string name, PlcDataStore store, int offset, int address) : base(name, store, offset, address) {
            // Starts non-null so that encoding works before the first read.
            _value = new PlcWord();
        }

        public override void UpdateFromBytes(Span<byte> bytes) {
            // Word.FromBytes takes the low byte first, so bytes 01 02 give 0x0102, which is 258.
            ushort value = Word.FromBytes(bytes[1], bytes[0]);
            PlcWord d = new();
            d.Value = value;
            UpdateValue(d);
        }

        public override byte[] ToByteArray() {
            return Word.ToByteArray(_value.Value);
        }

        public override byte[] ToByteArray(PlcWord value) {
            return Word.ToByteArray(value.Value);
        }
    }
}
