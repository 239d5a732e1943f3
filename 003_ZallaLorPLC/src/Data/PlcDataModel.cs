/*
 * Keeps the program's named lists of data stores and devices. Each store is created against the
 * one PLC service given at construction, while devices arrive already built and are only added to
 * the list.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using ZallaLor.Common.DataTypes;
using ZallaLor.PLC.Service;
using S7.Net;

namespace ZallaLor.PLC.Data;
public class PlcDataModel
{
    public NamedList<PlcDataStore> DataStores { get; init; }
    public NamedList<PlcDevice> Devices { get; init; }

    private readonly IPlcService _plcService;

    public PlcDataModel(IPlcService plcService)
    {
        _plcService = plcService;
        DataStores = new();
        Devices = new();
    }

    public PlcDataStore RegisterDataStore(string name, DataType storeType, int number)
    {

        PlcDataStore store = new(name, _plcService, storeType, number);
        DataStores.Add(store);
        return store;
    }

    /// <summary>
    /// Returns the argument with its own type, so a caller can register a device and keep a typed
    /// reference in one expression.
    /// </summary>
    public T RegisterDevice<T>(T device) where T : PlcDevice
    {
        Devices.Add(device);
        
        return device;
    }
}
