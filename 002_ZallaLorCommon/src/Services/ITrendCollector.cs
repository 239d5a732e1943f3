/*
 * Contract for a named collector that records signals into trends over a shared timeline.
 */
using ZallaLor.Common.Data;
using ZallaLor.Common.DataTypes;

namespace ZallaLor.Common.Services;

public interface ITrendCollector : INamed
{
    Trend RegisterTrend(string name, ISignal sourceSignal);
    Trend GetTrend(string name);
    double[] Timeline { get; } 

    /// <summary>
    /// Count of values collected so far, used alongside Timeline.
    /// </summary>
    public int ValuesCount { get; }

    void Start();

    void Stop();
}
