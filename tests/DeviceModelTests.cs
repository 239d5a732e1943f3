/*
 * Builds one data model with seven data blocks and places valves, a motor, a temperature
 * transmitter, a controller, an error and a sequence in them. The tests then check where each
 * structure lands and what block images with a few set bytes do to the tags and alarms.
 * BuildAppend puts a structure after what its store already holds, and BuildAtOffset puts it at a
 * given byte. The remanent store collects the remanent parts of the valves, the motor and the
 * transmitter in build order.
 */
using System.Buffers.Binary;
using S7.Net;
using ZallaLor.Common.DataTypes;
using ZallaLor.PLC.Data;
using ZallaLor.PLC.Devices.AnalogInput;
using ZallaLor.PLC.Devices.Controller;
using ZallaLor.PLC.Devices.Error;
using ZallaLor.PLC.Devices.Motor;
using ZallaLor.PLC.Devices.Motor.Standard;
using ZallaLor.PLC.Devices.Sequence.Technology;
using ZallaLor.PLC.Devices.Valve;
using Xunit;

namespace JCoaterAPIBridge.Tests;

public class DeviceModelTests
{
    private readonly PlcDataModel _model;
    private readonly PlcDataStore _valves, _motors, _ains, _remanent, _controllers, _errors, _sequences;
    private readonly Valve _valve1, _valve2;
    private readonly Motor _motor;
    private readonly AnalogInput _temperature;
    private readonly Controller _controller;
    private readonly Error _error;
    private readonly SeqTechnology _sequence;

    public DeviceModelTests()
    {
        // This is touched before any device is built, because the image test later expects the
        // error's definition among this service's definitions.
        _ = TestAlarmService.Instance;
        // The stores only decode block images here; nothing reaches the PLC service.
        _model = new PlcDataModel(null!);
        _valves = _model.RegisterDataStore("Valves", DataType.DataBlock, 100);
        _motors = _model.RegisterDataStore("Motors", DataType.DataBlock, 101);
        _ains = _model.RegisterDataStore("Ains", DataType.DataBlock, 102);
        _remanent = _model.RegisterDataStore("Remanent", DataType.DataBlock, 103);
        _controllers = _model.RegisterDataStore("Controllers", DataType.DataBlock, 104);
        _errors = _model.RegisterDataStore("Errors", DataType.DataBlock, 105);
        _sequences = _model.RegisterDataStore("Sequences", DataType.DataBlock, 106);

        _valve1 = ValveFactory.CreateNew().SetName("V1").SetDescription("Přívod").SetValveType(ValveTypes.Binary)
            .SetValveUsage(ValveUsages.Valve).BuildAppend(_valves, _remanent);
        _valve2 = ValveFactory.CreateNew().SetName("V2").SetId(2).SetDescription("Odvod").SetValveType(ValveTypes.Analog)
            .SetValveUsage(ValveUsages.Buterfly).BuildAppend(_valves, _remanent);
        _motor = MotorFactory.CreateNew().SetName("M1").SetDescription("Čerpadlo").SetMotorType(MotorTypes.Binary)
            .SetMotorUsage(MotorUsages.Pump).BuildAppend(_motors, _remanent);
        // The transmitter sits at byte 0 of its block, but its remanent slot goes at the store's
        // current end, 68, behind the motor's.
        _temperature = AnalogInputFactory.CreateNewTemperatureTransmitter().SetName("TT1").SetId(7).SetDescription("Sušička")
            .BuildAtOffset(_ains, 0, _remanent, _remanent.CurrentSize);
        _controller = ControllerFactory.CreateNew().SetName("C1").SetDescription("Teplota").SetUnit("°C").SetQuantity("Temperature")
            .BuildAppend(_controllers);
        // The error's bit is bit 3 of byte 2 in the Errors block, which the image test sets with
        // 0x08.
        _error = ErrorFactory.CreateNew().SetName("E1").SetId(11).SetDescription("Porucha").SetErrorType(AlarmTypes.Alarm)
            .BuildAtOffset(_errors, 2, 3);
        _sequence = new SeqTechnology("S1", "Nanášení", _sequences, 0);
    }

    [Fact]
    public void AppendedDevicesSitBackToBack()
    {
        // Each valve takes 30 bytes, a 14-byte command and then a 16-byte status. V2 therefore
        // starts at 30 with its status at 44, and the two valves fill 60 bytes.
        Assert.Equal(new[] { 0, 14, 30, 44 },
            new[] { _valve1.Command.Offset, _valve1.Status.Offset, _valve2.Command.Offset, _valve2.Status.Offset });
        Assert.Equal(60, _valves.CurrentSize);
        // Remanent parts take 22 bytes for each valve and 24 for the motor, so the transmitter's
        // part starts at 68 and its 54 bytes end the store at 122.
        Assert.Equal(new[] { 0, 22, 44, 68 },
            new[] { _valve1.Remanent.Offset, _valve2.Remanent.Offset, _motor.Remanent.Offset, _temperature.Remanent.Offset });
        Assert.Equal(68 + 54, _remanent.CurrentSize);
        Assert.Equal(12, _motor.Status.Offset);
        Assert.Equal(24, _temperature.Status.Offset);
        // The controller's static part starts 26 bytes in and takes 408 bytes, so the block ends
        // at 434.
        Assert.Equal(26, _controller.Static.Offset);
        Assert.Equal(26 + 408, _controllers.CurrentSize);
        Assert.Equal(2, _sequence.Status.Offset);
        Assert.Equal(7, _model.DataStores.Count());
    }

    [Fact]
    public void BlockImageSetsTagsAndAlarms()
    {
        byte[] valves = new byte[_valves.CurrentSize];
        // V2's status begins at 44, so its bits are in byte 44, Y is at 50 and Status1 is at 54.
        // Its Commands word at 42 lies 12 bytes into its command part at 30.
        valves[44] = 0x10;                                           // V2 ErrorLSO, bit 4
        valves[54] = 7;                                              // V2 Status1
        BinaryPrimitives.WriteSingleBigEndian(valves.AsSpan(50), 12.5f); // V2 Y
        BinaryPrimitives.WriteUInt16BigEndian(valves.AsSpan(42), 0x1234); // V2 Commands
        byte[] remanent = new byte[_remanent.CurrentSize];
        // V1's remanent part begins at 0, so its opens counter is at byte 4.
        BinaryPrimitives.WriteInt32BigEndian(remanent.AsSpan(4), 100000); // V1 Opens
        byte[] motors = new byte[_motors.CurrentSize];
        motors[12] = 0x40;                                           // M1 ErrorRun, bit 6
        byte[] ains = new byte[_ains.CurrentSize];
        // TT1's status begins at 24, so PV is 14 bytes in. The transmitter's scaling turns 60 into
        // the 75 percent checked below.
        BinaryPrimitives.WriteSingleBigEndian(ains.AsSpan(38), 60f); // TT1 PV
        byte[] errors = new byte[_errors.CurrentSize];
        errors[2] = 0x08;                                            // E1, bit 3
        byte[] sequences = new byte[_sequences.CurrentSize];
        // A negative step number checks that StepNo is read as a signed 16-bit value.
        BinaryPrimitives.WriteInt16BigEndian(sequences.AsSpan(6), -3);  // S1 StepNo

        int yChanges = 0;
        // Counts ValueChanged on V2's Y, to show that rereading an equal value raises nothing.
        _valve2.Status.Y.ValueChanged += (s, e) => yChanges++;

        _valves.UpdateObjectsFromBytes(valves);
        _remanent.UpdateObjectsFromBytes(remanent);
        _motors.UpdateObjectsFromBytes(motors);
        _ains.UpdateObjectsFromBytes(ains);
        _errors.UpdateObjectsFromBytes(errors);
        _sequences.UpdateObjectsFromBytes(sequences);

        Assert.True(_valve2.Status.ErrorLSO.Value);
        Assert.False(_valve1.Status.ErrorLSO.Value);
        Assert.Equal(7, _valve2.Status.Status1.Value);
        Assert.Equal(12.5f, _valve2.Status.Y.Value);
        Assert.Equal(0x1234, _valve2.Command.Commands.Value.Value);
        Assert.Equal(100000, _valve1.Remanent.Counter.Opens.Value);
        Assert.Equal(-3, _sequence.Status.StepNo.Value);
        Assert.Equal(75f, _temperature.Percentage);

        // Only V2's ErrorLSO bit is set, so only its FaultOpen alarm turns on, and it is classed
        // as a fault.
        Assert.True(_valve2.FaultOpen.Definition.IsActive);
        Assert.Equal(AlarmTypes.Fault, _valve2.FaultOpen.Definition.Type);
        Assert.False(_valve1.FaultOpen.Definition.IsActive);
        Assert.True(_motor.FaultRun.Definition.IsActive);
        Assert.True(_error.IsActive);
        Assert.True(_error.AlarmDefinition.IsActive);
        Assert.Contains(_error.AlarmDefinition, TestAlarmService.Instance.GetAlarmDefinitions());

        _valves.UpdateObjectsFromBytes(valves);
        Assert.Equal(1, yChanges);

        // The struct writes back the image it read, bits sharing a byte included.
        valves[44] = 0x12;                                           // V2 FeedbackLSO and ErrorLSO
        _valves.UpdateObjectsFromBytes(valves);
        // 0x12 sets bits 1 and 4 of byte 44, and the 16-byte round trip must keep both bits and
        // the other 15 bytes as read.
        Assert.Equal(valves[44..60], _valve2.Status.ToByteArray());

        // Clearing byte 44 turns V2's fault off again, and the unchanged Y still raises no event.
        valves[44] = 0;
        _valves.UpdateObjectsFromBytes(valves);
        Assert.False(_valve2.FaultOpen.Definition.IsActive);
        Assert.Equal(1, yChanges);
    }

    [Fact]
    public void ControllerIsInAutoModeUntilItsManualBitIsSet()
    {
        byte[] controllers = new byte[_controllers.CurrentSize];
        _controllers.UpdateObjectsFromBytes(controllers);
        // An all-zero block leaves the manual bit clear, which counts as auto mode.
        Assert.True(_controller.IsInAutoMode);

        controllers[_controller.Static.Man.Offset] = 1;              // C1 Man.On, bit 0
        _controllers.UpdateObjectsFromBytes(controllers);
        Assert.False(_controller.IsInAutoMode);
    }
}
