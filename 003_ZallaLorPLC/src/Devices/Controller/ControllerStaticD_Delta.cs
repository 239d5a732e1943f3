/*
 * Controller struct of 32 bytes with two 4-byte DInt values, Plus at byte 0 and Minus at byte 4;
 * the rest of the declared size holds no tags.
 */
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Devices.Controller;
public class ControllerStaticD_Delta : PlcStruct
{
    public override int Size => 32;
    public PlcDIntTag Minus { get; private set; }
    public PlcDIntTag Plus { get; private set; }

    public ControllerStaticD_Delta(string name, PlcDataStore dataBlock, int byteOffset, int address) : base(name, dataBlock, byteOffset, address)
    {
        Plus = Tags.RegisterTag<PlcDIntTag>("Plus", 0);
        Minus = Tags.RegisterTag<PlcDIntTag>("Minus", 4);
    }
}
