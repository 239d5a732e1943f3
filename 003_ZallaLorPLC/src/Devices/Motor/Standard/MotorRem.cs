/*
 * Remanent motor structure of 24 bytes. A 20-byte counter block sits at byte 0, followed by
 * ModeAuto at byte 20 bit 0 and InterlockRun at byte 20 bit 1. Both bits are placed using
 * Counter.Size, so they move if the counter block's size changes.
 */
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Devices.Motor.Standard
{
    public class MotorRem : PlcStruct
    {
        public MotorRemCounter Counter { get; init; }
        public PlcBitTag ModeAuto { get; init; }
        public PlcBitTag InterlockRun { get; init; }

        public override int Size => 24;

        public MotorRem(string name, PlcDataStore remanentDataBlock, int byteOffset, int address) : base(name, remanentDataBlock, byteOffset, address)
        {
            Counter = Tags.RegisterTag<MotorRemCounter>(nameof(Counter), 0);
            ModeAuto = Tags.RegisterTag<PlcBitTag>(nameof(ModeAuto), Counter.Size, 0);
            InterlockRun = Tags.RegisterTag<PlcBitTag>(nameof(InterlockRun), Counter.Size, 1);
        }
    }
}
