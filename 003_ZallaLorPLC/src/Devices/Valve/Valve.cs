/*
 * Models one valve as PLC data: its command and status structures are registered back to back in
 * the valves data store, and its retained settings in a separate remanent store. The constructor
 * subscribes to the auto-mode bit to raise PropertyChanged for IsInAutoMode, and creates three
 * fault alarms that watch the limit-switch and position error bits of the status.
 */
using System.ComponentModel;
using ZallaLor.Common.DataTypes;
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Devices.Valve;

public class Valve : INamed, INotifyPropertyChanged, IVisualisationAdapter
{
    public string Name { get; init; }
    public int Id { get; init; }
    public string Description { get; init; }
    public string Unit { get; init; }
    public string FullName { get => Name + " - " + Description; }
    public ValveUsages ValveUsage { get; init; }
    public ValveTypes ValveType { get; init; }

    public ValveS Status { get; private set; }
    public ValveC Command { get; private set; }

    public event PropertyChangedEventHandler PropertyChanged;

    public ValveRem Remanent { get; private set; }

    public bool IsInAutoMode => Remanent.ModeAuto.Value;

    public SimpleAlarm FaultOpen { get; init; }
    public SimpleAlarm FaultClose { get; init; }
    public SimpleAlarm FaultPosition { get; init; }

    public Valve(string name, int id, string description, ValveTypes valveType, ValveUsages valveUsage, string unit, PlcDataStore valvesDataBlock, int valvesByteOffset, PlcDataStore valvesRem, int remanentByteOffset)
    {
        Name = name;
        Id = id;
        Description = description;
        Unit = unit;
        ValveUsage = valveUsage;
        ValveType = valveType;

        // Worked offsets: with valvesByteOffset 100, Command (14 bytes) covers 100 to 113 and
        // Status starts at 114; tag names carry the valve name as a prefix, so each valve's
        // registrations differ.
        Command = valvesDataBlock.Tags.RegisterTag<ValveC>(name + ".Command", valvesByteOffset);
        Status = valvesDataBlock.Tags.RegisterTag<ValveS>(name + ".Status", valvesByteOffset + Command.Size);
        Remanent = valvesRem.Tags.RegisterTag<ValveRem>(name + ".Remanent", remanentByteOffset);

        Remanent.ModeAuto.ValueChanged += (s, e) =>
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsInAutoMode)));
        };

        // All three alarms use the valve Id as their alarm id and differ only by name suffix; they
        // must be created after Status is registered, because they take its bits.
        FaultOpen = new SimpleAlarm(Name + ".FaultOpen", Id, $"Alarm - " + FullName + " - chyba koncový spínač otevřeno", AlarmTypes.Fault, Status.ErrorLSO);
        FaultClose = new SimpleAlarm(Name + ".FaultClose", Id, $"Alarm - " + FullName + " - chyba koncový spínač zavřeno", AlarmTypes.Fault, Status.ErrorLSC);
        FaultPosition = new SimpleAlarm(Name + ".FaultPosition", Id, $"Alarm - " + FullName + " - měřená pozice neodpovídá požadované", AlarmTypes.Fault, Status.ErrorPosition);
    }
}
