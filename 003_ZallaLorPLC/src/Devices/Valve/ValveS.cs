/*
 * Lays out a valve's 16-byte status block: feedback and error bits in bytes 0 and 1, then HMI
 * values, which are a real Y at byte 6, two status bytes at 10 and 11 and a real measured position
 * at 12.
 */
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Devices.Valve;

public class ValveS : PlcStruct
{
    public PlcBitTag FeedbackLSO { get; init; }
    public PlcBitTag FeedbackLSC { get; init; }
    public PlcBitTag Error { get; init; }
    public PlcBitTag ErrorLSO { get; init; }
    public PlcBitTag ErrorLSC { get; init; }
    public PlcBitTag OutOpen { get; init; }
    public PlcBitTag ErrorPosition { get; init; }
    public PlcBitTag FBLocalStop { get; init; }
    public PlcRealTag Y { get; init; }
    public PlcByteTag Status1 { get; init; }
    public PlcByteTag Status2 { get; init; }
    public PlcRealTag FeedbackPosition { get; init; }

    public override int Size => 16;

    public ValveS(string name, PlcDataStore valvesDataBlock, int byteOffset, int address) : base(name, valvesDataBlock, byteOffset, address)
    {
        // Bits 1 to 7 of byte 0 are used and bit 0 is not registered; ErrorLSO, ErrorLSC and
        // ErrorPosition feed the fault alarms of Valve.
        FeedbackLSO = Tags.RegisterTag<PlcBitTag>(nameof(FeedbackLSO), 0, 1);
        FeedbackLSC = Tags.RegisterTag<PlcBitTag>(nameof(FeedbackLSC), 0, 2);
        Error = Tags.RegisterTag<PlcBitTag>(nameof(Error), 0, 3);
        ErrorLSO = Tags.RegisterTag<PlcBitTag>(nameof(ErrorLSO), 0, 4);
        ErrorLSC = Tags.RegisterTag<PlcBitTag>(nameof(ErrorLSC), 0, 5);
        OutOpen = Tags.RegisterTag<PlcBitTag>(nameof(OutOpen), 0, 6);
        ErrorPosition = Tags.RegisterTag<PlcBitTag>(nameof(ErrorPosition), 0, 7);

        FBLocalStop = Tags.RegisterTag<PlcBitTag>(nameof(FBLocalStop), 1, 1);

        Y = Tags.RegisterTag<PlcRealTag>("HMI.Y", 6);
        Status1 = Tags.RegisterTag<PlcByteTag>("HMI.Status1", 10);
        Status2 = Tags.RegisterTag<PlcByteTag>("HMI.Status2", 11);
        // FeedbackPosition fills bytes 12 to 15, ending exactly at Size 16; bytes 2 to 5 are not
        // mapped.
        FeedbackPosition = Tags.RegisterTag<PlcRealTag>("HMI.FeedbackPosition", 12);
    }
}
