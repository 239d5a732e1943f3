/*
 * Groups a sequence technology's command and status structures, registered back to back in one
 * data store: Command at the given byte offset and Status directly after it, at byteOffset plus
 * Command.Size.
 */
using ZallaLor.Common.DataTypes;
using ZallaLor.PLC.Data;

namespace ZallaLor.PLC.Devices.Sequence.Technology;

public class SeqTechnology : INamed
{
    public string Name { get; init; }
    public string Description { get; init; }
    public SeqTechnologyS Status { get; init; }
    public SeqTechnologyC Command { get; init; }

    public SeqTechnology(string name, string description, PlcDataStore dataBlock, int byteOffset)
    {
        Name = name;
        Description = description;
        Command = dataBlock.Tags.RegisterTag<SeqTechnologyC>(nameof(Command), byteOffset);
        Status = dataBlock.Tags.RegisterTag<SeqTechnologyS>(nameof(Status), byteOffset + Command.Size);
    }
}
