using Microsoft.Extensions.Logging;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Extensions;
using AlraNex.ModelSourceConnector.Contract;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Adapter.ReadEaProfile;
using MelteBex.WeltaTro.ModelViews;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade;
using MelteBex.Components.ConfigurationStore;
using System;

namespace AlraNex.ModelSourceConnector;

/// <summary>
/// Use this public interface to get a <see cref="WeltaTroFacade"/> for your connection string. 
/// He supports all valid connection strings that works with Alranex!
/// <para>If you want to get the model's <see cref="ModelSourceInfo"/> use  <see cref="ModelSourceFactory"/> class</para>
/// </summary>
public sealed class WeltaTroFactoryHelper : IDisposable, IModelLoading
{
    private readonly ILogger _logger;
    private readonly ILoggerFactory _loggerFactory;

    
    /// <summary>
    /// Null only after Dispose. Reset and the constructor leave it set.
    /// </summary>
    public IIntermediateRepository? GlobalRepository { get; set; }
    private readonly IAllowedModelSourceResolver _allowedModelSourceResolver;

    /// <summary>
    ///  Creates a Factory with for a repository with profiles and an option to reuse an existing repository.
    /// </summary>
    /// <param name="loggerFactory">An logger factory</param>
    /// <param name="repository">(optional) an existing reusable repository</param>
    public WeltaTroFactoryHelper(IAllowedModelSourceResolver allowedModelSourceResolver, ILoggerFactory loggerFactory, IIntermediateRepository? repository = null)
    {
        _allowedModelSourceResolver = allowedModelSourceResolver;
        _loggerFactory = loggerFactory;
        _logger = loggerFactory.CreateLogger<WeltaTroFactoryHelper>();
        
        // Registers the code-page encodings, which .NET does not provide by default, before any
        // repository or profile reader is created below.
        System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
        // A repository passed in is used as it is, and no profiles are loaded into it here. Only a
        // missing one is built with profiles through Reset.
        if (repository == null)
            Reset();
        else
            GlobalRepository = repository;
    }

    /// <summary>
    /// Set internal <see cref="WeltaTroFacade"/> resources free again. Null connection strings are handled without exception.
    /// </summary>
    /// <param name="model"><see cref="ModelData"/> having to be released again</param>
    /// <param name="baseModelId">Model's base id<see cref="ObjectId"/></param>
    /// <param name="connectionString">ConnectionString the model is based on</param>
    public void ReCloseConnection(ModelData model, ObjectId baseModelId, string connectionString)
    {
        // Reopens the model read-only through UpdateUmlFactory and closes it again. Any failure,
        // including one from resolving the connection string, is logged as a warning and never
        // reaches the caller.
        try
        {
            UpdateUmlFactory(model, baseModelId, connectionString, ConnectionMode.ReadOnly).CloseConnection();
        }
        catch (Exception e)
        {
            _logger.LogWarning(e);
        }
    }

    /// <summary>
    /// Resets this instance
    /// </summary>
    public void Reset()
    {
        // Dispose runs first so the previous repository is cleared and released before a new one
        // replaces it.
        Dispose();
        GlobalRepository = CreateRepositoryWithProfiles();
    }

    /// <summary>
    ///  Creates a IntermediateRepository with profiles loaded form the software installation. 
    /// </summary>
    /// <returns>A repository with all available profiles</returns>
    public static IIntermediateRepository CreateRepositoryWithProfiles()
    {
        var repository = IntermediateRepositoryFactory.CreateIntermediateRepository("MyUml");
        // Profiles are loaded into the repository's profile store before it is handed out.
        InitializeProfileReader(repository);

        return repository;
    }

    /// <summary>
    ///  Creates a profile reader, loads the profiles and sets this profiles to the repository. 
    /// </summary>
    public static EaProfileReader InitializeProfileReader(IIntermediateRepository repository)
    {
        var profileReader = new EaProfileReader(repository.UmlProfileStore);

        var mdgTechnologiesPath = GetMdgTechnologiesPath();
        // With a null or empty MDG technologies path, no extra folder is added and profiles are
        // loaded without it.
        if (!string.IsNullOrEmpty(mdgTechnologiesPath))
        {
            profileReader.AddMdgTechnologyFolder(mdgTechnologiesPath);
        }

        // Folders must be added before this call, because loading happens only here.
        profileReader.LoadProfilesIntoStore();

        return profileReader;
    }

    /// <summary>
    ///  Get Mdg Technologies path in from configuration. 
    /// </summary>
    public static string GetMdgTechnologiesPath()
    {
        var configStore = ConfigurationStoreFactory.Create();
        return configStore.MdgTechnologiesPath;
    }

    /// <summary>
    /// Loads the model internal profiles for supported types.
    /// </summary>
    /// <param name="connectionString">ConnectionString the model is based on</param>
    /// <param name="mode">The mode. <see cref="ConnectionMode.ReadOnly"/> <see cref="ConnectionMode.ReadWrite"/> <see cref="ConnectionMode.Insert"/></param>
    /// <param name="repository">Intermediate Repository provides a in-Memory UML Model with the profiles of the model.</param>
    public void LoadModelInternalProfiles(string connectionString, ConnectionMode mode, IIntermediateRepository repository)
    {
        // Each call builds a new factory that picks the source type from the connection string, so
        // no per-source state is kept between calls.
        var modelSourceFactory = new ModelSourceFactory(_allowedModelSourceResolver, _loggerFactory);
        var validator = modelSourceFactory.GetModelSourceValidator(connectionString);
        validator.LoadModelInternalProfiles(connectionString, repository, mode);
    }

    /// <summary>
    /// Gets the Uml facade.
    /// </summary>
    /// <param name="connectionString">ConnectionString the model is based on</param>
    /// <param name="viewFilter"><see cref="ViewFilter"/> defining what to exclude from the model during the reading process</param>
    /// <param name="options">Optional <see cref="ReadOptions"/> to modify the behaviour of the internal reader.
    /// By default, the InsideCluster filter is used with the default set of stereotypes.</param>
    /// <param name="mode">The mode. <see cref="ConnectionMode.ReadOnly"/> <see cref="ConnectionMode.ReadWrite"/> <see cref="ConnectionMode.Insert"/></param>
    /// <param name="repository">Intermediate Repository provides a in-Memory UML Model with the profiles of the model.</param>
    public ModelData GetUmlFacadeFactory(
        string connectionString,
        ViewFilter viewFilter,
        ReadOptions options,
        ConnectionMode mode,
        IIntermediateRepository repository)
    {
        var modelSourceFactory = new ModelSourceFactory(_allowedModelSourceResolver, _loggerFactory);
        var validator = modelSourceFactory.GetModelSourceValidator(connectionString);
        return validator.GetUmlFacadeFactory(viewFilter, options, repository, mode);
    }

    /// <summary>
    /// Updates the WeltaTro facade. (empty the old model and get the new one into the same repository)
    /// </summary>
    /// <param name="connectionString">ConnectionString the model is based on</param>
    /// <param name="originalModel">The original model.</param>
    /// <param name="baseModelId">The base model identifier.</param>
    /// <param name="mode">The mode. <see cref="ConnectionMode.ReadOnly"/> <see cref="ConnectionMode.ReadWrite"/> <see cref="ConnectionMode.Insert"/></param>
    public ModelData UpdateUmlFactory(ModelData originalModel, ObjectId baseModelId, string connectionString, ConnectionMode mode)
    {
        // The connection string is sanitized before it is logged, here and in the warning below.
        _logger.LogDebug("Updating Factory to " + connectionString.SanitizeConnectionStringIgnoreCase() + "...");
        
        ArgumentNullException.ThrowIfNull(originalModel, nameof(originalModel));
        // The old connection is closed before the new source is resolved. It therefore stays
        // closed even if resolving or updating fails below.
        originalModel.CloseConnection();
        try
        {
            var modelSourceFactory = new ModelSourceFactory(_allowedModelSourceResolver, _loggerFactory);
            var validator = modelSourceFactory.GetModelSourceValidator(connectionString);
            // Passes the connection string as resolved into ConnectionDetails, not the raw
            // argument.
            return validator.UpdateUmlFacadeFactory(originalModel, baseModelId, validator.ModelSourceInfo.ConnectionDetails.ConnectionString, mode);
        }
        catch (Exception e)
        {
            _logger.LogWarning(e, "Exception while updating uml factory for connection string '" + connectionString.SanitizeConnectionStringIgnoreCase() + "'");
            // Rethrows after logging, so callers still get the original exception and stack.
            throw;
        }
    }

    ModelData IModelLoading.GetFactory(string connectionString, ConnectionMode mode, IIntermediateRepository repository)
        => GetUmlFacadeFactory(connectionString, null, ReadOptions.Default, mode, repository);

    ModelData IModelLoading.UpdateFactory(ModelData readModelData, ObjectId readObjectId, string connectionString, ConnectionMode mode)
        => UpdateUmlFactory(readModelData, readObjectId, connectionString, mode);

    /// <summary>
    /// clears and sets the Original to null 
    /// </summary>
    public void Dispose()
    {
        // Setting GlobalRepository to null at the end makes a second Dispose do nothing.
        if (GlobalRepository != null)
        {
            // The repository is emptied before it is disposed.
            GlobalRepository?.Clear();
            ((IDisposable?) GlobalRepository)?.Dispose();
            GlobalRepository = null;
            // Forces a collection so the memory of the released model is reclaimed right away.
            GC.Collect();
        }
    }
}
