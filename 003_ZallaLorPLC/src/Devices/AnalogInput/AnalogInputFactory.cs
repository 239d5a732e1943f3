/*
 * Step-by-step builder for AnalogInput. Setters fill nullable fields and return the same factory
 * for chaining, and preset creators fill the unit, quantity, type and range for common transmitter
 * kinds. The build methods check that every field is set before calling the AnalogInput
 * constructor. BuildAppend places the new input at the current end of both stores, while
 * BuildAtOffset takes explicit offsets.
 */
using ZallaLor.PLC.Data;
using System.Collections.Generic;

namespace ZallaLor.PLC.Devices.AnalogInput;
public class AnalogInputFactory : DeviceFactory
{
    public override string Device { get => "AnalogInput"; }
    protected string Name { get; set; }
    protected int? Id { get; set; }
    protected string Description { get; set; }
    protected AnalogInputTypes? AnalogInputType { get; set; }
    protected string Unit { get; set; }
    protected string? Quantity { get; set; }
    protected int? Min { get; set; }
    protected int? Max { get; set; }

    /// <summary>
    /// Starts with every field unset.
    /// </summary>
    public static AnalogInputFactory CreateNew()
    {
        AnalogInputFactory factory = new();
        return factory;
    }

    /// <summary>
    /// Presets leave the name, id and description unset, so a build still needs SetName, SetId and
    /// SetDescription.
    /// </summary>
    public static AnalogInputFactory CreateNewTemperatureTransmitter()
    {
        AnalogInputFactory factory = new AnalogInputFactory()
            .SetUnit("°C")
            .SetQuantity("Temperature")
            .SetAnalogInputType(AnalogInputTypes.TT)
            .SetMin(-120)
            .SetMax(120);
        return factory;
    }

    public static AnalogInputFactory CreateNewFlowTransmitter()
    {
        AnalogInputFactory factory = new AnalogInputFactory()
            .SetUnit("l/m")
            .SetQuantity("Flow")
            .SetAnalogInputType(AnalogInputTypes.FT)
            .SetMin(0)
            .SetMax(100);
        return factory;
    }

    public static AnalogInputFactory CreateNewPressureTransmitter()
    {
        AnalogInputFactory factory = new AnalogInputFactory()
            .SetUnit("Ps")
            .SetQuantity("Pressure")
            .SetAnalogInputType(AnalogInputTypes.PT)
            .SetMin(0)
            .SetMax(1000);
        return factory;
    }

    public static AnalogInputFactory CreateNewSignalTransmitter()
    {
        AnalogInputFactory factory = new AnalogInputFactory()
            .SetUnit("A")
            .SetQuantity("Current")
            .SetAnalogInputType(AnalogInputTypes.ST)
            .SetMin(0)
            .SetMax(1000);
        return factory;
    }

    public AnalogInput BuildAtOffset(PlcDataStore ainsDataBlock, int ainsDataBlockOffset, PlcDataStore remDataBlock, int remDataBlockOffset)
    {
        // Name is checked first and is passed as the third argument of each later check; its own
        // check gets string.Empty because no name exists yet to pass.
        ThrowIfNull(Name, nameof(Name), string.Empty);
        ThrowIfNull(Id, nameof(Id), Name);
        ThrowIfNull(Description, nameof(Description), Name);
        ThrowIfNull(AnalogInputType, nameof(AnalogInputType), Name);
        ThrowIfNull(Unit, nameof(Unit), Name);
        ThrowIfNull(Quantity, nameof(Quantity), Name);
        ThrowIfNull(Min, nameof(Min), Name);
        ThrowIfNull(Max, nameof(Max), Name);

        // The nullable fields are unwrapped with GetValueOrDefault only after the checks above
        // have looked at each of them.
        return new(Name, Id.GetValueOrDefault(), Description, AnalogInputType.GetValueOrDefault(), Unit, Quantity, Min.GetValueOrDefault(), Max.GetValueOrDefault(), ainsDataBlock, ainsDataBlockOffset, remDataBlock, remDataBlockOffset);
        
    }

    public AnalogInput BuildAppend(PlcDataStore ainsDataBlock, PlcDataStore remDataBlock)
    {
        // Each store's CurrentSize becomes the offset of the new input. With an empty ain store
        // (size 0), Command lands at 0 and Status at 24, and the retained part goes at the
        // remanent store's size.
        int storeOffset = ainsDataBlock.CurrentSize;
        int remanentOffset = remDataBlock.CurrentSize;

        return BuildAtOffset(ainsDataBlock, storeOffset, remDataBlock, remanentOffset);
    }

    /// <summary>
    /// The constructor is private, so instances come only from the static Create methods.
    /// </summary>
    private AnalogInputFactory() { }

    /// <summary>
    /// Setters overwrite any earlier or preset value, so a preset's range can still be changed with
    /// SetMin or SetMax.
    /// </summary>
    public AnalogInputFactory SetName(string name)
    {
        Name = name;
        return this;
    }

    public AnalogInputFactory SetId(int id)
    {
        Id = id;
        return this;
    }

    public AnalogInputFactory SetDescription(string description)
    {
        Description = description;
        return this;
    }

    public AnalogInputFactory SetAnalogInputType(AnalogInputTypes analogInputType)
    {
        AnalogInputType = analogInputType;
        return this;
    }

    public AnalogInputFactory SetMin(int min)
    {
        Min = min;
        return this;
    }

    public AnalogInputFactory SetMax(int max)
    {
        Max = max;
        return this;
    }

    public AnalogInputFactory SetUnit(string unit)
    {
        Unit = unit;
        return this;
    }

    public AnalogInputFactory SetQuantity(string quantity)
    {
        Quantity = quantity;
        return this;
    }
}
