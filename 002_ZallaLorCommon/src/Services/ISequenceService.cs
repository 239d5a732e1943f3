/*
 * Contract for clearing sequence errors.
 */
namespace ZallaLor.Common.Services;

public interface ISequenceService
{   
    void ResetSequenceErrors();
}
