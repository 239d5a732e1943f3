/*
 * Permission kinds; each name matches a bool flag on UserGroup.
 */
namespace ZallaLor.Common.Data;

public enum Authorisations
{
    View,
    Control,  
    SetUp,  
    Manual,  
    Simulation,
    Controllers,
    UserAdministration 
}
