/*
 * Contract for login state, logout, autologin and permission checks.
 */
using ZallaLor.Common.Data;
using System;

namespace ZallaLor.Common.Services;

public interface IUserManagementService
{
    /// <summary>
    /// CurrentUser, CurrentUserGroup and LoginTime are nullable because they hold no value while
    /// nobody is logged in.
    /// </summary>
    public User? CurrentUser { get; }
    public UserGroup? CurrentUserGroup { get; }
    public bool IsLoggedIn { get; }
    public DateTime? LoginTime { get; }

    event EventHandler<EventArgs> LoginCanceled;
    bool AuthorizationCheck(int authorisation);

    void PromptLogin();

    bool Login(string user, string password, bool rememberLogin);

    void Logout();

    bool TryAutologin();
    /// <summary>
    /// Takes the permission kind as a typed enum, while AuthorizationCheck takes a plain int.
    /// </summary>
    bool IsAuthorised(Authorisations authorisation);

}
