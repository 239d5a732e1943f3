/*
 * PLC structure for a controller's inputs with a fixed Size of 22 bytes. It exposes SetPoint at
 * relative byte 4 and ProcessValue at relative byte 8.
 */
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Devices.Controller
{
    public class ControllerInput : PlcStruct
    {
        public PlcRealTag SetPoint { get; private set; }
        public PlcRealTag ProcessValue { get; private set; }

        public override int Size => 22;

        public ControllerInput(string name, PlcDataStore dataBlock, int byteOffset, int address) : base(name, dataBlock, byteOffset, address)
        {
            SetPoint = Tags.RegisterTag<PlcRealTag>(nameof(SetPoint), 4);
            ProcessValue = Tags.RegisterTag<PlcRealTag>(nameof(ProcessValue), 8);
        }
    }
}
