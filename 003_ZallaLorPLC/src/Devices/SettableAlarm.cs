/*
 * Wraps an alarm with PLC tags for its active state, an enable bit and a float limit. The
 * constructor registers the alarm with the alarm management service from the Ioc container, then
 * copies each change of the active tag into Definition.IsActive and raises PropertyChanged for
 * Active or Limit.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.DependencyInjection;
using ZallaLor.Common.Data;
using ZallaLor.Common.DataTypes;
using ZallaLor.Common.Services;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Devices;

public class SettableAlarm : ObservableObject
{
    public string Name { get; init; }

    public int AlarmId { get; init; }

    public string Description { get; init; }

    public AlarmTypes Type { get; init; }

    public bool Active { get => _tagActive.Value; }

    public float Limit
    {
        get => _tagLimit.Value;
        // The setter keeps no local copy, so Limit always reads back whatever _tagLimit currently
        // holds.
        set => _tagLimit.WriteValueToPlc(value);
    }

    PlcBitTag _tagActive { get; init; }

    public PlcBitTag Enabled { get; init; }

    PlcRealTag _tagLimit { get; init; }

    public AlarmDefinition Definition { get; init; }

    public SettableAlarm(string name, int id, string description, AlarmTypes alarmType, PlcBitTag activeTag, PlcBitTag enabledTag, PlcRealTag limitTag)
    {
        Name = name;
        AlarmId = id;
        Description = description;
        Type = alarmType;
        // GetRequiredService throws if no IAlarmManagementService is registered, so the container
        // must be configured before any alarm is built.
        IAlarmManagementService _alarmManagementService = Ioc.Default.GetRequiredService<IAlarmManagementService>();
        Definition = _alarmManagementService.RegisterAlarm(Name, AlarmId, Description, alarmType);

        _tagActive = activeTag;
        _tagActive.ValueChanged += (s, e) => {
            OnPropertyChanged(nameof(Active));
            Definition.IsActive = _tagActive.Value;
        };

        Enabled = enabledTag;

        _tagLimit = limitTag;
        _tagLimit.ValueChanged += (s, e) => OnPropertyChanged(nameof(Limit));
    }

    public bool ConditionResult()
    {
        return _tagActive!.Value;
    }
}
