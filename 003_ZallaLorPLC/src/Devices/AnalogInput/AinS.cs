/*
 * Status part of an analog input, 20 bytes long. It holds a fault flag and four limit flags in
 * byte 0, the process value as a real at bytes 14–17, and a status word at bytes 18–19, which ends
 * exactly at Size.
 */
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Devices.AnalogInput;

public class AinS : PlcStruct
{
    public PlcRealTag PV { get; init; }
    public PlcWordTag Status { get; init; }
    public PlcBitTag Fault { get; init; }
    public PlcBitTag AlarmHigh { get; init; }
    public PlcBitTag WarningHigh { get; init; }
    public PlcBitTag WarningLow { get; init; }
    public PlcBitTag AlarmLow { get; init; }
    public override int Size => 20;

    public AinS(string name, PlcDataStore ainsDataBlock, int byteOffset, int address) : base(name, ainsDataBlock, byteOffset, address)
    {
        // Bits 0, 1 and 3 of byte 0 are not mapped here.
        Fault = Tags.RegisterTag<PlcBitTag>("Fault", 0, 2);
        AlarmHigh = Tags.RegisterTag<PlcBitTag>("AlarmHigh", 0, 4);
        WarningHigh = Tags.RegisterTag<PlcBitTag>("WarningHigh", 0, 5);
        WarningLow = Tags.RegisterTag<PlcBitTag>("WarningLow", 0, 6);
        AlarmLow = Tags.RegisterTag<PlcBitTag>("AlarmLow", 0, 7);
        PV = Tags.RegisterTag<PlcRealTag>("PV", 14);
        Status = Tags.RegisterTag<PlcWordTag>("Status", 18);
    }
}
