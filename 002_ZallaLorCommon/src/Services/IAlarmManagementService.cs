/*
 * Contract for registering alarm definitions, evaluating them and acknowledging alarms.
 */
using ZallaLor.Common.Data;
using ZallaLor.Common.DataTypes;
using System.Collections.Generic;

namespace ZallaLor.Common.Services;

public interface IAlarmManagementService
{
    List<Alarm> GetAlarms();
    /// <summary>
    /// Returns the created definition, so the caller can hold it and switch its IsActive flag.
    /// </summary>
    AlarmDefinition RegisterAlarm(string name, int id, string description, AlarmTypes alarmType);   
     
    void AckAllAlarms();

    void EvaluateAlarms();

    IEnumerable<AlarmDefinition> GetAlarmDefinitions();
}
