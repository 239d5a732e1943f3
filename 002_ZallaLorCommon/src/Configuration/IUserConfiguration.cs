/*
 * Settings contract holding the login credentials used by default.
 */
using ZallaLor.Common.Data;

namespace ZallaLor.Common.Configuration;

public interface IUserConfiguration
{
    Credentials DefaultLogin { get; set; }
}
