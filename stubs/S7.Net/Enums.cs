// Stand-in for the enums of the S7netplus package (S7.Net), which the registry here does not
// serve: only the values that the project names.
namespace S7.Net
{
    public enum CpuType
    {
        S71500
    }

    public enum DataType
    {
        DataBlock
    }

    public enum VarType
    {
        Bit
    }
}
