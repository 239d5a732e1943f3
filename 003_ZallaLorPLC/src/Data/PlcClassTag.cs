/*
 * Wraps a value that serializes itself as a PLC tag. The tag's byte length is the value's
 * ByteSize, and its encoding is whatever the value produces. On a read, the bytes go to the
 * value's UpdateFromByteSpan; for a write, the tag takes the value's ToByteArray.
 */
using ZallaLor.PLC.Data;
using ZallaLor.PLC.Serialization;

using S7.Net;

using System;

namespace ZallaLor.PLC.Data {
    public class PlcClassTag<T> : PlcTag2<T> where T : IPlcSerializable, new() {

        public T Value { get; set; }
        public override int Length { get => Value.ByteSize; }

        public PlcClassTag(DataType source, int dbNumber, int startByte) {
            Source = source;
            DBNumber = dbNumber;
            StartByte = startByte;
            // The value is created up front, so Length and encoding have an object to ask before
            // the first read.
            Value = new T();
        }

        public override void UpdateFromByteSpan(Span<byte> bytes) {
            // If Value was set to null from outside, a fresh instance is created first so the
            // update has a target.
            if (Value == null) Value = new T();
            Value.UpdateFromByteSpan(bytes);
        }

        public override byte[] ToByteArray() {
            if (Value == null) {
                // A null value encodes as zeros of the current Length.
                return new byte[Length];
            }
            else return Value.ToByteArray();
        }

    }
}
