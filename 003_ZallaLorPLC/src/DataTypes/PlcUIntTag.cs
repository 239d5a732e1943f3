/*
 * Maps an unsigned 16-bit value to a ushort tag, encoded by hand with the high byte first.
 */
using ZallaLor.PLC.Data;

using System;

namespace ZallaLor.PLC.DataTypes {
    public class PlcUIntTag : PlcTag<ushort> {
        public PlcUIntTag(string name, PlcDataStore store, int offset, int address) : base(name, store, offset, address) { }
        public override int Size { get => 2; }

        public override byte[] ToByteArray(ushort value) {
            byte[] bytes = new byte[2];
            // Value 4660 (0x1234) gives the bytes 0x12 then 0x34.
            bytes[0] = (byte)((value >> 8) & 0xff);
            bytes[1] = (byte)(value & 0xff);
            return bytes;
        }

        public override byte[] ToByteArray() {
            return ToByteArray(_value);
        }

        public override void UpdateFromBytes(Span<byte> bytes) {
            // The inverse of the encoding: 0x12, 0x34 reads back as 4660.
            ushort value = (ushort)(bytes[1] | bytes[0] << 8);
            UpdateValue(value);
        }
    }
}
