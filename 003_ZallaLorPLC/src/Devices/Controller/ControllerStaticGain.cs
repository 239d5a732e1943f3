/*
 * Controller struct of 40 bytes with two 8-byte LReal values, Plus at byte 0 and Minus at byte 8,
 * so the tags use only the first 16 bytes.
 */
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Devices.Controller;
public class ControllerStaticGain : PlcStruct
{
    public override int Size => 40;
    public PlcLRealTag Minus { get; private set; }
    public PlcLRealTag Plus { get; private set; }

    public ControllerStaticGain(string name, PlcDataStore dataBlock, int byteOffset, int address) : base(name, dataBlock, byteOffset, address)
    {
        Plus = Tags.RegisterTag<PlcLRealTag>("Plus", 0);
        Minus = Tags.RegisterTag<PlcLRealTag>("Minus", 8);
    }
}
