/*
 * Controller struct of 6 bytes: the On bit at byte 0 bit 0 and a 4-byte real Value at bytes 2–5,
 * which ends exactly at Size.
 */
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Devices.Controller;
public class ControllerStaticMan : PlcStruct
{
    public override int Size => 6;

    public PlcBitTag On { get; private set; }
    public PlcRealTag Value { get; private set; }

    public ControllerStaticMan(string name, PlcDataStore dataBlock, int byteOffset, int address) : base(name, dataBlock, byteOffset, address)
    {
        On = Tags.RegisterTag<PlcBitTag>("On", 0, 0);
        Value = Tags.RegisterTag<PlcRealTag>("Value", 2);
    }
}
