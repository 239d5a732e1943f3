/*
 * Exposes the IP, rack and slot of a PLC as read-only values.
 */
namespace ZallaLor.PLC.Configuration {
    public interface IPlcConfiguration {
        string IP { get; }
        short Rack { get; }
        short Slot { get; }
    }
}
