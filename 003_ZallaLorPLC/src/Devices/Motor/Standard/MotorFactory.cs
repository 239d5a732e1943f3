/*
 * Fluent builder for Motor. CreateNew returns a fresh factory, the Set methods fill fields and
 * return the same instance, and BuildAtOffset checks the fields and builds a motor that spans a
 * motors store and a remanent store. BuildAppend derives both offsets from the stores' current
 * sizes, so each store gets its own independent offset.
 */
using ZallaLor.PLC.Data;

namespace ZallaLor.PLC.Devices.Motor.Standard
{
    public class MotorFactory : DeviceFactory
    {
        public override string Device { get => "Motor"; }

        protected string Name { get; set; }
        protected string Description { get; set; }
        protected int? Id { get; set; }
        protected MotorUsages? MotorUsage { get; set; }
        protected MotorTypes? MotorType { get; set; }


        /// <summary>
        /// Unit and Quantity start as empty strings, so their null checks pass when SetUnit or
        /// SetQuantity is never called. Only an explicit null passed to those setters makes the
        /// checks fail.
        /// </summary>
        protected string Unit { get; set; } = string.Empty;
        protected string Quantity { get; set; } = string.Empty;


        public static MotorFactory CreateNew()
        {
            var factory = new MotorFactory();

            return factory;
        }

        public Motor BuildAtOffset(PlcDataStore motorsDataBlock, int motorsOffset, PlcDataStore remanentDataBlock, int remanentOffset)
        {
            // Name, Description, MotorType, MotorUsage, Unit and Quantity are checked. Id is not,
            // so an unset Id becomes 0 through GetValueOrDefault.
            this.ThrowIfNull(Name, nameof(Name), string.Empty);
            this.ThrowIfNull(Description, nameof(Description), Name);
            this.ThrowIfNull(MotorType, nameof(MotorType), Name);
            this.ThrowIfNull(MotorUsage, nameof(MotorUsage), Name);
            this.ThrowIfNull(Unit, nameof(Unit), Name);
            this.ThrowIfNull(Quantity, nameof(Quantity), Name);


            var device = new Motor(Name!, Id.GetValueOrDefault(), Description!, MotorType!.Value, MotorUsage!.Value, Unit!, Quantity!, motorsDataBlock, motorsOffset, remanentDataBlock, remanentOffset);

            return device;
        }

        public Motor BuildAppend(PlcDataStore motorDataBlock, PlcDataStore remanentDataBlock)
        {
            // The two offsets are read separately because the structures go into different stores.
            // For example, a motors store holding 84 bytes and a remanent store holding 48 give
            // offsets 84 and 48.
            var motorsOffset = motorDataBlock.CurrentSize;
            var remanentOffset = remanentDataBlock.CurrentSize;

            var device = BuildAtOffset(motorDataBlock, motorsOffset, remanentDataBlock, remanentOffset);

            return device;
        }
        private MotorFactory()
        {}


        public MotorFactory SetName(string name)
        {
            Name = name;
            return this;
        }
        public MotorFactory SetId(int id)
        {
            Id = id;
            return this;
        }
        public MotorFactory SetDescription(string description)
        {
            Description = description;
            return this;
        }
        public MotorFactory SetMotorType(MotorTypes type)
        {
            MotorType = type;
            return this;
        }
        public MotorFactory SetMotorUsage(MotorUsages usage)
        {
            MotorUsage = usage;
            return this;
        }
        public MotorFactory SetUnit(string unit)
        {
            Unit = unit;
            return this;
        }
        public MotorFactory SetQuantity(string quantity)
        {
            Quantity = quantity;
            return this;
        }
    }
}
