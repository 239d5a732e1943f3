/*
 * Message carrying a PLC connection state, using System.Data.ConnectionState.
 */
using System.Data;

namespace ZallaLor.Hardware.PLC.Events;

public class PlcConnectionChangedEvent
{
    public ConnectionState State { get; init; }

    public PlcConnectionChangedEvent(ConnectionState state) => State = state; 
  
    /// <summary>
    /// Gives text such as "PLCConnectionStatus: State Open".
    /// </summary>
    public override string ToString() => "PLCConnectionStatus: State " + State.ToString();
}
