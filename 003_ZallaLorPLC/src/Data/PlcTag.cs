/*
 * Base types for a value mapped to a byte range of a PLC data store. The untyped PlcTag holds the
 * name, store, offset and address, and it raises both ValueChanged and a PropertyChanged for
 * "Value". The typed PlcTag<T> keeps the last value read and sends assignments to the store's PLC
 * service instead of storing them.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using ZallaLor.Common.DataTypes;
using ZallaLor.PLC.Service;
using S7.Net;
using System;
using System.ComponentModel;
using System.Windows;

namespace ZallaLor.PLC.Data;
public abstract class PlcTag : INamed, INotifyPropertyChanged
{
    /// <summary>
    /// Shared by all tags and incremented on every notification; the debug window shows it as a
    /// running count.
    /// </summary>
    public static int NotifyCounter = 0;
    public abstract int Size { get; }
    public abstract void UpdateFromBytes(Span<byte> bytes);
    public abstract byte[] ToByteArray();

    public string Name { get; init; }
    public PlcDataStore Store { get; init; }
    public int Offset { get; init; }
    public int Address { get; init; }
    public virtual string TypeName { get => this.GetType().Name; }
    public virtual string OffsetFormated { get => Offset.ToString(); }
    public virtual string AddressFormated { get => Address.ToString(); }
    public event EventHandler ValueChanged;
    public event PropertyChangedEventHandler? PropertyChanged;

    protected void NotifyValueChanged()
    {
        ValueChanged?.Invoke(this, EventArgs.Empty);
        NotifyCounter++;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Value"));
    }

    protected PlcTag(string name, PlcDataStore store, int offset, int address)
    {
        Store = store;
        Offset = offset;
        Name = name;
        Address = address;
    }

}

public abstract class PlcTag<T> : PlcTag where T : IComparable
{
    protected T _value;
    public T Value
    {
        get => _value;
        // Assigning does not change _value. It calls WriteValueToPlc, and the value seen here
        // changes only when UpdateValue is called with new data.
        set => WriteValueToPlc(value);
    }

    protected PlcTag(string name, PlcDataStore store, int offset, int address) : base(name, store, offset, address) { }

    public void UpdateValue(T value)
    {
        // Equal values raise no events, so repeated reads of an unchanged byte range stay silent.
        if (value.CompareTo(_value) != 0)
        {
            _value = value;
            NotifyValueChanged();
        }
    }

    public abstract byte[] ToByteArray(T value);

    public virtual void WriteValueToPlc(T value)
    {
        
        Store.PLC.WriteTagValue<T>(this, value);
    }
}
