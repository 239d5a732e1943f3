/*
 * Message type with no data; its type alone tells receivers that alarms changed.
 */
using ZallaLor.Common.DataTypes;

namespace ZallaLor.Common.Events;

public class AlarmsChangedEvent 
{ 
}
