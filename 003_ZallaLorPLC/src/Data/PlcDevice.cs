/*
 * Base for a named, observable device built from PLC tags. Subclasses define updating and error
 * checking, and each device carries its own alarm list and a DeviceUpdated event.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using ZallaLor.Common.Data;
using ZallaLor.Common.DataTypes;

namespace ZallaLor.PLC.Data;
public abstract class PlcDevice : ObservableObject, INamed
{
    public string Name { get; init; }
    public event EventHandler DeviceUpdated;

    public abstract void UpdateDevice();
    public abstract void CheckErrors();
    public NamedList<AlarmDefinition> Alarms { get; init; }

    public PlcDevice(string name)
    {
        Alarms = new();
        Name = name;
    }
}
