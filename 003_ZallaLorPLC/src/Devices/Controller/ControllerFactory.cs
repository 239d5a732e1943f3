/*
 * Fluent builder for Controller. CreateNew returns an empty factory, the Set methods fill fields
 * and return the same instance for chaining, and BuildAtOffset or BuildAppend check the fields and
 * construct the device. The private constructor makes CreateNew the only way to get a factory, so
 * each chain starts from unset fields.
 */
using ZallaLor.PLC.Data;

namespace ZallaLor.PLC.Devices.Controller
{
    public class ControllerFactory : DeviceFactory
    {
        public override string Device { get => "Controller"; }

        protected string Name { get; set; }
        protected int? Id { get; set; }
        protected string Description { get; set; }
        protected string Unit { get; set; }
        protected string Quantity { get; set; }

        public static ControllerFactory CreateNew()
        {
            var factory = new ControllerFactory();

            return factory;
        }

        public Controller BuildAtOffset(PlcDataStore dataBlock, int byteOffset)
        {
            // Name, Description, Unit and Quantity go through ThrowIfNull before construction. Id
            // is not checked, so an unset Id becomes 0 through GetValueOrDefault. The Name check
            // passes an empty string as the device context, since the name itself is the value
            // being checked.
            this.ThrowIfNull(Name, nameof(Name), string.Empty);
            this.ThrowIfNull(Description, nameof(Description), Name);
            this.ThrowIfNull(Unit, nameof(Unit), Name);
            this.ThrowIfNull(Quantity, nameof(Quantity), Name);

            var device = new Controller(Name!, Id.GetValueOrDefault(), Description!, Unit!, Quantity!, dataBlock, byteOffset);

            return device;
        }

        public Controller BuildAppend(PlcDataStore dataBlock)
        {
            // The store's CurrentSize is used as the start offset, which places the controller
            // after whatever the store already holds.
            var byteOffset = dataBlock.CurrentSize;

            var device = BuildAtOffset(dataBlock, byteOffset);

            return device;
        }

        private ControllerFactory()
        { }


        public ControllerFactory SetName(string name)
        {
            Name = name;
            return this;
        }
        public ControllerFactory SetId(int id)
        {
            Id = id;
            return this;
        }
        public ControllerFactory SetDescription(string description)
        {
            Description = description;
            return this;
        }
        public ControllerFactory SetUnit(string unit)
        {
            Unit = unit;
            return this;
        }
        public ControllerFactory SetQuantity(string quantity)
        {
            Quantity = quantity;
            return this;
        }
    }
}
