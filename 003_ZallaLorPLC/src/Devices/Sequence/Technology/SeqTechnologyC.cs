/*
 * Command structure for a technology sequence, packed into 2 bytes. Thirteen bit tags fill byte 0
 * bits 0 to 7 (CommAuto through Restart) and byte 1 bits 0 to 4 (End through SetSemiAutoMode).
 * Each tag is registered under its property name, relative to the structure's byte offset.
 */
using ZallaLor.PLC.DataTypes;
using ZallaLor.PLC.Data;

namespace ZallaLor.PLC.Devices.Sequence.Technology
{
    public class SeqTechnologyC : PlcStruct
    {
        public PlcBitTag CommAuto { get; init; }
        public PlcBitTag Start { get; init; }
        public PlcBitTag Stop { get; init; }
        public PlcBitTag ResetErrors { get; init; }
        public PlcBitTag Auto { get; init; }
        public PlcBitTag Manual { get; init; }
        public PlcBitTag NextStep { get; init; }
        public PlcBitTag Restart { get; init; }
        public PlcBitTag End { get; init; }
        public PlcBitTag OperatorFroze { get; init; }
        public PlcBitTag Maintenance { get; init; }
        public PlcBitTag SetAutoMode { get; init; }
        public PlcBitTag SetSemiAutoMode { get; init; }


        /// <summary>
        /// Size covers only bytes 0 and 1. Byte 1 bits 5 to 7 are the only unused bit positions
        /// inside it.
        /// </summary>
        public override int Size => 2;

        public SeqTechnologyC(string name, PlcDataStore dataBlock, int byteOffset, int address)
            : base(name, dataBlock, byteOffset, address)
        {
            CommAuto = Tags.RegisterTag<PlcBitTag>(nameof(CommAuto), 0, 0);
            Start = Tags.RegisterTag<PlcBitTag>(nameof(Start), 0, 1);
            Stop = Tags.RegisterTag<PlcBitTag>(nameof(Stop), 0, 2);
            ResetErrors = Tags.RegisterTag<PlcBitTag>(nameof(ResetErrors), 0, 3);
            Auto = Tags.RegisterTag<PlcBitTag>(nameof(Auto), 0, 4);
            Manual = Tags.RegisterTag<PlcBitTag>(nameof(Manual), 0, 5);
            NextStep = Tags.RegisterTag<PlcBitTag>(nameof(NextStep), 0, 6);
            Restart = Tags.RegisterTag<PlcBitTag>(nameof(Restart), 0, 7);
            End = Tags.RegisterTag<PlcBitTag>(nameof(End), 1, 0);
            OperatorFroze = Tags.RegisterTag<PlcBitTag>(nameof(OperatorFroze), 1, 1);
            Maintenance = Tags.RegisterTag<PlcBitTag>(nameof(Maintenance), 1, 2);
            SetAutoMode = Tags.RegisterTag<PlcBitTag>(nameof(SetAutoMode), 1, 3);
            SetSemiAutoMode = Tags.RegisterTag<PlcBitTag>(nameof(SetSemiAutoMode), 1, 4);
        }
    }
}
