using System;
using System.Collections.Generic;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;

namespace AlraNex.Backend.Implementation.UserSessions
{
    /// <summary>
    /// SessionHelper. 
    /// HttpContext has a SessionState member, which is basically a dictionary of objects indexed by string. 
    /// If we want to put an object there it will be serialized and this obviously would have a very bad impact on performance. 
    /// So we keep the objects in a dictionary instead.
    /// </summary>
    public class SessionHelper : ISessionHelper
    {
        /// <summary>
        /// Guards items. Every read and write of the dictionary takes this lock, because Dictionary
        /// is not thread-safe.
        /// </summary>
        private readonly Object thisLock = new Object();
        private Dictionary<string, CachedObjectHandle> items = new Dictionary<string, CachedObjectHandle>();

        /// <summary>
        /// Cleanup the factories if not needed any more to free open file streams.
        /// </summary>
        public void CleanUpFactories()
        {
            var nextSessionKeyBase = string.Empty;
            // Find keys of all BaseFactories which are not needed any more to free open file streams.
            var removeKeys = new List<string> { };
            // The lock is held across the whole scan, close and removal so no other thread can
            // change items meanwhile.
            lock (thisLock)
            {
                foreach (var item in items)
                {
                    if (item.Key.Contains(nextSessionKeyBase + @"BaseFactory"))
                    {
                        // Connections are closed before the entry leaves the cache, since
                        // afterwards nothing holds the collection.
                        CloseFactory(item.Key);
                        // Keys are collected and removed after the loop, because removing from a
                        // Dictionary inside its foreach throws InvalidOperationException.
                        removeKeys.Add(item.Key);
                    }
                }

                // Remove items.
                foreach (var removeKey in removeKeys)
                {
                    items.Remove(removeKey);
                }
            }
        }

        /// <summary>
        /// Close all file streams of a factory.
        /// </summary>
        /// <param name="key">The factory key.</param>
        private void CloseFactory(string key)
        {
            // An entry that does not hold a ModelDataCollection is not closed here, but the caller
            // still removes it.
            var modelContainer = items[key].GetObject() as ModelDataCollection;
            if (modelContainer == null)
            {
                return;
            }

            // If closing one branch throws, the branches after it stay open. The exception is
            // swallowed so cleanup of the other entries goes on.
            try
            {
                modelContainer[Branch.Base]?.CloseConnection();
                modelContainer[Branch.Left]?.CloseConnection();
                modelContainer[Branch.Right]?.CloseConnection();
                modelContainer[Branch.Result]?.CloseConnection();
            }
            catch (Exception)
            {
                // Ignore
            }
        }

        /// <summary>
        /// Get session object.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <typeparam name="T">The object type.</typeparam>
        /// <returns>An object.</returns>
        public T GetSessionObject<T>(string key)
        {
            lock (thisLock)
            {
                // A missing key gives default(T), so an absent bool flag reads as false. A stored
                // object of another type makes the cast throw InvalidCastException.
                return items.TryGetValue(key, out var value) ? (T)value.CachedObject : default(T);
            }
        }

        /// <summary>
        /// Put session object.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        /// <typeparam name="T">The object type.</typeparam>
        public void PutSessionObject<T>(string key, T value)
        {
            lock (thisLock)
            {
                // Remove key.
                if (items.TryGetValue(key, out var existingEntry))
                {
                    // The old entry is dropped first, so storing null acts as a removal and the
                    // Add below never meets a duplicate key.
                    items.Remove(key);
                }

                // Add key.
                if (value == null)
                {
                    return;
                }

                items.Add(key, new CachedObjectHandle(value));
            }
        }

        /// <summary>
        /// Remove the cached objects of the session, except those excluded from removal.
        /// </summary>
        public void RemoveCacheEntriesForSession()
        {
            var removeKeys = new List<string> { };
            lock (thisLock)
            {
                foreach (var item in items)
                {
                    // Entries with these suffixes survive session removal, so their values can
                    // still be read after the session is closed.
                    if (IsExcludedFromRemoveSession(item.Key))
                    {
                        continue;
                    }

                    removeKeys.Add(item.Key);
                }

                // Remove items.
                foreach (var removeKey in removeKeys)
                {
                    items.Remove(removeKey);
                }
            }
        }

        /// <summary>
        /// Check if a cache entry is excluded for removal of the session (i.e. if the session is closed).
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>True/False.</returns>
        private bool IsExcludedFromRemoveSession(string key)
        {
            // This is a suffix match, so any prefix before these names is also kept.
            return key.EndsWith(@"FrontendExitCode") || key.EndsWith(@"OnSelectOutputModel") || key.EndsWith(@"OnWriteOutputModel");
        }
    }
}
