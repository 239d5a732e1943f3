/*
 * Controller struct of 98 bytes whose only tag, the 8-byte LReal Out at byte 90, ends exactly at
 * Size.
 */
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Devices.Controller;
public class ControllerStaticSt_D_Delta : PlcStruct
{
    public override int Size => 98;
    public PlcLRealTag Out { get; private set; }

    public ControllerStaticSt_D_Delta(string name, PlcDataStore dataBlock, int byteOffset, int address) : base(name, dataBlock, byteOffset, address)
    {
        Out = Tags.RegisterTag<PlcLRealTag>("Out", 90);
    }
}
