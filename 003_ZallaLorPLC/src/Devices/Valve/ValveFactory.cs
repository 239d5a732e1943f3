/*
 * Fluent builder for Valve: CreateNew returns an empty factory, and each Set method fills one
 * field and returns the same instance for chaining. BuildAtOffset checks the mandatory values
 * before constructing the valve at the given offsets in the valves and remanent stores, while
 * BuildAppend places the valve at the current end of each store.
 */
using ZallaLor.PLC.Data;

namespace ZallaLor.PLC.Devices.Valve;

public class ValveFactory : DeviceFactory
{
    public override string Device => nameof(Valve);

    /// <summary>
    /// Id starts at 0 and Unit at an empty string, so a valve built without SetId or SetUnit gets
    /// these defaults instead of failing.
    /// </summary>
    protected int? Id { get; set; } = 0;
    protected string Name { get; set; }
    protected string Description { get; set; }
    protected string Unit { get; set; } = string.Empty;
    protected ValveUsages? ValveUsage { get; set; }
    protected ValveTypes? ValveType { get; set; }

    public static ValveFactory CreateNew()
    {
        ValveFactory result = new ValveFactory();
        return result;
    }



    public Valve BuildAtOffset(PlcDataStore valvesDataBlock, int valvesOffset, PlcDataStore remanentDataBlock, int remanentOffset)
    {
        // Name is checked first and with an empty device name, because it is the name used in the
        // later messages.
        ThrowIfNull(Name, nameof(Name), string.Empty);
        ThrowIfNull(Id, nameof(Id), Name);
        ThrowIfNull(Description, nameof(Description), Name);
        ThrowIfNull(ValveType, nameof(ValveType), Name);
        ThrowIfNull(ValveUsage, nameof(ValveUsage), Name);
        ThrowIfNull(Unit, nameof(Unit), Name);

        Valve result = new Valve(Name!, Id!.Value, Description!, ValveType!.Value, ValveUsage!.Value, Unit, valvesDataBlock, valvesOffset, remanentDataBlock, remanentOffset);
        return result;
    }
    public Valve BuildAppend(PlcDataStore valvesDataBlock, PlcDataStore remanentDataBlock)
    {
        // Example: if the valves store's CurrentSize is 60, Command is placed at 60 and Status at
        // 74.
        int valvesOffset = valvesDataBlock.CurrentSize;
        int remanentOffset = remanentDataBlock.CurrentSize;
        return BuildAtOffset(valvesDataBlock, valvesOffset, remanentDataBlock, remanentOffset);
    }
    public ValveFactory SetId(int id)
    {
        this.Id = id;
        return this;
    }
    public ValveFactory SetName(string name)
    {
        Name = name;
        return this;
    }
    public ValveFactory SetDescription(string description)
    {
        Description = description;
        return this;
    }
    public ValveFactory SetValveType(ValveTypes type)
    {
        ValveType = type;
        return this;
    }
    public ValveFactory SetValveUsage(ValveUsages usage)
    {
        ValveUsage = usage;
        return this;
    }
    public ValveFactory SetUnit(string unit)
    {
        Unit = unit;
        return this;
    }
}
