/*
 * Builds one analog input from three PLC structs: command and status placed back to back in one
 * store, and retained settings in another. Its five alarms pair status flags with the matching
 * enable bits and limits from the retained part. A change of the process value is passed on as a
 * Percentage property change for bound views.
 */
using ZallaLor.Common.Data;
using ZallaLor.Common.DataTypes;
using ZallaLor.PLC.Data;
using System.Reflection.Metadata;

namespace ZallaLor.PLC.Devices.AnalogInput;

public class AnalogInput : PlcDevice, ISignal, INamed
{
    public int Id { get; init; }
    public string Description {  get; init; }
    public string FullName => $"{Name} - {Description}";
    public AinS Status { get; init; }
    public AinC Command { get; init; }
    public AinRem Remanent { get; init; }
    public SimpleAlarm FaultAlarm { get; init; }
    public SettableAlarm AlarmHigh { get; init; }
    public SettableAlarm WarningHigh { get; init; }
    public SettableAlarm WarningLow { get; init; }
    public SettableAlarm AlarmLow { get; init; }
    public string Unit { get; init; }
    public AnalogInputTypes AnalogType { get; init; }
    public int Min { get; init; }
    public int Max { get; init; }
    public string Quantity { get; init; }
    public float Percentage
    {
        get
        {
            // Scales the process value into the Min..Max range. For Min -120, Max 120 and a value
            // of 60, the result is (60 + 120) / 240 * 100 = 75. If Max equals Min, the divisor is
            // zero.
            return (Status.PV.Value - Min) / (Max - Min) * 100f;
        }
    }

    public AnalogInput(string name, int id, string description, AnalogInputTypes analogInputType, string unit, string quantity, int min, int max, PlcDataStore ainStore, int storeByteOffset, PlcDataStore ainRem, int remanentByteOffset) : base(name)
    {
        Name = name;
        Id = id;
        Description = description;
        Unit = unit;
        Min = min;
        Max = max;
        AnalogType = analogInputType;
        Quantity = quantity;
        // Command takes the first 24 bytes at storeByteOffset, and Status follows at
        // storeByteOffset + Command.Size. With an offset of 100, Status begins at 124 and the pair
        // spans 44 bytes.
        Command = ainStore.Tags.RegisterTag<AinC>(Name + ".Command", storeByteOffset);
        Status = ainStore.Tags.RegisterTag<AinS>(Name + ".Status", storeByteOffset + Command.Size);
        Remanent = ainRem.Tags.RegisterTag<AinRem>(Name + ".Remanent", remanentByteOffset);

        FaultAlarm = new SimpleAlarm(Name + ".Fault", Id, "Alarm - " + FullName + " - chyba snímače", AlarmTypes.Alarm, Status.Fault);
        AlarmHigh = new SettableAlarm(Name + ".AlarmHigh", Id, "Alarm - " + FullName + " - vysoká úroveň", AlarmTypes.Alarm, Status.AlarmHigh, Remanent.AlarmHighEnable, Remanent.AlarmHighLimit);
        WarningHigh = new SettableAlarm(Name + ".WarningHigh", Id, "Výstraha - " + FullName + " - vysoká úroveň", AlarmTypes.Warning, Status.WarningHigh, Remanent.WarningHighEnable, Remanent.WarningHighLimit);
        WarningLow = new SettableAlarm(Name + ".WarningLow", Id, "Výstraha - " + FullName + " - nízká úroveň", AlarmTypes.Warning, Status.WarningLow, Remanent.WarningLowEnable, Remanent.WarningLowLimit);
        AlarmLow = new SettableAlarm(Name + ".AlarmLow", Id, "Alarm - " + FullName + " - nízká úroveň", AlarmTypes.Alarm, Status.AlarmLow, Remanent.AlarmLowEnable, Remanent.AlarmLowLimit);

        // Percentage is computed from PV on every read, so without this forwarding its bindings
        // would not refresh.
        Status.PV.ValueChanged += (s,e) => OnPropertyChanged(nameof(Percentage));
    }

    public double GetCurrentValue()
    {
        return Status.PV.Value;
    }

    public override void UpdateDevice()
    {
    }

    public override void CheckErrors()
    {
    }
}
