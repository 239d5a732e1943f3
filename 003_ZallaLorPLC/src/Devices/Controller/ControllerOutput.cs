/*
 * Controller output struct of 4 bytes holding a single real, Out, at its start, so the tag fills
 * the whole struct.
 */
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Devices.Controller;
public class ControllerOutput : PlcStruct
{
    public override int Size => 4;
    public PlcRealTag Out { get; private set; }

    public ControllerOutput(string name, PlcDataStore dataBlock, int byteOffset, int address) : base(name, dataBlock, byteOffset, address)
    {
        Out = Tags.RegisterTag<PlcRealTag>("Out", 0);
    }
}
