/*
 * Holds a 32-bit PLC double word as a uint, orders instances by that value and prints it as a
 * fixed-width bit string.
 */
using System;

namespace ZallaLor.PLC.Data;
public class PlcDWord : IComparable
{
    private uint _value;
    public uint Value { get => _value; set => _value = value; }
    
    public int CompareTo(object? obj)
    {
        if (obj == null)
        {
            // A null counts as smaller than this word, and any object that is not a PlcDWord
            // counts as larger.
            return 1;
        }
        else if (obj is PlcDWord dword)
        {
            if (_value == dword.Value) return 0;
            else
            {
                if (_value > dword.Value) return 1;
                else return -1;
            }
        }
        else
        {
            return -1;
        }
    }

    public override string ToString()
    {
        // The cast to long is needed because the base-2 Convert overloads take signed types, and
        // long keeps every uint positive; 5 becomes "101" before padding to 32 digits.
        string binary = Convert.ToString((long)Value, 2);
        binary = binary.PadLeft(32, '0');
        return binary;
    }
}
