/*
 * An alternative tag shape addressed by S7 source area, DB number and start byte, with a typed
 * Value and abstract byte conversion.
 */
using S7.Net;

namespace ZallaLor.PLC.Data;
public abstract class PlcTag2
{
    public DataType Source { get; set; }
    public int DBNumber { get; set; }
    public int StartByte { get; set; }
    public abstract int Length { get; }
    public abstract void UpdateFromByteSpan(Span<byte> bytes);
    public abstract byte[] ToByteArray();
}

public abstract class PlcTag2<T> : PlcTag2
{
    public T Value { get; set; }
}
