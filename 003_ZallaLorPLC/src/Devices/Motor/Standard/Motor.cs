/*
 * Models a motor whose data lives in two stores. The command and status structures sit back to
 * back in the motors store, and a remanent structure sits in a second store. The constructor
 * subscribes to the remanent ModeAuto bit to raise IsInAutoMode changes. It also creates three
 * fault alarms, each tied to one status error bit and described with the motor's FullName.
 */
using ZallaLor.Common.DataTypes;
using ZallaLor.PLC.Data;
using System.ComponentModel;

namespace ZallaLor.PLC.Devices.Motor.Standard
{
    public class Motor : INamed, INotifyPropertyChanged, IVisualisationAdapter
    {
        public string Name { get; init; }
        public int Id { get; init; }
        public string Description { get; init; }
        public string Unit { get; init; }
        public string FullName => $"{Name} - {Description}";
        public MotorUsages MotorUsage { get; init; }
        public MotorTypes MotorType { get; init; }

        public MotorS Status { get; private set; }
        public MotorC Command { get; private set; }
        public MotorRem Remanent { get; private set; }

        public SimpleAlarm FaultRun { get; init; }
        public SimpleAlarm FaultReady { get; init; }
        public SimpleAlarm FaultSpeed { get; init; }


        public Motor(string name, int id, string description, MotorTypes motorType, MotorUsages motorUsage, string unit, string quantity, PlcDataStore motorsDataBlock, int motorsByteOffset, PlcDataStore valvesRem, int remanentByteOffset)
        {
            Name = name;
            Id = id;
            Description = description;
            Unit = unit;
            MotorUsage = motorUsage;
            MotorType = motorType;

            // Command goes first and Status follows at motorsByteOffset + Command.Size. With
            // offset 0 and Command.Size 12, Status starts at byte 12, so swapping these lines
            // would move Status.
            Command = motorsDataBlock.Tags.RegisterTag<MotorC>($"{Name}.Command", motorsByteOffset);
            Status = motorsDataBlock.Tags.RegisterTag<MotorS>($"{Name}.Status", motorsByteOffset + Command.Size);
            // The remanent structure is registered under the bare device name, without the
            // suffixes used for Command and Status.
            Remanent = valvesRem.Tags.RegisterTag<MotorRem>(name, remanentByteOffset);

            Remanent.ModeAuto.ValueChanged += (s, e) =>
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsInAutoMode)));
            };

            // The alarms reuse the motor Id and come after Name and Description are set, because
            // their descriptions embed FullName.
            FaultRun = new($"{Name}.FaultRun", Id, $"Alarm - {FullName} - chyba zpětné hlášky o chodu", AlarmTypes.Fault, Status.ErrorRun);
            FaultReady = new($"{Name}.FaultReady", Id, $"Alarm - {FullName} - není nahozený jistič nebo měnič", AlarmTypes.Fault, Status.ErrorFM);
            FaultSpeed = new($"{Name}.FaultSpeed", Id, $"Alarm - {FullName} - měřené otáčky neodpovídají požadovaným", AlarmTypes.Fault, Status.ErrorY);
        }

        public bool IsInAutoMode => Remanent.ModeAuto.Value;
        public event PropertyChangedEventHandler? PropertyChanged;
    }
}
