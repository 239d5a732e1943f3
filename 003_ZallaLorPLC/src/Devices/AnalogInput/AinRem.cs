/*
 * Retained settings part of an analog input: enable bits for the four limits and for simulation,
 * plus the matching limit values and the simulated value as reals.
 */
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Devices.AnalogInput;

public class AinRem : PlcStruct
{
    public PlcBitTag AlarmHighEnable { get; init; }
    public PlcBitTag WarningHighEnable { get; init; }
    public PlcBitTag WarningLowEnable { get; init; }
    public PlcBitTag AlarmLowEnable { get; init; }
    public PlcBitTag SimActive { get; init; }
    public PlcRealTag AlarmHighLimit { get; init; }
    public PlcRealTag WarningHighLimit { get; init; }
    public PlcRealTag WarningLowLimit { get; init; }
    public PlcRealTag AlarmLowLimit { get; init; }
    public PlcRealTag SimValue { get; init; }
    /// <summary>
    /// Size declares 54 bytes, more than the 22 that the registered tags cover.
    /// </summary>
    public override int Size => 54;

    public AinRem(string name, PlcDataStore remanentDataBlock, int byteOffset, int address) : base(name, remanentDataBlock, byteOffset, address)
    {
        // The five flags share byte 0, bits 0 to 4.
        AlarmHighEnable = Tags.RegisterTag<PlcBitTag>("AlarmHighEnable", 0, 0);
        WarningHighEnable = Tags.RegisterTag<PlcBitTag>("WarningHighEnable", 0, 1);
        WarningLowEnable = Tags.RegisterTag<PlcBitTag>("WarningLowEnable", 0, 2);
        AlarmLowEnable = Tags.RegisterTag<PlcBitTag>("AlarmLowEnable", 0, 3);
        SimActive = Tags.RegisterTag<PlcBitTag>("SimActive", 0, 4);
        // Four-byte reals follow from byte 2 in steps of 4 (2, 6, 10, 14, 18), so the registered
        // data ends at byte 22.
        AlarmHighLimit = Tags.RegisterTag<PlcRealTag>("AlarmHighLimit", 2);
        WarningHighLimit = Tags.RegisterTag<PlcRealTag>("WarningHighLimit", 6);
        WarningLowLimit = Tags.RegisterTag<PlcRealTag>("WarningLowLimit", 10);
        AlarmLowLimit = Tags.RegisterTag<PlcRealTag>("AlarmLowLimit", 14);
        SimValue = Tags.RegisterTag<PlcRealTag>("SimValue", 18);
    }
}
