/*
 * Models a controller as three PLC structures placed back to back in one data store: input, output
 * and a static block, each registered under the device name. The constructor lays them out from
 * the given byte offset. It forwards each change of the Static.Man.On bit as a PropertyChanged
 * event for IsInAutoMode, so listeners see the mode switch without polling.
 */
using ZallaLor.Common.DataTypes;
using ZallaLor.PLC.Data;
using System.ComponentModel;

namespace ZallaLor.PLC.Devices.Controller
{
    public class Controller : INamed, INotifyPropertyChanged, IVisualisationAdapter
    {
        public string Name { get; init; }
        public int Id { get; init; }
        public string Description { get; init; }
        public string Unit { get; init; }
        public string FullName => $"{Name} - {Description}";
        public string DeviationVelocityUnit => $"{Unit}/s";

        public ControllerInput Input { get; private set; }
        public ControllerOutput Output { get; private set; }
        public ControllerStatic Static { get; private set; }

        public Controller(string name, int id, string description, string unit, string quantity, PlcDataStore dataBlock, int byteOffset)
        {
            Name = name;
            Id = id;
            Description = description;
            Unit = unit;

            // Order matters here: Output's offset is derived from Input.Size, and Static's offset
            // from both sizes. With byteOffset 100 and Input.Size 22, Output starts at byte 122.
            Input = dataBlock.Tags.RegisterTag<ControllerInput>($"{Name}.Input", byteOffset);
            Output = dataBlock.Tags.RegisterTag<ControllerOutput>($"{Name}.Output", byteOffset + Input.Size);
            Static = dataBlock.Tags.RegisterTag<ControllerStatic>($"{Name}.Static", byteOffset + Input.Size + Output.Size);

            Static.Man.On.ValueChanged += (s, e) =>
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsInAutoMode)));
            };
        }

        /// <summary>
        /// Auto mode is reported as the negation of the manual bit, so the two can never both read
        /// true.
        /// </summary>
        public bool IsInAutoMode => !Static.Man.On.Value;
        public event PropertyChangedEventHandler? PropertyChanged;
    }
}
