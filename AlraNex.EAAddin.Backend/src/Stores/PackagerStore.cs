/*
 * Caches one Packager per connection string in a process-wide concurrent dictionary, reached
 * through a singleton created in the static constructor. Keys are the connection string with each
 * character that is invalid in file names replaced by an underscore. On first request a Packager
 * is built from the logger factory, the raw connection string, a new WeltaTroModelLoading and the
 * repository that WeltaTroRepositoryStore caches for that same string. ExportManifest writes the
 * cached packager's manifest to a file and returns 0, or returns 2 when no text came back.
 */
using AlraNex.Backend.Implementation.Utils;
using AlraNex.Packager;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

// ReSharper disable once CheckNamespace
namespace AlraNex.EAAddin.Backend.Stores
{
    public class PackagerStore
    {
        #region Fields
        private static readonly ConcurrentDictionary<string, Packager.Packager> Dictionary =
            new ConcurrentDictionary<string, Packager.Packager>(StringComparer.Ordinal);
        private static PackagerStore _instance;
        #endregion

        #region .ctor
        private PackagerStore()
        {}
        static PackagerStore()
        {
            Instance = new PackagerStore();
        }
        #endregion

        #region Properties
        public static PackagerStore Instance
        {
            get => _instance;
            private set => _instance = value;
        }
        #endregion

        #region Public methods
      
        public Packager.Packager Get(string connectionString, ILoggerFactory loggerFactory)
        {
            var logger = loggerFactory.CreateLogger<PackagerStore>();
            try
            {
                if (connectionString == null)
                {
                    logger.LogWarning("Can't access item from dictionary using an empty key.");
                    return null;
                }
                // Under concurrent first calls with one key, GetOrAdd may run the factory more
                // than once, but only one Packager is stored and returned to every caller.
                return Dictionary.GetOrAdd(SanitizeConnectionString(connectionString),
                    key => new Packager.Packager(loggerFactory, 
                        connectionString, 
                        new WeltaTroModelLoading(),
                        WeltaTroRepositoryStore.Instance.Get(connectionString, logger)));
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex, message: ex.Message);
                throw;
            }
        }


        /// <summary>
        /// Removes only the cached packager; the repository in WeltaTroRepositoryStore stays
        /// cached and must be removed there.
        /// </summary>
        public bool Remove(string connectionString, ILogger logger)
        {
            if (connectionString == null)
            {
                logger.LogWarning("Can't remove item from dictionary using an empty key.");
                return false;
            }

            return Dictionary.TryRemove(SanitizeConnectionString(connectionString), out _); 

        }
        #endregion

        /// <summary>
        /// Distinct strings can collide: "a:b" and "a*b" both become "a_b" wherever ':' and '*' are
        /// invalid file name characters, and then share one cached Packager.
        /// </summary>
        public static string SanitizeConnectionString(string connectionString)
        {
            var result = connectionString;
            foreach (var c in Path.GetInvalidFileNameChars())
            {
                result = result.Replace(c, '_');
            }

            return result;
        }

        public static int ExportManifest(ILoggerFactory loggerFactory, string connectionString, string filePath)
        {
            // Null when Get returned null for a null connection string; a null or whitespace
            // manifest writes no file.
            var result = PackagerStore.Instance.Get(connectionString, loggerFactory)?.ExportManifest(true);
            if (!string.IsNullOrWhiteSpace(result))
            {
                File.WriteAllText(filePath, result);
                return 0;
            }

            return 2;
        }
    }
}
