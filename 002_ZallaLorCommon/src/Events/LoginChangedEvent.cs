/*
 * Message carrying the login state, the user name and the user's group.
 */
using ZallaLor.Common.Data;

namespace ZallaLor.Common.Events;

public class LoginChangedEvent
{
    public bool IsLoggedIn { get; init; }
    public string? UserName { get; init; }
    public UserGroup UserGroup { get; init; }

    /// <summary>
    /// Parameterless constructor for building the event with an object initializer.
    /// </summary>
    public LoginChangedEvent()
    {
       
    }

    public LoginChangedEvent(bool isLoggedIn, string? userName, UserGroup userGroup)
    {
        IsLoggedIn = isLoggedIn;
        UserName = userName;
        UserGroup = userGroup;
    }
}
