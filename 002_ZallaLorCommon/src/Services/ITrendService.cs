/*
 * Contract to initialize trend collection and expose controller trends.
 */
namespace ZallaLor.Common.Services;

public interface ITrendService
{
    void Initialize();
    ITrendCollector ControllerTrends { get; } 
}
