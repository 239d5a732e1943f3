/*
 * Lays out four 32-bit integer counters for a valve, resetable and total counts of opens and
 * closes, in consecutive 4-byte slots at offsets 0, 4, 8 and 12, for 16 bytes in all.
 */
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Devices.Valve;

public class ValveRemCounter : PlcStruct
{
    public PlcDIntTag OpensResetable { get; init; }
    public PlcDIntTag Opens { get; init; }
    public PlcDIntTag ClosesResetable { get; init; }
    public PlcDIntTag Closes { get; init; }

    public override int Size => 16;

    public ValveRemCounter(string name, PlcDataStore remanentDataBlock, int byteOffset, int address) : base(name, remanentDataBlock, byteOffset, address)
    {
        OpensResetable = Tags.RegisterTag<PlcDIntTag>(nameof(OpensResetable), 0);
        Opens = Tags.RegisterTag<PlcDIntTag>(nameof(Opens), 4);
        ClosesResetable = Tags.RegisterTag<PlcDIntTag>(nameof(ClosesResetable), 8);
        Closes = Tags.RegisterTag<PlcDIntTag>(nameof(Closes), 12);
    }
}
