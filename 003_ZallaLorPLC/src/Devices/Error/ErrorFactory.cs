/*
 * Fluent builder for Error devices. CreateNew returns a fresh factory, the Set methods fill fields
 * and return the same instance, and the build methods check the fields and construct the Error at
 * a given byte and bit.
 */
using ZallaLor.Common.DataTypes;
using ZallaLor.PLC.Data;

namespace ZallaLor.PLC.Devices.Error
{
    public class ErrorFactory : DeviceFactory
    {
        public override string Device { get => "Error"; }

        protected string Name { get; set; }
        protected int? Id { get; set; }
        protected string Description { get; set; }
        protected AlarmTypes? AlarmType { get; set; }

        public static ErrorFactory CreateNew()
        {
            var factory = new ErrorFactory();

            return factory;
        }

        public Error BuildAtOffset(PlcDataStore dataBlock, int offset, int bitNumber)
        {
            // Unlike the controller and motor factories, Id is checked here as well, so all four
            // fields must be set before building.
            this.ThrowIfNull(Name, nameof(Name), string.Empty);
            this.ThrowIfNull(Id, nameof(Id), Name);
            this.ThrowIfNull(Description, nameof(Description), Name);
            this.ThrowIfNull(AlarmType, nameof(AlarmType), Name);

            // AlarmType is nullable so that an unset value can be detected by the check above.
            // Once that check has run, .Value unwraps it.
            var device = new Error(Name, Id.GetValueOrDefault(), Description, AlarmType!.Value, dataBlock, offset, bitNumber);

            return device;
        }

        /// <summary>
        /// Takes the byte offset and bit number from the caller and passes them through unchanged.
        /// It does not read the store's current size.
        /// </summary>
        public Error BuildAppend(PlcDataStore dataBlock, int offset, int bitNumber)
        {
            var device = BuildAtOffset(dataBlock, offset, bitNumber);

            return device;
        }

        private ErrorFactory()
        { }


        public ErrorFactory SetName(string name)
        {
            Name = name;
            return this;
        }
        public ErrorFactory SetId(int id)
        {
            Id = id;
            return this;
        }
        public ErrorFactory SetDescription(string description)
        {
            Description = description;
            return this;
        }
        public ErrorFactory SetErrorType(AlarmTypes type)
        {
            AlarmType= type;  
            return this;
        }
    }
}
