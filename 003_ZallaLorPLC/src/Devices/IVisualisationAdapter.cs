/*
 * Reports whether a visualised device is in automatic mode.
 */
namespace ZallaLor.PLC.Devices {
    public interface IVisualisationAdapter {
        bool IsInAutoMode { get; }
    }
}
