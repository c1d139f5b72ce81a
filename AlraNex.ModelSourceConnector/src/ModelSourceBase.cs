using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.ModelSourceConnector.Contract;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Adapter.ReadEaProfile;
using MelteBex.WeltaTro.ModelViews;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade;
using Microsoft.Extensions.Logging;

/// <summary>
/// Base for every model source. Subclasses set schema, type description and flags in their
/// constructors. InitModelSourceInfo fills ModelSourceInfo for one connection string.
/// </summary>
internal abstract class ModelSourceBase : IModelSourceValidator
{
    protected readonly ILogger Logger;

    public ModelSourceInfo ModelSourceInfo { get; private set; }

    public abstract ModelData GetUmlFacadeFactory(ViewFilter? viewFilter, ReadOptions options, IIntermediateRepository repository, ConnectionMode adapter);

    internal ModelSourceBase(ILogger logger)
    {
        Logger = logger;
        // VisibleInUI defaults to true, and a source hides itself by setting it to false. The
        // schema starts empty until a subclass sets it.
        ModelSourceInfo = new ModelSourceInfo
        {
            VisibleInUI = true,
            ModelSchema = string.Empty
        };
    }

    /// <summary>
    /// Initializes the model source information.
    /// </summary>
    /// <param name="connectionString">The connection string.</param>
    public virtual void InitModelSourceInfo(string? connectionString)
    {
        // Null is treated as empty, so ResolveConnectionDetails never receives null.
        connectionString ??= string.Empty;

        var connectionDetails = ResolveConnectionDetails(connectionString);
        // ConnectionDetails is replaced on every call, even when the validation result below is
        // kept.
        ModelSourceInfo.ConnectionDetails = connectionDetails;
        // A result other than Unknown is kept as it is. A second call with another string updates
        // the details but does not re-evaluate them, and skips the cloud check too.
        if (ModelSourceInfo.ModelSourceValidationResult != ModelSourceValidationResult.Success)
        {
            return;
        }
        if (!connectionDetails.IsValid)
        {
            // An invalid file path whose file is missing gets ErrorFileNoExit. Any other invalid
            // string gets ErrorInvalidConnectionString.
            if (connectionDetails.IsFile && !connectionDetails.FileExists)
            {
                ModelSourceInfo.ModelSourceValidationResult = ModelSourceValidationResult.FileDoesNotExist;
            }
            else
            {
                ModelSourceInfo.ModelSourceValidationResult = ModelSourceValidationResult.InvalidConnectionString;
            }
        }

        // This runs after the validity check, so SourceIsCloud overrides an error result set
        // above.
        if (connectionDetails.IsCloud)
        {
            ModelSourceInfo.ModelSourceValidationResult = ModelSourceValidationResult.CloudConnectionNotAllowed;
        }
    }

    /// <summary>
    /// Loads the internal profiles of a UML model to the intermediate repository, if the modelsource can handle internal profiles
    /// <para>Sparx Enterprise Architect based connection strings can load stereotypes from the database</para>
    /// </summary>
    /// <param name="connectionString">ConnectionString of the targeted model</param>
    /// <param name="repository">IIntermediateRepository with the <see cref="RepositoryExtension.EmptyModel"/> Model,
    /// will be extended with a copy of the profile root of the EA database</param>
    /// <param name="adapter"> which mode to open the database in</param>
    public virtual void LoadModelInternalProfiles(string connectionString, IIntermediateRepository repository, ConnectionMode adapter)
    {
        // Do nothing
    }

    /// <summary>
    /// This will be called when the model has been found a modifiable source and closes the underlying source (e.g. database)
    /// and reopens it in Write mode
    /// </summary>
    /// <param name="model">Model to reuse</param>
    /// <param name="baseModelId">Model's base id</param>
    /// <param name="connectionString">Connection string</param>
    /// <param name="adapter">Read/Readwrite/Insert</param>
    /// <returns>ModelData</returns>
    public virtual ModelData UpdateUmlFacadeFactory(ModelData model, ObjectId baseModelId, string connectionString, ConnectionMode adapter)
        => null!;

    /// <summary>
    /// Prepares the model source for storing blocks into a model at the end of the process
    /// </summary>
    /// <param name="modelSourceInfo">ModelSourceInfo of the model to output</param>
    /// <param name="repository">IntermediateRepository e.g. form the original model which should carry the output</param>
    /// <returns>ObjectId</returns>
    public virtual ObjectId PrepareOutput(ModelSourceInfo modelSourceInfo, IIntermediateRepository repository) => ObjectId.Empty;

    /// <summary>
    ///  Checks an connection string of the model source is active.
    /// </summary>
    /// <param name="connectionString">ConnectionString of the model source file</param>
    /// <param name="error">Error as string when the connection could not be established</param>
    /// <returns>True if the connection can established</returns>
    public virtual bool CanEstablishConnection(string connectionString, out string error)
    {
        // The base always reports success with an empty error.
        error = "";
        return true;
    }

    /// <summary>
    /// Checks if the model is valid.
    /// </summary>
    /// <param name="connectionMode">The mode.</param>
    /// <returns>. <see cref="ConnectionMode.ReadOnly"/> <see cref="ConnectionMode.ReadWrite"/> <see cref="ConnectionMode.Insert"/> </returns>
    public virtual Exception? ValidateConnection(ConnectionMode connectionMode)
    {
        // Only a mode containing the ReadWrite flag requires the file to exist. Every other mode,
        // ReadOnly included, returns null.
        if (connectionMode.HasFlag(ConnectionMode.ReadWrite) && !File.Exists(ModelSourceInfo.ConnectionDetails.ConnectionString))
        {
            return new FileNotFoundException(ModelSourceInfo.ConnectionDetails.ConnectionString);
        }
        return null;
    }

    public virtual bool IsApplicable(string source)
    {
        // The base never claims a connection string, so each concrete source must override this to
        // be selected.
        return false;
    }

    protected abstract ConnectionDetails ResolveConnectionDetails(string clientConnection);

}
