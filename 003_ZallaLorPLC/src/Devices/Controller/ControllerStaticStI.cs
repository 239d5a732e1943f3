/*
 * Controller struct of 24 bytes holding one 8-byte LReal, Out, at its start; bytes 8–23 hold no
 * tags.
 */
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Devices.Controller;
public class ControllerStaticStI : PlcStruct
{
    public override int Size => 24;
    public PlcLRealTag Out { get; private set; }

    public ControllerStaticStI(string name, PlcDataStore dataBlock, int byteOffset, int address) : base(name, dataBlock, byteOffset, address)
    {
        Out = Tags.RegisterTag<PlcLRealTag>("Out", 0);
    }
}
