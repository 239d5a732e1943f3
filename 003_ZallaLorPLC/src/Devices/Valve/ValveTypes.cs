/*
 * Names valve usages, including the variants without a drive, and whether a valve is binary or
 * analog.
 */
namespace ZallaLor.PLC.Devices.Valve {
    public enum ValveUsages {
        Valve,
        Buterfly,
        HydroValve,
        TripleValve,
        FireFly,
        Solenoid,
        ValveWithoutDrive,
        ValveWithoutDriveTriple
    }

    public enum ValveTypes {
        Binary,
        Analog
    }
}
