/*
 * Exposes a database connection string taken from configuration.
 */
namespace ZallaLor.Common.Configuration;

public interface IDbConfiguration
{
    string DbConnectionString {  get; }
}
