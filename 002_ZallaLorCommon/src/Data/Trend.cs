/*
 * Named buffer of sampled values tied to the signal they come from.
 */
using ZallaLor.Common.DataTypes;

namespace ZallaLor.Common.Data;

public class Trend : INamed
{
    public string Name { get; init; }
    public ISignal SourceSignal { get; init; }

    public double[] Values { get; init; }

    public Trend(string name, int capacity, ISignal sourceSignal)
    {
        Name = name;
        SourceSignal = sourceSignal;
        // The array length is fixed at capacity. Zero gives an empty buffer and a negative value
        // throws OverflowException.
        Values = new double[capacity];
    }
}
