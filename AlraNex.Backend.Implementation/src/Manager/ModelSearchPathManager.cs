using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.Implementation.Configuration;
using AlraNex.Configuration;
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.Manager
{
    /// <summary>
    /// Keeps the list of model files found under the configured search path, built once and rebuilt
    /// only on request.
    /// </summary>
    public class ModelSearchPathManager : IModelSearchPathService
    {
        #region Static single instance.

        public static readonly ModelSearchPathManager Instance = new ModelSearchPathManager();

        #endregion

        private static bool _isModelListLoaded;

        private List<string> _models;

        public List<string> Models
        {
            get { return _models; }
            set { _models = value; }
        }

        private ModelSearchPathManager()
        {
            Models = new();
            _isModelListLoaded = false;
        }

        /// <summary>
        /// If forced to refresh, then we need to update our list.  Also, if we haven't been initialized, then we need
        /// to go ahead and initialize.  (Same thing really.)
        /// </summary>
        /// <param name="forceRefresh">True to force update.</param>
        public void UpdateModelList(bool forceRefresh)
        {
            // Update only if needed.
            if (_isModelListLoaded && !forceRefresh)
            {
                return;
            }

            // A null path makes Directory.Exists return false, so an unset configuration yields an
            // empty list.
            ILogger log = LogManager.CreateLogger<ModelSearchPathManager>();
            var path = AlraNexConfigurationSection.Instance?.ModelSearchPath?.FilePath;
            var models = new List<string>();
            try
            {
                // Find all the files and load them into the list.
                if (Directory.Exists(path))
                {
                    // The wildcard only prefilters by name; the Where clause keeps just files
                    // whose extension is in the supported list, searching all subfolders.
                    var files = Directory.GetFiles(path, "*.*ea*", SearchOption.AllDirectories)
                        .Where(f => AlraNexConfiguration.FileNames.SupportedExtensions.Contains(Path.GetExtension(f) ?? ""));
                    foreach (string file in files)
                    {
                        models.Add(file);
                    }
                }
            }
            catch (Exception e)
            {
                // A missing or unreadable folder is not an error: the failure is logged at debug
                // level and the list ends up empty or partial.
                log.LogDebug(e, "Exception while retrieving model list from '{0}'", path);
            }
            finally
            {
                // Runs even after an exception, so the flag is set and later calls without
                // forceRefresh do not retry a failing path.
                Models = models;
                _isModelListLoaded = true;
            }
        }

    }
}
