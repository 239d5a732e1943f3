/*
 * Motor status structure of 30 bytes. Feedback and error bits occupy byte 0 bits 1 to 7, plus
 * FBLocalStop at byte 1 bit 1. Four reals follow at bytes 8, 12, 16 and 20, then two status bytes
 * at 24 and 25, and FbY at byte 26, four bytes below Size. The analogue and status values carry an
 * "HMI." prefix, while the bits keep plain names.
 */
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Devices.Motor.Standard
{
    public class MotorS : PlcStruct
    {
        public PlcBitTag FBRun { get; init; }
        public PlcBitTag Error { get; init; } 
        public PlcBitTag FBOK { get; init; }
        public PlcBitTag OutRun { get; init; }
        public PlcBitTag ErrorFM { get; init; }
        public PlcBitTag ErrorRun { get; init; }
        public PlcBitTag ErrorY { get; init; }
        public PlcBitTag FBLocalStop { get; init; }
        public PlcRealTag Y { get; init; }
        public PlcRealTag CntRunHours { get; init; }
        public PlcRealTag CntResetableHours { get; init; }
        public PlcRealTag CntTotalHours { get; init; }
        public PlcByteTag Status1 { get; init; }
        public PlcByteTag Status2 { get; init; }
        public PlcRealTag FbY { get; init; }

        public override int Size => 30;

        public MotorS(string name, PlcDataStore motorsDataBlock, int byteOffset, int address)
            : base(name, motorsDataBlock, byteOffset, address)
        {
            FBRun = Tags.RegisterTag<PlcBitTag>("FBRun", 0, 1);
            Error = Tags.RegisterTag<PlcBitTag>("Error", 0, 2);
            FBOK = Tags.RegisterTag<PlcBitTag>("FBOK", 0, 3);
            OutRun = Tags.RegisterTag<PlcBitTag>("OutRun", 0, 4);
            // ErrorFM, ErrorRun and ErrorY are the bits that Motor passes to its FaultReady,
            // FaultRun and FaultSpeed alarms.
            ErrorFM = Tags.RegisterTag<PlcBitTag>("ErrorFM", 0, 5);
            ErrorRun = Tags.RegisterTag<PlcBitTag>("ErrorRun", 0, 6);
            ErrorY = Tags.RegisterTag<PlcBitTag>("ErrorY", 0, 7);
            FBLocalStop = Tags.RegisterTag<PlcBitTag>("FBLocalStop", 1, 1);
            // These offsets are relative to the structure start, which Motor places right after
            // the 12-byte command structure.
            Y = Tags.RegisterTag<PlcRealTag>("HMI.Y", 8);
            CntRunHours = Tags.RegisterTag<PlcRealTag>("HMI.CntRunHours", 12);
            CntResetableHours = Tags.RegisterTag<PlcRealTag>("HMI.CntResetableHours", 16);
            CntTotalHours = Tags.RegisterTag<PlcRealTag>("HMI.CntTotalHours", 20);
            Status1 = Tags.RegisterTag<PlcByteTag>("HMI.Status1", 24);
            Status2 = Tags.RegisterTag<PlcByteTag>("HMI.Status2", 25);
            FbY = Tags.RegisterTag<PlcRealTag>("HMI.FbY", 26);

            Status1.ValueChanged += OnStatusChanged;
        }

        private void OnStatusChanged(object? sender, EventArgs e)
        {

        }
    }

}
