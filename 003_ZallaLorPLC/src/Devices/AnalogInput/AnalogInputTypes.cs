/*
 * Lists the analog input kinds TT, FT, PT, ST and VT as named values.
 */
namespace ZallaLor.PLC.Devices.AnalogInput {
    public enum AnalogInputTypes {
        TT,
        FT,
        PT,
        ST,
        VT
    }
}
