/*
 * Describes one PLC memory area (its S7 data type and number) and owns the tag collection laid out
 * inside it, along with the service used to write to it. A read buffer for the whole area is
 * spread over the tags by slicing it at each tag's offset.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using ZallaLor.Common.DataTypes;
using ZallaLor.PLC.Service;
using System;

namespace ZallaLor.PLC.Data;
//on init all tags are set to the same PlcDataStore
public class PlcDataStore : INamed
{
    public string Name { get; init; }
    public S7.Net.DataType StoreType { get; init; }
    public int Number { get; init; }
    public Service.IPlcService PLC { get; init; }
    /// <summary>
    /// This is the collection's Size, which BuildAppend uses as the next free byte offset.
    /// </summary>
    public int CurrentSize { get => Tags.Size; }
    public PlcTagCollection Tags { get; init; }

    public PlcDataStore(string name, IPlcService plc, S7.Net.DataType storeType, int number)
    {
        Name = name;
        StoreType = storeType;
        Number = number;
        PLC = plc;
        Tags = new(name, this ,0);
    }

    public void UpdateObjectsFromBytes(Span<byte> bytes)
    {
        foreach (PlcTag tag in Tags)
        {
            // The buffer must reach Offset + Size of every tag, or Slice throws
            // ArgumentOutOfRangeException.
            tag.UpdateFromBytes(bytes.Slice(tag.Offset, tag.Size));
        }
    }
}
