/*
 * Checks the rules the shared library enforces. Factories must name the missing value and leave
 * the store untouched. Tag collections must place tags relative to their struct and refuse bad
 * names. Named lists must answer by name. Bit edges must last one assignment. Byte bits must be
 * limited to 0 to 7. Serialization arrays must not grow past their size. String tags must
 * round-trip the two-byte S7 header.
 */
using S7.Net;
using ZallaLor.Common.DataTypes;
using ZallaLor.Common.Events;
using ZallaLor.PLC.Data;
using ZallaLor.PLC.DataTypes;
using ZallaLor.PLC.Devices.AnalogInput;
using ZallaLor.PLC.Devices.Error;
using ZallaLor.PLC.Devices.Valve;
using ZallaLor.PLC.Serialization;
using Xunit;

namespace JCoaterAPIBridge.Tests;

public class LibraryRulesTests
{
    [Fact]
    public void FactoryMissingAMandatoryValueNamesDeviceKindAndAttribute()
    {
        // Each build below fails before placing anything, so one store can serve all three
        // factories.
        var store = new PlcDataStore("DB", null!, DataType.DataBlock, 1);

        var valve = Assert.Throws<InvalidOperationException>(() => ValveFactory.CreateNew().SetName("V1")
            .SetValveType(ValveTypes.Binary).SetValveUsage(ValveUsages.Valve).BuildAppend(store, store));
        Assert.Contains("Description on Valve V1", valve.Message);

        var error = Assert.Throws<InvalidOperationException>(() => ErrorFactory.CreateNew().SetName("E1")
            .SetDescription("Porucha").SetErrorType(AlarmTypes.Alarm).BuildAtOffset(store, 0, 0));
        Assert.Contains("Id on Error E1", error.Message);

        var input = Assert.Throws<InvalidOperationException>(() => AnalogInputFactory.CreateNewFlowTransmitter()
            .BuildAppend(store, store));
        Assert.Contains("Name on AnalogInput", input.Message);
        // The failed builds reserved no bytes, so the store is still empty.
        Assert.Equal(0, store.CurrentSize);
    }

    [Fact]
    public void TagCollectionRefusesEmptyDuplicateAndBitlessNames()
    {
        var store = new PlcDataStore("DB", null!, DataType.DataBlock, 1);
        // The struct starts at byte 10 of the store, and tag addresses are given relative to that.
        var tags = new PlcTagCollection("Struct", store, 10);
        var first = tags.RegisterTag<PlcIntTag>("A", 4);
        tags.RegisterTag<PlcBitTag>("B", 0, 1);

        Assert.Equal("Struct.A", first.Name);
        // The int at 4 lands at 10 + 4 = 14. It ends the struct at 6 bytes, which is the offset 4
        // plus the int's 2 bytes.
        Assert.Equal(14, first.Address);
        Assert.Equal(6, tags.Size);
        Assert.Throws<ArgumentException>(() => tags.RegisterTag<PlcIntTag>("", 0));
        Assert.Contains("Struct.A allready exists", Assert.Throws<ArgumentException>(() => tags.RegisterTag<PlcRealTag>("A", 8)).Message);
        // A name is refused when it repeats, even for a bit tag at another bit number.
        Assert.Contains("Struct.B allready exists", Assert.Throws<ArgumentException>(() => tags.RegisterTag<PlcBitTag>("B", 0, 2)).Message);
        Assert.Contains("Bit number", Assert.Throws<ArgumentException>(() => tags.RegisterTag<PlcBitTag>("C", 0)).Message);
    }

    private record Named(string Name) : INamed;

    [Fact]
    public void NamedListGivesNullForAMissingNameAndRefusesADuplicate()
    {
        var list = new NamedList<Named>();
        list.Add(new Named("a"));

        // A missing name gives null instead of throwing.
        Assert.Null(list["b"]);
        Assert.Equal("a", list["a"].Name);
        Assert.Throws<ArgumentException>(() => list.Add(new Named("a")));
    }

    private record Ping(int Value);

    [Fact]
    public void MessengerDeliversToARegisteredHandler()
    {
        var received = new List<int>();
        // The list is both the recipient and the sink, so the handler's calls can be counted.
        Messenger.Register<Ping>(received, (recipient, message) => received.Add(message.Value));

        Messenger.Send(new Ping(5));

        Assert.Equal(new[] { 5 }, received);
    }

    [Fact]
    public void PlcBitEdgesLastOneAssignment()
    {
        var bit = new PlcBit();

        bit.Value = true;
        // A rise edge holds only for the assignment that turns false into true, and repeating true
        // clears it.
        Assert.True(bit.RiseEdge);
        bit.Value = true;
        Assert.False(bit.RiseEdge);
        bit.Value = false;
        // The fall edge works the same way for true into false, and it also clears the rise edge.
        Assert.True(bit.FallEdge);
        Assert.False(bit.RiseEdge);
        bit.Value = false;
        Assert.False(bit.FallEdge);
    }

    [Fact]
    public void ByteBitsAreZeroToSeven()
    {
        byte data = 0;
        data.SetBit(7, true);

        Assert.Equal(0x80, data);
        Assert.True(data.GetBit(7));
        Assert.Throws<ArgumentOutOfRangeException>(() => data.GetBit(8));
        Assert.Throws<ArgumentOutOfRangeException>(() => data.SetBit(-1, true));
    }

    [Fact]
    public void SerializationArrayRefusesToOverflow()
    {
        var array = new SerializationArray(3);
        array.Append(new byte[] { 1, 2 });

        // An append that would pass the size throws and writes nothing, which is why 3 still fits
        // afterward and the result is 1, 2, 3.
        Assert.Throws<InvalidOperationException>(() => array.Append(new byte[] { 3, 4 }));
        array.Append(3);
        Assert.Throws<InvalidOperationException>(() => array.Append(4));
        Assert.Equal(new byte[] { 1, 2, 3 }, array.GetArray());
    }

    [Fact]
    public void StringTagReadsAndWritesTheHeaderedLayout()
    {
        var tag = new PlcStringTag("S", new PlcDataStore("DB", null!, DataType.DataBlock, 1), 0, 0, 6);
        // A capacity of 6 gives 8 bytes: the header with the maximum 6 and the length 3, then
        // "Lak", then zero padding.
        byte[] image = { 6, 3, (byte)'L', (byte)'a', (byte)'k', 0, 0, 0 };

        tag.UpdateFromBytes(image);

        Assert.Equal("Lak", tag.Value);
        Assert.Equal(image, tag.ToByteArray());
    }
}
