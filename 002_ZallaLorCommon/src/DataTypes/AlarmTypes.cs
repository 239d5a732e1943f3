/*
 * Categories an alarm can belong to.
 */
namespace ZallaLor.Common.DataTypes;

public enum AlarmTypes
{
    Alarm,
    Warning,
    Info,
    System,
    Fault
}
