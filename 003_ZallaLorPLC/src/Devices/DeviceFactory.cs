/*
 * Base for device builders: ThrowIfNull rejects a missing mandatory value with an
 * InvalidOperationException whose message names the attribute, this factory's Device and the
 * device name.
 */
using System;

namespace ZallaLor.PLC.Devices;

public abstract class DeviceFactory
{
    public abstract string Device { get; }

    protected void ThrowIfNull<T>(T value, string atributeName, string deviceName)
    {
        if (value == null)
        {
            throw new InvalidOperationException("Mandatory value of " + atributeName + " on " + Device + " " + deviceName + " has not beet set.");
        }
    }
}
