using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml;
using MelteBex.WeltaTro.Facades;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.Backend.DataContracts.Exceptions;
using AlraNex.Backend.Implementation.Configuration;
using AlraNex.Backend.Implementation.UserSessions;
using AlraNex.Backend.DataContracts.Models.Configurations;
using AlraNex.Backend.DataContracts.Utils;
using MelteBex.Components.ConfigurationStore;
using MelteBex.WeltaTro.Adapter.ReadEaProfile;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Converter.MyUmlAndEa;
using Microsoft.Extensions.Logging;
using MelteBex.WeltaTro.Facade;


namespace AlraNex.Backend.Implementation.Utils;

public sealed class WeltaTroFactoryHelper : IDisposable
{
    private const string ModelKind = "MyUml";

    private static readonly ILogger logger = LogManager.CreateLogger<WeltaTroFactoryHelper>();

    public IIntermediateRepository GlobalRepository { get; set; }

    public WeltaTroFactoryHelper(IIntermediateRepository repository = null)
    {
        // Registers code-page encodings, which .NET 8 does not include by default; this runs
        // before any repository or profile is loaded.
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        if (repository != null)
        {
            GlobalRepository = repository;
        }
        else
        {
            Reset();
        }
    }

    public void Reset()
    {
        // Clears and disposes the current repository before replacing it; anything still holding
        // the old repository must not keep using it.
        Dispose();
        GlobalRepository = CreateRepositoryWithProfiles();
    }

    public static IIntermediateRepository CreateRepositoryWithProfiles()
    {
        var repository = IntermediateRepositoryFactory.CreateIntermediateRepository(ModelKind);
        InitializeProfileReader(repository);
        return repository;
    }

    public static EaProfileReader InitializeProfileReader(IIntermediateRepository repository)
    {
        var profileReader = new EaProfileReader(repository.UmlProfileStore);
        var mdgTechnologiesPath = GetMdgTechnologiesPath();
        // The configured MDG technology folder is optional; without it only the profiles the
        // reader already knows are loaded.
        if (!string.IsNullOrEmpty(mdgTechnologiesPath))
        {
            profileReader.AddMdgTechnologyFolder(mdgTechnologiesPath);
        }
        profileReader.LoadProfilesIntoStore();
        return profileReader;
    }

    public static string GetMdgTechnologiesPath()
    {
        var settings = ConfigurationStoreFactory.Create();
        return settings.MdgTechnologiesPath;
    }

    /// <summary>
    /// Runs the callback only when the model type behind the connection string is allowed for the
    /// current edition. Otherwise it throws InvalidDatabaseException. Only the sanitized connection
    /// string is logged.
    /// </summary>
    private static T WithModelTypeConfiguration<T>(string connectionString, ModelSources allowedProviders, Func<ModelTypeConfiguration, T> processModelTypeConfiguration)
    {
        var cleanConnectionString = connectionString?.SanitizeConnectionStringIgnoreCase();
        try
        {
            // retrieve the modelTypeConfiguration
            var modelTypeConfiguration = ModelSourceConfig.GetModelTypeConfiguration(connectionString);
            // check if access is allowed
            var isAllowedModelType = ModelSourceConfig.IsAllowedModelType(modelTypeConfiguration, allowedProviders, UserSessionManager.CurrentEdition);
            if (isAllowedModelType)
            {
                return processModelTypeConfiguration(modelTypeConfiguration);
            }
            
            // Exception :-)
            logger.LogError("Trying to access '" + cleanConnectionString + "' which is not allowed.");
            throw new InvalidDatabaseException("Trying to access '" + cleanConnectionString + "' which is not allowed.");
        }
        catch (OperationCanceledException)
        {
            logger.LogInformation("Operation cancelled by the user.");
            throw;
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, "Exception while creating uml factory for connection string '" + cleanConnectionString + "'");
            throw;
        }
    }

    /// <summary>
    /// filters is accepted but not passed on.
    /// </summary>
    public static void LoadModelInternalProfiles(string connectionString, IEnumerable<Identifier> filters, ModelSources allowedProviders, ReadOptions options, ConnectionMode mode, IIntermediateRepository repository)
    {
        WithModelTypeConfiguration(connectionString, allowedProviders, (modelTypeConfiguration) => {
            modelTypeConfiguration.LoadModelInternalProfiles(modelTypeConfiguration, modelTypeConfiguration.RemoveSchemaPrefix(connectionString), options, repository, mode);
            return true;
        });
    }

    public static ModelData GetUmlFacadeFactory(string connectionString, IEnumerable<Identifier> filters, ModelSources allowedProviders, ReadOptions options, ConnectionMode mode, IIntermediateRepository repository)
    {
        return WithModelTypeConfiguration(connectionString, allowedProviders, (modelTypeConfiguration) => {
            return modelTypeConfiguration.GetUmlFacadeFactory(modelTypeConfiguration, modelTypeConfiguration.RemoveSchemaPrefix(connectionString), filters, options, repository, mode);
        });
    }

    /// <summary>
    /// With leaveOpen the caller owns the open connection and must call Save on the wrapper.
    /// Without it the connection is closed on return, and the wrapper has no writer to save with.
    /// </summary>
    public UmlFactoryWrapper GetUmlFacadeFactory(ConnectionInfo connectionInfo, bool leaveOpen = false)
    {
        DbConnection connection = null;
        try
        {
            connection = EaDbConnectionProvider.OpenNewDbConnection(connectionInfo);

            using (var eaDbWholeModelReader = new EaDbWholeModelReader(connectionInfo.ProviderName, connection))
            {
                // Model-internal profiles are read from this database and added to the store
                // before the model is converted, so the conversion can resolve their stereotypes.
                EaProfileReader profileReader = InitializeProfileReader(GlobalRepository);
                profileReader.AddEAInternalProfiles(eaDbWholeModelReader);
                profileReader.LoadProfilesIntoStore();
                // get into UML
                var mainViewId = GlobalRepository.Read(new ToUmlConverter(eaDbWholeModelReader));
#if OTHER_VERSION // left out (README): 021 EaDbWriter needs ISqlProcessor, ErrorCollector and 39 *Processor classes that exist nowhere; built: UmlEaDbWriter
                var store = new EaDbWriter(connectionInfo.ProviderName, connection, mdrToRead =>
                    new ToEaDbConverter(mdrToRead));
#else
                var store = new UmlEaDbWriter(connectionInfo.ProviderName, connection, mdrToRead =>
                    new ToEaDbConverter(mdrToRead));
#endif
                var view = GlobalRepository.GetView(mainViewId, store);

#if OTHER_VERSION // left out (README): 012 MyUmlFacadeFactory's IWeltaTroFactory generation does not match 016's facade contracts; built: 034 WeltaTroFacadeFactory
                var factory = MyUmlFacadeFactory.CreateFactory(view, false);
#else
                var factory = WeltaTroFacadeFactory.CreateFacade(view, false);
#endif

                UmlFactoryWrapper wrapper = new UmlFactoryWrapper(factory);

                if (leaveOpen)
                {
                    wrapper.Writer = store;
                    wrapper.Connection = connection;
                    wrapper.Factory = factory;
                }

                return wrapper;
            }
        }
        finally
        {
            // Close connection
            if (connection != null && !leaveOpen)
            {
                connection.Close();
                connection.Dispose();
            }
        }
    }

    public static ConnectionInfo ResolveConnectionString(string dbProvider, string connectionString,
        bool suppressValidationException)
    {
        // "Database" means no explicit provider, so resolution falls back to its default.
        if (dbProvider == "Database")
        {
            dbProvider = null;
        }
        return EaDbConnectionProvider.ResolveConnectionString(dbProvider, connectionString, suppressValidationException);
    }

    public static ModelData UpdateUmlFactory(ModelData originalModel, ObjectId baseModelId, string connectionString, ModelSources allowedProviders, ConnectionMode mode)
    {
        var cleanConnectionString = connectionString?.SanitizeConnectionStringIgnoreCase();
        logger.LogDebug("Updating Factory to " + cleanConnectionString + "...");


        if (originalModel == null)
        {
            throw new ArgumentNullException(nameof(originalModel), "Model must not be null");
        }

        // Dispose original database connection
#if OTHER_VERSION // the built 055 ModelData has no Connection property (the left-out ModelData.2 has); its CloseConnection does this job
        if (originalModel.Connection != null)
        {
            try
            {
                originalModel.Connection.Close();
                originalModel.Connection.Dispose();
                originalModel.Connection = null;
                logger.LogDebug("Closed existing DB connection");
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex, "Exception while closing original connection for '" + cleanConnectionString + "'.");
            }
        }
#else
        originalModel.CloseConnection();
#endif
        try
        {
            // retrieve the modelTypeConfiguration
            var modelTypeConfiguration = ModelSourceConfig.GetModelTypeConfiguration(connectionString);
            // check if access is allowed
            var isAllowedModelType = ModelSourceConfig.IsAllowedModelType(modelTypeConfiguration, allowedProviders, UserSessionManager.CurrentEdition);
            if (isAllowedModelType)
            {
                // Create new factory
                return modelTypeConfiguration.UpdateUmlFacadeFactory(modelTypeConfiguration, originalModel, baseModelId, modelTypeConfiguration.RemoveSchemaPrefix(connectionString), mode);
            }

            // Exception :-)
            logger.LogError("No valid configuration found for connection string '" + cleanConnectionString + "'. Could not prepare model for writing.");
            throw new InvalidDatabaseException("Trying to access '" + cleanConnectionString + "' which is not allowed.");
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, "Exception while updating uml factory for connection string '" + cleanConnectionString + "'");
            throw;
        }
    }

    public void Dispose()
    {
        if (GlobalRepository != null)
        {
            GlobalRepository?.Clear();
            GlobalRepository?.Dispose();
            GlobalRepository = null;
            // Forces a collection after the repository is released, which can pause the calling
            // thread.
            GC.Collect();
        }
    }
}
