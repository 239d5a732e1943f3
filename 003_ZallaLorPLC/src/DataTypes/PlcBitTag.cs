/*
 * Maps one bit of a byte to a boolean tag. A read picks bit BitNumber out of the first byte it is
 * given. Encoding yields one byte with only that bit set. Writes go through the store's bit-write
 * call rather than a byte write. Size is one byte, and offsets and addresses print as byte.bit.
 */
using ZallaLor.PLC.Data;
using ZallaLor.PLC.Serialization;

using S7.Net;
using S7.Net.Types;

using System;

namespace ZallaLor.PLC.DataTypes {
    public class PlcBitTag : PlcTag<bool> {

        public int BitNumber { get; init; }
        public override int Size { get => 1; }
        public override string OffsetFormated { get => string.Format("{0}.{1}", Offset, BitNumber); }
        public override string AddressFormated { get => string.Format("{0}.{1}", Address, BitNumber); }
        public override string TypeName { get => "Bit"; }

        public PlcBitTag(string name, PlcDataStore store, int offset, int address, int bitNumber) : base(name, store, offset, address) {
            BitNumber = bitNumber;
        }

        public override void UpdateFromBytes(Span<byte> bytes) {
            // Only the first byte is used, so the caller's span must start at the byte holding the
            // bit, as PlcStruct's slice does.
            byte data = bytes[0];
            UpdateValue(Conversion.SelectBit(data, BitNumber));
        }

        public override byte[] ToByteArray() {
            return ToByteArray(Value);
        }

        /// <summary>
        /// Sets bit BitNumber only, so a struct can combine the bits sharing a byte; bit writes go
        /// through WriteBitTagValue instead.
        /// </summary>
        public override byte[] ToByteArray(bool value) {
            // BitNumber 3 with true gives 0x08; false gives 0x00, so ORing it into a struct leaves
            // neighbouring bits untouched.
            if (value)
                return new byte[] { (byte)(1 << BitNumber) };
            else
                return new byte[1];
        }

        public override void WriteValueToPlc(bool value) {
            Store.PLC.WriteBitTagValue(this, value);
        }

        /// <summary>
        /// A static helper that reads bit bitIndex of a byte without needing a tag instance.
        /// </summary>
        public static bool FromByte(byte data, int bitIndex) {
            return ByteExtensisons.GetBit(data, bitIndex);
        }
    }
}
