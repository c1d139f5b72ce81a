/*
 * Contract for per-session storage, where objects are kept and fetched by string key under a
 * caller-chosen type. Session cache entries and factories can also be cleared.
 */
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Database;

namespace AlraNex.Backend.DataContracts.Interfaces
{
    public interface ISessionHelper
    {
        void CleanUpFactories();

        T GetSessionObject<T>(string key);

        void PutSessionObject<T>(string key, T value);

        void RemoveCacheEntriesForSession();
    }
}
