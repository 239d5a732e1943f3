/*
 * User storage contract with lookups by id, name, credentials and group.
 */
using ZallaLor.Common.Data;
using ZallaLor.Services;
using System.Collections.Generic;

namespace ZallaLor.Common.Services;

public interface IUserDataService : ICrudService<User>
{
    bool CheckDoesAlreadyExist(User item);
    int Create(User user);
    int Delete(User user);
    List<User> GetAll();
    User GetByCredentials(Credentials credentials);
    User GetById(int idUser);
    User GetByName(string nameUser);
    /// <summary>
    /// The user-id converter calls this to show a user's full name.
    /// </summary>
    string GetUserFullName(int idUser);
    int Update(User user);
    /// <summary>
    /// Returns the users that belong to the given group.
    /// </summary>
    IEnumerable<User> GetFiltered(int userGroupId);
}
