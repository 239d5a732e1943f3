/*
 * User group storage contract, including duplicate and in-use checks.
 */
using ZallaLor.Common.Data;
using ZallaLor.Services;
using System.Collections.Generic;

namespace ZallaLor.Common.Services;

public interface IUserGroupDataService : ICrudService<UserGroup>
{
    bool CheckDoesAlreadyExist(UserGroup item);
    /// <summary>
    /// Reports whether the group is still in use, for example before deleting it.
    /// </summary>
    bool CheckIsUsed(UserGroup item);
    int Create(UserGroup userGroup);
    int Delete(UserGroup userGroup);
    List<UserGroup> GetAll();
    /// <summary>
    /// Both lookups return null when no group matches.
    /// </summary>
    UserGroup? GetById(int idUserGroup);
    UserGroup? GetByName(string nameUserGroup);
    int Update(UserGroup userGroup);
}
