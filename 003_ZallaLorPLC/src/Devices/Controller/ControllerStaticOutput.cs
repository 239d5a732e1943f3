/*
 * Controller struct of 24 bytes with two 4-byte reals, Min at byte 0 and Max at byte 4; the
 * remaining 16 bytes hold no tags.
 */
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Devices.Controller;
public class ControllerStaticOutput : PlcStruct
{
    public override int Size => 24;
    public PlcRealTag Min { get; private set; }
    public PlcRealTag Max { get; private set; }

    public ControllerStaticOutput(string name, PlcDataStore dataBlock, int byteOffset, int address) : base(name, dataBlock, byteOffset, address)
    {
        Min = Tags.RegisterTag<PlcRealTag>("Min", 0);
        Max = Tags.RegisterTag<PlcRealTag>("Max", 4);
    }
}
