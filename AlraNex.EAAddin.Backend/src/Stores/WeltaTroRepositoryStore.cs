/*
 * Keeps one intermediate repository per raw connection string in a process-wide concurrent
 * dictionary behind a singleton, and hands it to PackagerStore and ViolationsStore. Each
 * repository is created with profiles, and the ReferenceData instance is added to its model
 * injections. Remove takes the repository out and disposes it; the other stores that were given it
 * are not cleared here.
 */
using AlraNex.Backend.Implementation.Utils;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Concurrent;

// ReSharper disable once CheckNamespace
namespace AlraNex.EAAddin.Backend.Stores
{
    class WeltaTroRepositoryStore
    {
        #region Fields
        private static readonly ConcurrentDictionary<string, IIntermediateRepository> Dictionary =
            new ConcurrentDictionary<string, IIntermediateRepository>(StringComparer.Ordinal);
        private static WeltaTroRepositoryStore _instance;
        #endregion

        #region .ctor
        private WeltaTroRepositoryStore()
        { }
        static WeltaTroRepositoryStore()
        {
            Instance = new WeltaTroRepositoryStore();
        }
        #endregion

        #region Properties
        public static WeltaTroRepositoryStore Instance
        {
            get => _instance;
            private set => _instance = value;
        }
        #endregion

        #region Public methods
      
        public IIntermediateRepository Get(string connectionString, ILogger logger)
        {
            try
            {
                if (connectionString == null)
                {
                    logger.LogWarning("Can't access item from dictionary using an empty key.");
                    return null;
                }
                // The factory ignores the key, so every repository is built the same way and only
                // the connection string separates the cached entries.
                return Dictionary.GetOrAdd(connectionString, key =>
                {
                    // The "MyUml" scheme injects no reference data; the packager keeps its
                    // configuration and base path under the reference data root.
                    var repository = WeltaTroFactoryHelper.CreateRepositoryWithProfiles();
                    repository.ModelInjections.Add(ReferenceData.Instance);
                    return repository;
                });
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex, message: ex.Message);
                throw;
            }
        }


        public bool Remove(string connectionString, ILogger logger)
        {
            if (connectionString == null)
            {
                logger.LogWarning("Can't remove item from dictionary using an empty key.");
                return false;
            }

            // Dispose runs only for the caller that actually removed the entry, so concurrent
            // calls here dispose a repository at most once; an absent key returns false.
            if(Dictionary.TryRemove(connectionString, out var repository))
            {
                repository?.Dispose();
                return true;
            }
            return false;
        }
        #endregion
    }
}
