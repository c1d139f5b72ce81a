/*
 * Caches the integrity violations reported for each model, keyed by the raw connection string, in
 * a process-wide concurrent dictionary behind a singleton. On the first Get for a connection
 * string, GetViolationsFromModel opens the model read-only through the repository cached in
 * WeltaTroRepositoryStore. It keeps only violations whose category reaches the configured minimum,
 * and the result is stored as a list. Later calls return that stored list until Remove drops it,
 * so changes to the model show up only after Remove.
 */
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.Implementation.Configuration;
using AlraNex.Backend.Implementation.Utils;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Violation = AlraNex.Backend.DataContracts.Models.ViewModels.Violation;

// ReSharper disable once CheckNamespace
namespace AlraNex.EAAddin.Backend.Stores
{
    public class ViolationsStore
    {
        #region Fields
        private static readonly ConcurrentDictionary<string, List<Violation>> Dictionary =
            new ConcurrentDictionary<string, List<Violation>>(StringComparer.Ordinal);
        private static ViolationsStore _instance;
        #endregion

        #region .ctor
        private ViolationsStore()
        { }
        static ViolationsStore()
        {
            Instance = new ViolationsStore();
        }
        #endregion

        #region Properties
        public static ViolationsStore Instance
        {
            get => _instance;
            private set => _instance = value;
        }
        #endregion

        #region Public methods
      
        public IEnumerable<Violation> Get(string connectionString, ILogger logger)
        {
            try
            {
                if (connectionString == null)
                {
                    logger.LogWarning("Can't access item from dictionary using an empty key.");
                    return null;
                }
                // ToList runs the lazy iterator inside the factory, so the model is read once and
                // the stored list does not query it again on each enumeration.
                return Dictionary.GetOrAdd(connectionString, key => 
                            GetViolationsFromModel(connectionString, logger).ToList());
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex, message: ex.Message);
                throw;
            }
        }

        private IEnumerable<Violation> GetViolationsFromModel(string connectionString, ILogger logger)
        {
            var modelData = WeltaTroFactoryHelper.GetUmlFacadeFactory(
                connectionString, 
                null,
                AlraNex.Backend.DataContracts.Models.Configurations.ModelSources.EaFile |
                AlraNex.Backend.DataContracts.Models.Configurations.ModelSources.EaDbms |
                AlraNex.Backend.DataContracts.Models.Configurations.ModelSources.RawUmM,
                MelteBex.WeltaTro.Contracts.ReadOptions.Default,
                MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration.ConnectionMode.ReadOnly,
                WeltaTroRepositoryStore.Instance.Get(connectionString, logger));

            // A null factory result or a null violation sequence yields an empty sequence rather
            // than an error.
            var modelErrors = modelData?.WeltaTroFacade.GetModelIntegrityViolations();
            if (modelErrors != null)
            {
                using var it = modelErrors.GetEnumerator();

                while (it.MoveNext())
                {
                    var error = it.Current;
                    // The minimum category is read from configuration for each violation, so the
                    // filter uses whatever setting is current when the list is first built.
                    if (error.Error.Category >= AlraNexConfigurationSection.Instance.UIBehavior.MinimumReportedIntegrityViolationCategory)
                    {
                        // Id is a new GUID for each violation, so ids differ every time the list
                        // is rebuilt; ErrorCode is lowercase hex padded to at least eight digits,
                        // for example 255 gives 000000ff.
                        yield return new Violation()
                        {
                            Id = Guid.NewGuid().ToString(),
                            ElementGuid = error.Identifier.Id,
                            Category = error.Error.Category.ToString(),
                            ErrorCode = ((ulong)error.Error.ErrorCode).ToString("x8"),
                            ErrorMessage = error.Error.ErrorMessage,
                        };
                    }
                }
            }
        }

        public bool Remove(string connectionString, ILogger logger)
        {
            if (connectionString == null)
            {
                logger.LogWarning("Can't remove item from dictionary using an empty key.");
                return false;
            }

            return Dictionary.TryRemove(connectionString, out _); 

        }
        #endregion
    }
}
