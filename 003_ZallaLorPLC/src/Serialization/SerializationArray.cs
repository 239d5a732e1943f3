/*
 * Fills a fixed-size byte buffer front to back: each Append copies at the current offset and
 * advances it. GetArray returns the buffer itself, not a copy, and any unwritten bytes stay zero.
 */
using System;
using System.Diagnostics;

namespace ZallaLor.PLC.Serialization;

public class SerializationArray
{
    int _offset;
    readonly byte[] _array;

    public SerializationArray(int size)
    {
        _offset = 0;
        _array = new byte[size];
    }

    public void Append(byte[] bytes)
    {
        // A null array is ignored and does not move the offset.
        if (bytes == null) return;

        // The size check runs before copying, so an overflowing append throws without writing any
        // byte; for example, size 4 with offset 3 rejects a 2-byte array.
        if (bytes.Length + _offset > _array.Length)
            throw new InvalidOperationException("Array size overflow.");

        Array.Copy(bytes, 0, _array, _offset, bytes.Length);

        Debug.Write("zapisuji " + bytes.Length + " bajty, offset se meni " + (_offset + 2) + " -> ");
        _offset += bytes.Length;
        Debug.Write(_offset + 2);
        Debug.Write(Environment.NewLine);

    }
    public void Append(byte data)
    {
        if (_offset + 1 > _array.Length)
            throw new InvalidOperationException("Array size overflow.");

        Debug.Write("zapisuji " + 1 + " bajt, offset se meni " + (_offset + 2) + " -> ");
        _array[_offset] = data;
        _offset++;
        Debug.Write(_offset + 2);
        Debug.Write(Environment.NewLine);
    }
    public byte[] GetArray()
    {
        return _array;
    }
}
