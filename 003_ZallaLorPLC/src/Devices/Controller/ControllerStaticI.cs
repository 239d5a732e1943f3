/*
 * Controller struct of 46 bytes with two 4-byte DInt values, Plus at byte 0 and Minus at byte 4,
 * so the tags use only the first 8 bytes.
 */
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Devices.Controller;
public class ControllerStaticI : PlcStruct
{
    public override int Size => 46;

    public PlcDIntTag Minus { get; private set; }
    public PlcDIntTag Plus { get; private set; }

    public ControllerStaticI(string name, PlcDataStore dataBlock, int byteOffset, int address) : base(name, dataBlock, byteOffset, address)
    {
        Plus = Tags.RegisterTag<PlcDIntTag>("Plus", 0);
        Minus = Tags.RegisterTag<PlcDIntTag>("Minus", 4);
    }
}
