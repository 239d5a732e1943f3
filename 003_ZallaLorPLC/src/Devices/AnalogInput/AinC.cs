/*
 * Command part of an analog input, 24 bytes long. It holds a reset bit at byte 0 bit 0 and a
 * command word at bytes 22–23, with offsets counted from the struct's start.
 */
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Devices.AnalogInput;

public class AinC : PlcStruct
{
    public PlcBitTag ResetAW { get; init; }
    public PlcWordTag Commands { get; init; }
    public override int Size => 24;

    public AinC(string name,PlcDataStore ainsDataBlock, int byteOffset, int address) : base(name, ainsDataBlock, byteOffset, address)
    {
        ResetAW = Tags.RegisterTag<PlcBitTag>("resetAW", 0, 0);
        Commands = Tags.RegisterTag<PlcWordTag>("commands", 22);
    }
}
