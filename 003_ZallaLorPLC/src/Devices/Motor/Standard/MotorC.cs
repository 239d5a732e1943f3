/*
 * PLC command structure for a motor, 12 bytes long. Seven command bits sit in byte 0 at bits 1 to
 * 7, a word of commands at byte 6 and the ManY real at byte 8. The word and the real are
 * registered with an "HMI." prefix, while the bits keep plain names.
 */
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Devices.Motor.Standard
{
    public class MotorC : PlcStruct
    {
        public PlcRealTag ManY { get; init; }
        public PlcWordTag Commands { get; init; }

        public PlcBitTag SetAuto { get; init; }
        public PlcBitTag SetManual { get; init; }
        public PlcBitTag SetManualStart { get; init; }
        public PlcBitTag SetManualStop { get; init; }
        public PlcBitTag ResetError { get; init; }
        public PlcBitTag ResetCounter { get; init; }
        public PlcBitTag ResetStartsCounter { get; init; }

        public override int Size => 12;

        public MotorC(string name, PlcDataStore motorsDataBlock, int byteOffset, int address)
            : base(name, motorsDataBlock, byteOffset, address)
        {
            // All offsets are relative to the structure start. Bit 0 of byte 0 is not registered
            // here.
            Commands = Tags.RegisterTag<PlcWordTag>($"HMI.{nameof(Commands)}", 6);

            // SetManual takes bit 1 and SetAuto bit 2, so bit order differs from the order the
            // properties are declared in.
            SetManual = Tags.RegisterTag<PlcBitTag>(nameof(SetManual), 0, 1);
            SetAuto = Tags.RegisterTag<PlcBitTag>(nameof(SetAuto), 0, 2);
            SetManualStart = Tags.RegisterTag<PlcBitTag>(nameof(SetManualStart), 0, 3);
            SetManualStop = Tags.RegisterTag<PlcBitTag>(nameof(SetManualStop), 0, 4);
            ResetError = Tags.RegisterTag<PlcBitTag>(nameof(ResetError), 0, 5);
            ResetCounter = Tags.RegisterTag<PlcBitTag>(nameof(ResetCounter), 0, 6);
            ResetStartsCounter = Tags.RegisterTag<PlcBitTag>(nameof(ResetStartsCounter), 0, 7);
            ManY = Tags.RegisterTag<PlcRealTag>($"HMI.{nameof(ManY)}", 8);
        }
    }
}
