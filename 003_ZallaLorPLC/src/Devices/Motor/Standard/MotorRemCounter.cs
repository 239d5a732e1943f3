/*
 * Five DInt counters packed at 4-byte steps, from byte 0 to byte 16, which gives the 20-byte Size
 * that MotorRem uses to place its mode bits after this block. The offsets are relative to the
 * counter's own start, so the block can sit at any position the enclosing structure chooses.
 */
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Devices.Motor.Standard
{
    public class MotorRemCounter : PlcStruct
    {
        public PlcDIntTag StartsResetable { get; init; }
        public PlcDIntTag Starts { get; init; }
        public PlcDIntTag RunSec { get; init; }
        public PlcDIntTag ResetableSec { get; init; }
        public PlcDIntTag TotalSec { get; init; }

        public override int Size => 20;

        public MotorRemCounter(string name, PlcDataStore remanentDataBlock, int byteOffset, int address) : base(name, remanentDataBlock, byteOffset, address)
        {
            StartsResetable = Tags.RegisterTag<PlcDIntTag>(nameof(StartsResetable), 0);
            Starts = Tags.RegisterTag<PlcDIntTag>(nameof(Starts), 4);
            RunSec = Tags.RegisterTag<PlcDIntTag>(nameof(RunSec), 8);
            ResetableSec = Tags.RegisterTag<PlcDIntTag>(nameof(ResetableSec), 12);
            TotalSec = Tags.RegisterTag<PlcDIntTag>(nameof(TotalSec), 16);
        }
    }
}
