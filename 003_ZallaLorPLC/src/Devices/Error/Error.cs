/*
 * Binds one PLC bit to the application's alarm management. The constructor registers the bit tag
 * in the data store and resolves IAlarmManagementService from the CommunityToolkit Ioc.Default
 * container. It then registers an alarm definition with the same name, id, description and type.
 * Each change of the bit raises a notification for IsActive and copies the bit into the
 * definition's IsActive, so the two stay in step.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using ZallaLor.Common.Data;
using ZallaLor.Common.DataTypes;
using ZallaLor.Common.Services;
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Devices.Error
{
    public class Error : PlcDevice
    {
        public string Name { get; init; }
        public int AlarmId { get; init; }
        public string Description { get; init; }
        public AlarmTypes Type { get; init; }
        public new bool IsActive => Tag.Value;
        public PlcBitTag Tag { get; init; }
        public AlarmDefinition AlarmDefinition { get; init; }

        public Error(string name, int id, string description, AlarmTypes errorType, PlcDataStore dataBlock, int offset, int bitNumber)
            : base(name)
        {
            Name = name;
            AlarmId = id;
            Description = description;
            Type = errorType;
            Tag = dataBlock.Tags.RegisterTag<PlcBitTag>(name, offset, bitNumber);
            // GetRequiredService throws when no such service is registered, so the container must
            // be configured before any Error is constructed.
            var alarmManagementService = Ioc.Default.GetRequiredService<IAlarmManagementService>();
            AlarmDefinition = alarmManagementService.RegisterAlarm(Name, AlarmId, Description, errorType);

            Tag.ValueChanged += (s, e) =>
            {
                OnPropertyChanged(nameof(IsActive));
                AlarmDefinition.IsActive = Tag.Value;
            };
        }

        /// <summary>
        /// Returns the same bit value as IsActive.
        /// </summary>
        public bool ConditionResult()
        {
            return Tag.Value;
        }

        public override void UpdateDevice()
        {
        }

        public override void CheckErrors()
        {
        }
    }
}
