/*
 * Maps one raw byte to a byte tag, with no conversion in either direction.
 */
using ZallaLor.PLC.Data;

using System;

namespace ZallaLor.PLC.DataTypes {
    public class PlcByteTag : PlcTag<byte> {

        public override string TypeName { get => "Byte"; }
        public override int Size { get => 1; }

        public PlcByteTag(string name, PlcDataStore store, int offset, int address) : base(name, store, offset, address) { }

        public override void UpdateFromBytes(Span<byte> bytes) {
            // Only the first byte of the span is used; anything after it is ignored.
            UpdateValue(bytes[0]);
        }

        /// <summary>
        /// Encodes the stored value; the overload below encodes a value passed in.
        /// </summary>
        public override byte[] ToByteArray() {
            return new byte[] { _value };
        }

        public override byte[] ToByteArray(byte value) {
            return new byte[] { value };
        }
    }
}
