/*
 * Controller struct of 98 bytes; its single 8-byte LReal, Out, sits at bytes 90–97, the last bytes
 * of the struct.
 */
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Devices.Controller;
public class ControllerStaticSt_Gain : PlcStruct
{
    public override int Size => 98;
    public PlcLRealTag Out { get; private set; }

    public ControllerStaticSt_Gain(string name, PlcDataStore dataBlock, int byteOffset, int address) : base(name, dataBlock, byteOffset, address)
    {
        Out = Tags.RegisterTag<PlcLRealTag>("Out", 90);
    }
}
