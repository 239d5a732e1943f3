/*
 * Acts as a minimal alarm service for tests and as its own IServiceProvider, so Ioc.Default
 * resolves IAlarmManagementService to this one instance. Registered alarm definitions are
 * collected in a locked list, while alarm queries, acknowledgement and evaluation throw
 * NotSupportedException.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using ZallaLor.Common.Data;
using ZallaLor.Common.DataTypes;
using ZallaLor.Common.Services;

namespace JCoaterAPIBridge.Tests;

/// <summary>
/// The test's own alarm service, handed to the libraries through Ioc.Default as their caller
/// does; Ioc.Default takes it once per test run.
/// </summary>
internal sealed class TestAlarmService : IAlarmManagementService, IServiceProvider
{
    /// <summary>
    /// Reading Instance runs Register, so tests touch it before the libraries resolve the service.
    /// </summary>
    public static readonly TestAlarmService Instance = Register();

    private readonly List<AlarmDefinition> _definitions = new();

    private static TestAlarmService Register()
    {
        var service = new TestAlarmService();
        Ioc.Default.ConfigureServices(service);
        return service;
    }

    public object? GetService(Type serviceType) => serviceType == typeof(IAlarmManagementService) ? this : null;

    public AlarmDefinition RegisterAlarm(string name, int id, string description, AlarmTypes alarmType)
    {
        var definition = new AlarmDefinition(name, id, description, alarmType);
        lock (_definitions) _definitions.Add(definition);
        return definition;
    }

    public IEnumerable<AlarmDefinition> GetAlarmDefinitions()
    {
        // Returns a copy taken under the lock, so callers can enumerate while other threads
        // register alarms.
        lock (_definitions) return _definitions.ToList();
    }

    public List<Alarm> GetAlarms() => throw new NotSupportedException();

    public void AckAllAlarms() => throw new NotSupportedException();

    public void EvaluateAlarms() => throw new NotSupportedException();
}
