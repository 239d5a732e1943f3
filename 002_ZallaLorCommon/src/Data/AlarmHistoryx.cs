/*
 * Plain record of a past alarm with its type and a fixed active period.
 */
using ZallaLor.Common.DataTypes;
using System;

namespace ZallaLor.Common.Data;

public class AlarmHistoryx
{
    public int Id { get; set; }

    public int AlarmID { get; set; }
    public AlarmTypes AlarmType { get; set; }
    public string Name { get; set; } 
    public string Description { get; set; } 
    public DateTime EffectiveSince { get; set; }
    /// <summary>
    /// Not nullable, unlike Alarm.EffectiveUntil, so this record always carries an end time.
    /// </summary>
    public DateTime EffectiveUntil { get; set; }


}
