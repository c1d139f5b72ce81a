/*
 * Keeps a static, process-wide map of users by Id, used to register users and to resolve an id to
 * a user.
 */
using System.Collections.Generic;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models
{
    public static class PolarionUserDirectory
    {
        static Dictionary<string, PolarionUser> _directory = new Dictionary<string, PolarionUser>();
        public static void AddUser(PolarionUser user)
        {
            // A later user with the same Id replaces the earlier one.
            _directory[user.Id] = user;
        }
        public static PolarionUser GetOrAddUser(string id)
        {
            if (! _directory.TryGetValue(id, out var user))
            {
                // An unknown id gets a placeholder whose user name is the id itself, stored so
                // later lookups return it.
                user = new PolarionUser { Id = id, UserName = id };
                _directory[id] = user;
            }
            return user;
        }
    }
}
