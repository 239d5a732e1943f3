/*
 * Base for composite tags whose members sit in a PlcTagCollection at offsets relative to the
 * struct's start. Encoding assembles the member bytes into one buffer of the struct's Size.
 * Decoding hands each member its own slice of the incoming span.
 */
using ZallaLor.PLC.Data;
using System;

namespace ZallaLor.PLC.DataTypes {
    public abstract class PlcStruct : PlcTag {

        public PlcTagCollection Tags { get; init; }
        protected PlcStruct(string name, PlcDataStore store, int offset, int address) : base(name, store, offset, address) {
            // The struct's offset becomes the collection's Offset, which RegisterTag adds to each
            // member offset to form that member's address.
            Tags = new PlcTagCollection(name, store, offset);
        }

        public event EventHandler DeviceStateChanged;

        public override byte[] ToByteArray() {

            // Gaps between members stay zero; members are ORed in, so bit members sharing a byte
            // keep each other's bits.
            byte[] data = new byte[Size];
            foreach (var tag in Tags) {
                byte[] bytes = tag.ToByteArray();
                for (int i = 0; i < tag.Size; i++) {
                    // The loop length comes from tag.Size, not from the returned array, so each
                    // member must return at least Size bytes.
                    data[tag.Offset + i] |= bytes[i];
                }
            }
            return data;
        }

        public override void UpdateFromBytes(Span<byte> bytes) {
            foreach (var tag in Tags) {
                // Each slice is cut at the member's local offset and size, so the incoming span
                // must start at the struct's first byte.
                tag.UpdateFromBytes(bytes.Slice(tag.Offset, tag.Size));
            }
        }
    }
}
