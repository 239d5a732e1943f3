/*
 * Holds an unsigned 16-bit value for the PlcTag2 path and converts it to and from two big-endian
 * bytes, high byte first.
 */
using ZallaLor.PLC.Data;

using S7.Net;
using S7.Net.Types;

using System;

namespace ZallaLor.PLC.Data {
    public class PlcUIntTag2 : PlcTag2<ushort> {

        public override int Length { get => 2; }

        public PlcUIntTag2(DataType source, int dbNumber, int startByte) {
            Source = source;
            DBNumber = dbNumber;
            StartByte = startByte;
        }

        public override void UpdateFromByteSpan(Span<byte> bytes) {
            // Big-endian decode: bytes 0x12, 0x34 give 0x1234, which is 4660.
            ushort value = (ushort)(bytes[1] | bytes[0] << 8);
            Value = value;
        }
        /// <summary>
        /// Mirrors the decode, so a round trip returns the same two bytes.
        /// </summary>
        public override byte[] ToByteArray() {
            byte[] bytes = new byte[2];
            bytes[0] = (byte)((Value >> 8) & 0xff);
            bytes[1] = (byte)(Value & 0xff);
            return bytes;
        }
    }
}
