/*
 * Lays out a valve's 14-byte command block: request bits in byte 0, a manual setpoint real at byte
 * 8 and a command word at byte 12.
 */
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Devices.Valve;
#nullable disable
public class ValveC : PlcStruct
{
    public PlcRealTag ManY { get; init; }
    public PlcWordTag Commands { get; init; }
    public PlcBitTag SetAuto { get; init; }
    public PlcBitTag SetManual { get; init; }
    public PlcBitTag SetManualOpen { get; init; }
    public PlcBitTag SetManualClose { get; init; }
    public PlcBitTag ResetError { get; init; }
    public PlcBitTag ResetCounterOpen { get; init; }
    public override int Size { get => 14; }

    public ValveC(string name, PlcDataStore valvesDataBlock, int byteOffset, int address) : base(name, valvesDataBlock, byteOffset, address)
    {
        // ManY occupies bytes 8 to 11 and Commands bytes 12 and 13, which ends exactly at Size 14.
        ManY = Tags.RegisterTag<PlcRealTag>("HMI.ManY", 8);
        Commands = Tags.RegisterTag<PlcWordTag>("HMI.Commands", 12);

        // The requests use bits 1 to 6 of byte 0; bit 0 is left unregistered.
        SetManual = Tags.RegisterTag<PlcBitTag>("SetManual", 0, 1);
        SetAuto = Tags.RegisterTag<PlcBitTag>("SetAuto", 0, 2);

        SetManualOpen = Tags.RegisterTag<PlcBitTag>("SetManualOpen", 0, 3);
        SetManualClose = Tags.RegisterTag<PlcBitTag>("SetManualClose", 0, 4);
        ResetError = Tags.RegisterTag<PlcBitTag>("ResetError", 0, 5);
        ResetCounterOpen = Tags.RegisterTag<PlcBitTag>("ResetCounterOpen", 0, 6);
    }
}
#nullable restore
