using System;

namespace ZallaLor.PLC.Data;
public interface IPlcSerializable: IComparable
{
    int ByteSize { get; }
    void UpdateFromByteSpan(Span<byte> bytes);
    byte[] ToByteArray();

    /// <summary>
    /// Orders by hash code, so 0 means equal hash, and the order is larger hash first.
    /// </summary>
    int IComparable.CompareTo(object? obj)
    {
        // Null is rejected rather than sorted.
        if (obj == null) throw new ArgumentNullException(nameof(obj));

        // We´re comparing the hash codes, only to check if they are physicaly same
        if (this.GetHashCode() < obj.GetHashCode()) return 1;
        else if (this.GetHashCode() > obj.GetHashCode()) return -1;
        else return 0;
    }
}
