/*
 * Mutable record of one alarm occurrence, with its active period and acknowledgement data.
 */
using ZallaLor.Common.DataTypes;
using System;
using System.Runtime.InteropServices.ComTypes;

namespace ZallaLor.Common.Data;

public class Alarm : INamed

{
    public int Id { get; set; }
    public int AlarmId { get; set; }
    public AlarmTypes Type { get; set; }
    public string Name { get; set; } 
    public string? Description { get; set; } 
    public string? AdditionalInfo { get; set; } 
    public bool IsActive { get; set; } 
    /// <summary>
    /// EffectiveSince is required, while EffectiveUntil and Acknowledged stay null until the
    /// occurrence ends or is acknowledged.
    /// </summary>
    public DateTime EffectiveSince { get; set; }
    public DateTime? EffectiveUntil { get; set; }
    public DateTime? Acknowledged { get; set; }
    public int? Acknowledger { get; set; }
    public string? AcknowledgerName { get; set; }

    /// <summary>
    /// Init-only, so the link to its definition is fixed once the object is built.
    /// </summary>
    public AlarmDefinition? Definition { get; init; }

}
