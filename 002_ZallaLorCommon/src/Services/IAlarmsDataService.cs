/*
 * Storage contract for alarm records, with filters by time range and optionally by type.
 */
using ZallaLor.Common.Data;
using ZallaLor.Common.DataTypes;
using System;
using System.Collections.Generic;

namespace ZallaLor.Common.Services;

public interface IAlarmsDataService
{    
    int Create(Alarm alarm);
    int Update(Alarm alarmHistory);
    List<Alarm> GetAll();
    List<Alarm> GetFiltered(AlarmTypes alarmType, DateTime startDateTime, DateTime endDateTime);
    /// <summary>
    /// Same time filter as above, without the type restriction.
    /// </summary>
    List<Alarm> GetFiltered(DateTime startDateTime, DateTime endDateTime);

}
