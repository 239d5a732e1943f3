/*
 * Ties one PLC bit tag to an alarm registered with the alarm management service: whenever the
 * tag's value changes, PropertyChanged is raised for IsActive and the registered Definition's
 * IsActive is set to the tag value.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.DependencyInjection;
using ZallaLor.Common.Data;
using ZallaLor.Common.DataTypes;
using ZallaLor.Common.Services;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Devices;
public class SimpleAlarm : ObservableObject
{
    public string Name { get; init; }
    public int AlarmId { get; init; }
    public string Description { get; init; }
    public AlarmTypes Type { get; init; }
    public AlarmDefinition Definition { get; init; }

    public bool IsActive { get => Tag.Value; }
    public PlcBitTag Tag { get; init; }
    public SimpleAlarm(string name, int alarmId, string description, AlarmTypes type, PlcBitTag tag)
    {
        Name = name;
        AlarmId = alarmId;
        Description = description;
        Type = type;
        Tag = tag;

        // Resolved from the global Ioc container; GetRequiredService throws if the service is not
        // registered, so construction fails before the tag subscription is added.
        IAlarmManagementService _alarmManagementService = Ioc.Default.GetRequiredService<IAlarmManagementService>();
        Definition = _alarmManagementService.RegisterAlarm(name, AlarmId, Description, Type);

        Tag.ValueChanged += (s, e) => {
            OnPropertyChanged(nameof(IsActive));
            Definition.IsActive = Tag.Value;
        };
    }
}
