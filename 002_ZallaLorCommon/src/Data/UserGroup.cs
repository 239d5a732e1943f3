/*
 * Serializable user group with one permission flag per Authorisations member.
 */
using System;

namespace ZallaLor.Common.Data;

[Serializable]
public class UserGroup
{
    public int Id { get; set; }
    public string Name { get; set; }
    /// <summary>
    /// The seven flags below match the Authorisations members by name, from View to
    /// UserAdministration.
    /// </summary>
    public bool View { get; set; }
    public bool Control { get; set; }
    public bool SetUp { get; set; }
    public bool Manual { get; set; }
    public bool Simulation { get; set; }
    public bool Controllers { get; set; }
    public bool UserAdministration { get; set; }
}
