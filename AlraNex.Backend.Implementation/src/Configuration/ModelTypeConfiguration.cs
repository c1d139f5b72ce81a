using AlraNex.DiffAndMerge.DataContracts;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Contracts;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Configurations;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Backend.Toolbox;
#endif

namespace AlraNex.Backend.Implementation.Configuration;

/// <summary>
/// Configuration abstraction layer for each model type
/// </summary>
public class ModelTypeConfiguration
{
    /// <summary>
    /// Delegate for checking if connection is active
    /// </summary>
    /// <param name="connectionString">Connection string</param>
    /// <returns>Returns true if connection can be used</returns>
    public delegate bool IsApplicableDelegate(string connectionString);

    public delegate bool MightBeApplicableDelegate(string connectionString);

    public delegate ConnectionDetails GetConnectionDetailsDelegate(string connectionString);


    /// <summary>
    /// Delegate for getting a FileInfo from a connection string
    /// </summary>
    /// <param name="connectionString">Connection string</param>
    /// <returns>Returns a FileInfo</returns>
    public delegate ModelFileInfo GetFileInfoDelegate(string connectionString);

    /// <summary>
    /// Delegate for reading model data
    /// </summary>
    /// <param name="modelType">Model type configuration</param>
    /// <param name="connectionString">Connection string</param>
    /// <param name="filters">Identifer filter, null when not filtering</param>
    /// <param name="options">Read options</param>
    /// <param name="repository">IIntermediateRepository of corresponding model facade</param>
    /// <returns>Model data read</returns>
    public delegate ModelData GetUmlFacadeFactoryDelegate(ModelTypeConfiguration modelType, string connectionString,
        IEnumerable<Identifier> filters, ReadOptions options, IIntermediateRepository repository,
        ConnectionMode mode);

    public delegate void LoadModelInternalProfilesDelegate(ModelTypeConfiguration modelType, string connectionString,
        ReadOptions options, IIntermediateRepository repository,
        ConnectionMode mode);

    public delegate ModelData UpdateUmlFacadeFactoryDelegate(ModelTypeConfiguration modelType,
        ModelData originalModel, ObjectId baseModelId, string connectionString,
        ConnectionMode mode);

    public delegate Exception? ValidateConnectionDelegate(ModelTypeConfiguration modelType, string connectionString,
        ConnectionMode mode);

    public delegate ObjectId PrepareOutputDelegate(ModelTypeConfiguration modelTypeA, string connectionStringA,
        ModelTypeConfiguration modelTypeOut, string connectionStringOut, IIntermediateRepository repository);

    public delegate bool CanEstablishConnectionDelegate(ModelTypeConfiguration modelType, string connectionString,
        out string errorMessage);

    public delegate string RemoveSchemaPrefixDelegate(string connectionString);

    public ModelTypeConfiguration()
    {
        Edition = Edition.Any;
        VisibleInUI = true;
        GetFileInfo = GetFileInfoImpl;
        IsApplicable = IsApplicableImpl;
        // Each default delegate below is a no-op or neutral value, so a model type only overrides
        // the behaviours it actually supports.
        LoadModelInternalProfiles = (_, _, _, _, _) => { };
        // The default returns null despite the non-nullable return type; callers get no model data
        // unless a model type replaces this delegate.
        GetUmlFacadeFactory = (_, _, _, _, _, _) => null!;
        UpdateUmlFacadeFactory = (_, _, _, _, _) => null!;
        ValidateConnection = (_, connectionString, mode) =>
        {
            // Only the open-to-open mode checks existence, and it checks the whole connection
            // string as a path, so a string still carrying its schema prefix fails here.
            if (mode.HasFlag(ConnectionMode.Read) && !File.Exists(connectionString))
            {
                return new FileNotFoundException(connectionString);
            }

            return null;
        };
        // An empty Id makes IsApplicableImpl always return false and leaves
        // GetConnectionStringWithSchema adding no prefix.
        Id = "";
        // By default no model type claims a connection string it cannot positively recognise.
        MightBeApplicable = _ => false;
        GetConnectionDetails = GetConnectionDetailsImpl;
        PrepareOutput = (_, _, _, _, _) => ObjectId.Empty;
        // Permissive by default: only a model type with a known fatal condition should report
        // false with a message.
        CanEstablishConnection = (ModelTypeConfiguration _, string _, out string errorMessage) =>
        {
            errorMessage = "";
            return true;
        };
        AccessTokenName = null;
        // The default derives the path from this instance's Id, so changing Id later changes what
        // is stripped.
        RemoveSchemaPrefix = RemoveSchemaPrefixFromConnectionStringImpl;
    }

    /// <summary>
    /// Gets a connection string with the concerning schema added/prepended 
    /// </summary>
    /// <param name="connectionString">A raw connection string</param>
    /// <returns>Connection string with the concerning schema added/prepended</returns>
    public string GetConnectionStringWithSchema(string connectionString)
    {
        // The prefix is stripped first, so a string already carrying the schema is not prefixed
        // twice.
        return Id + RemoveSchemaPrefix(connectionString);
    }

    /// <summary>
    /// The id for this configuration
    /// </summary>
    public string Id { get; set; }


    public bool IsFile { get; set; }
    public bool IsDatabase { get; set; }
    public string? ProviderName { get; set; }

    /// <summary>
    /// Model type title
    /// </summary>
    public string Title { get; set; } = null!;

    /// <summary>
    /// Flag value identifying this model source among the ModelSources set.
    /// </summary>
    public ModelSources ModelSourceFlag { get; set; }

    public bool VisibleInUI { get; set; }
    
    public Edition Edition { get; set; }

    public string? AccessTokenName { get; set; }

    /// <summary>
    /// Delegate to check if connection string is active
    /// </summary>
    public IsApplicableDelegate IsApplicable { get; set; } = null!;

    /// <summary>
    /// Looser check than IsApplicable; the default answers false for every string.
    /// </summary>
    public MightBeApplicableDelegate MightBeApplicable { get; set; } = null!;
    public GetFileInfoDelegate GetFileInfo { get; set; }
    public GetConnectionDetailsDelegate GetConnectionDetails { get; set; }

    /// <summary>
    /// Delegate to get model data
    /// </summary>
    public GetUmlFacadeFactoryDelegate GetUmlFacadeFactory { get; set; } = null!;

    public LoadModelInternalProfilesDelegate LoadModelInternalProfiles { get; set; } = null!;

    /// <summary>
    /// Preloads ModelData with additionally required data (like subdiagrams that are explained by a data element)
    /// </summary>
    public UpdateUmlFacadeFactoryDelegate UpdateUmlFacadeFactory { get; set; } = null!;

    public ValidateConnectionDelegate ValidateConnection { get; set; } = null!;

    /// <summary>
    /// Prepares an output model (e.g., create a new EA project file)
    /// </summary>
    public PrepareOutputDelegate PrepareOutput { get; set; } = null!;

    /// <summary>
    /// Checks if a write operation can be performed on the output model. Should only return false of a fatal error can't be avioded afterwards anyway (e.g., EA model is locked by another process)
    /// </summary>
    public CanEstablishConnectionDelegate CanEstablishConnection { get; set; } = null!;

    /// <summary>
    /// Signals whether the model type is capable to pick up in absence of the last saved type
    /// </summary>
    public bool IsFallback { get; set; } = false;

    /// <summary>
    /// Gets the path part without schema 
    /// </summary>
    /// <param name="connectionString">A connection string that may contain the model type's ID</param>
    /// <returns>The path part without the ID</returns>
    public RemoveSchemaPrefixDelegate RemoveSchemaPrefix { get; set; }

    /// <summary>
    /// Any failure building the file info, such as an invalid path, yields null instead of an
    /// exception, despite the non-nullable delegate return type.
    /// </summary>
    private ModelFileInfo? GetFileInfoImpl(string connectionString)
    {
        try
        {
            return new(RemoveSchemaPrefix(connectionString));
        }
        catch
        {
            // avoid expensive throwing
            return null;
        }
    }

    private bool IsApplicableImpl(string connectionString)
    {
        // The prefix match uses the culture-sensitive StartsWith overload and is case-sensitive
        // under the current culture; a null or empty string never matches.
        if (!string.IsNullOrEmpty(connectionString) && !string.IsNullOrEmpty(Id) &&
            connectionString.StartsWith(Id))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The final argument is always true for the default details.
    /// </summary>
    private ConnectionDetails GetConnectionDetailsImpl(string connectionString) =>
        new(connectionString, ProviderName, this.IsFile, this.IsDatabase, true, null);

    private string RemoveSchemaPrefixFromConnectionStringImpl(string connectionString) =>
        !string.IsNullOrEmpty(Id) && connectionString?.StartsWith(Id) == true ? connectionString.Substring(Id.Length) : connectionString;
}
