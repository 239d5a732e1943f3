/*
 * Source that can report its current numeric value on demand.
 */
namespace ZallaLor.Common.Data;

public interface ISignal
{
    double GetCurrentValue();
}
