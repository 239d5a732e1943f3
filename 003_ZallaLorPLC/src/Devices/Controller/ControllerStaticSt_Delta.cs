/*
 * Controller struct of 32 bytes with two 8-byte LReals, Out at byte 0 and Velocity at byte 8, so
 * the tags cover only the first 16 bytes.
 */
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Devices.Controller;
public class ControllerStaticSt_Delta : PlcStruct
{
    public override int Size => 32;
    public PlcLRealTag Out { get; private set; }
    public PlcLRealTag Velocity { get; private set; }

    public ControllerStaticSt_Delta(string name, PlcDataStore dataBlock, int byteOffset, int address) : base(name, dataBlock, byteOffset, address)
    {
        Out = Tags.RegisterTag<PlcLRealTag>("Out", 0);
        Velocity = Tags.RegisterTag<PlcLRealTag>("Velocity", 8);
    }
}
