// Plays the libraries' caller: hands its alarm service to Ioc.Default, builds a valve, an analog
// input and an error into a data model, feeds one image of each data block and prints what the
// tags and alarms say.
using System.Buffers.Binary;
using CommunityToolkit.Mvvm.DependencyInjection;
using S7.Net;
using ZallaLor.Common.Data;
using ZallaLor.Common.DataTypes;
using ZallaLor.Common.Services;
using ZallaLor.PLC.Data;
using ZallaLor.PLC.Devices.AnalogInput;
using ZallaLor.PLC.Devices.Error;
using ZallaLor.PLC.Devices.Valve;

var alarms = new AlarmService();
Ioc.Default.ConfigureServices(alarms);

// The stores only decode block images here, so no PLC service is needed.
var model = new PlcDataModel(null!);
PlcDataStore devices = model.RegisterDataStore("Devices", DataType.DataBlock, 100);
PlcDataStore remanent = model.RegisterDataStore("Remanent", DataType.DataBlock, 101);

Valve valve = ValveFactory.CreateNew().SetName("V1").SetDescription("Přívod vody")
    .SetValveType(ValveTypes.Binary).SetValveUsage(ValveUsages.Valve).BuildAppend(devices, remanent);
AnalogInput temperature = model.RegisterDevice(AnalogInputFactory.CreateNewTemperatureTransmitter()
    .SetName("TT1").SetId(1).SetDescription("Teplota sušičky").BuildAppend(devices, remanent));
Error error = model.RegisterDevice(ErrorFactory.CreateNew().SetName("E1").SetId(2).SetDescription("Porucha ventilátoru")
    .SetErrorType(AlarmTypes.Alarm).BuildAtOffset(devices, devices.CurrentSize, 0));

byte[] image = new byte[devices.CurrentSize];
image[valve.Status.Offset] = 0b0001_0010;                 // FeedbackLSO and ErrorLSO
BinaryPrimitives.WriteSingleBigEndian(image.AsSpan(temperature.Status.PV.Address), 60f);
image[error.Tag.Offset] = 1;
devices.UpdateObjectsFromBytes(image);
remanent.UpdateObjectsFromBytes(new byte[remanent.CurrentSize]);

foreach (PlcDataStore store in model.DataStores)
{
    Console.WriteLine($"{store.Name} (DB{store.Number}): {store.CurrentSize} bajtů");
}
Console.WriteLine($"{valve.FullName}: otevřeno {valve.Status.FeedbackLSO.Value}, automat {valve.IsInAutoMode}");
Console.WriteLine($"{temperature.FullName}: {temperature.Status.PV.Value} {temperature.Unit} ({temperature.Percentage} %)");
foreach (AlarmDefinition alarm in alarms.GetAlarmDefinitions().Where(a => a.IsActive))
{
    Console.WriteLine($"Aktivní alarm {alarm.Name}: {alarm.Description}");
}

/// <summary>
/// The caller's alarm service: keeps the definitions that the devices register.
/// </summary>
internal sealed class AlarmService : IAlarmManagementService, IServiceProvider
{
    private readonly List<AlarmDefinition> _definitions = new();

    public object? GetService(Type serviceType) => serviceType == typeof(IAlarmManagementService) ? this : null;

    public AlarmDefinition RegisterAlarm(string name, int id, string description, AlarmTypes alarmType)
    {
        var definition = new AlarmDefinition(name, id, description, alarmType);
        _definitions.Add(definition);
        return definition;
    }

    public IEnumerable<AlarmDefinition> GetAlarmDefinitions() => _definitions;

    public List<Alarm> GetAlarms() => throw new NotSupportedException();

    public void AckAllAlarms() => throw new NotSupportedException();

    public void EvaluateAlarms() => throw new NotSupportedException();
}
