/*
 * Contract for services that can persist their current settings.
 */
namespace ZallaLor.Common.Configuration;

public interface IConfigurationService
{
    void SaveSettings();
}
