/*
 * Names motor usages and whether a motor is binary or analog.
 */
namespace ZallaLor.PLC.Devices.Motor {
    public enum MotorUsages {
        Pump,
        Motor,
        Fan,
        Heater
    }

    public enum MotorTypes {
        Binary,
        Analog
    }
}
