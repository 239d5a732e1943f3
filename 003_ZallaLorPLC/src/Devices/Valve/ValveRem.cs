/*
 * Lays out a valve's 22-byte retained block: the 16-byte open/close counters from byte 0, then the
 * auto-mode bit and two interlock bits in the byte that follows them.
 */
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Devices.Valve;

public class ValveRem : PlcStruct
{

    public ValveRemCounter Counter { get; private set; }
    public PlcBitTag ModeAuto { get; private set; }
    public PlcBitTag InterlockOpen { get; private set; }
    public PlcBitTag InterlockClose { get; private set; }

    public override int Size => 22;

    public ValveRem(string name, PlcDataStore remanentDataBlock, int byteOffset, int address) : base(name, remanentDataBlock, byteOffset, address)
    {
        Counter = Tags.RegisterTag<ValveRemCounter>(nameof(Counter), 0);
        // Using Counter.Size as the byte offset puts these bits at byte 16.
        ModeAuto = Tags.RegisterTag<PlcBitTag>(nameof(ModeAuto), Counter.Size, 0);
        InterlockOpen = Tags.RegisterTag<PlcBitTag>(nameof(InterlockOpen), Counter.Size, 1);
        InterlockClose = Tags.RegisterTag<PlcBitTag>(nameof(InterlockClose), Counter.Size, 2);
    }
}
