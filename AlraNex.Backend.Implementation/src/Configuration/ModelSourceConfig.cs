/*
 * Maps the model source connector's ModelSourceInfo entries onto backend ModelTypeConfiguration
 * objects, and answers questions about connection strings, through a ModelSourceFactory built anew
 * on every call. Factory() reads this session's allowed read and write sources from
 * SessionFileManager, so results follow the current session rather than a cached list. Connection
 * strings pass through Strip, which drops a "…://" schema prefix, before they reach the
 * connector's validator. Each configuration's delegates validate the string they receive when they
 * are called, rather than reusing the info they were built from. Flags cross between the two
 * ModelSources enums by a cast through ulong.
 */
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Configurations;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.ModelSourceConnector;
using AlraNex.ModelSourceConnector.Contract;
using MelteBex.WeltaTro.ModelViews;
using Microsoft.Extensions.Logging.Abstractions;
using ContractSources = AlraNex.ModelSourceConnector.Contract.ModelSources;
using ModelSources = AlraNex.Backend.DataContracts.Models.Configurations.ModelSources;

namespace AlraNex.Backend.Implementation.Configuration;

/// <summary>
/// The model types the backend knows, one <see cref="ModelTypeConfiguration"/> per model source of
/// the model source connector (043). Both ModelSources enums use the same bit for each source.
/// </summary>
public static class ModelSourceConfig
{
    /// <summary>The object id model type (connection string: a model id of the repository).</summary>
    public static ModelTypeConfiguration ObjectId => Create(Factory().GetAllowedModelSourceInfos().First(i => i.ModelSourceFlag == ContractSources.Oid));

    /// <summary>
    /// The result describes whatever source the validator picks for the stripped string.
    /// </summary>
    public static ModelTypeConfiguration GetModelTypeConfiguration(string connectionString)
        => Create(Validator(connectionString).ModelSourceInfo);

    /// <summary>
    /// Builds a configuration for every source the factory allows in this session, then keeps those
    /// that pass IsAllowedModelType for the given flags and edition.
    /// </summary>
    public static IEnumerable<ModelTypeConfiguration> GetAllowedModelTypeConfigurations(ModelSources allowedModelSources, Edition edition)
        => Factory().GetAllowedModelSourceInfos().Select(Create).Where(m => IsAllowedModelType(m, allowedModelSources, edition));

    /// <summary>The empty model and an object id name a model already in the repository: 043 always reads them, the backend enum has no flag for them.</summary>
    public static bool IsAllowedModelType(ModelTypeConfiguration modelType, ModelSources allowedModelSources, Edition edition)
        => modelType != null && modelType.ModelSourceFlag != ModelSources.None
           && ((allowedModelSources & modelType.ModelSourceFlag) == modelType.ModelSourceFlag || (ContractSources)(ulong)modelType.ModelSourceFlag is ContractSources.Oid or ContractSources.Empty)
           && (modelType.Edition == Edition.Any || modelType.Edition.HasFlag(edition));

    /// <summary>
    /// Checked on the stripped string, so a schema prefix does not hide the file type.
    /// </summary>
    public static bool IsQea(string connectionString) => ModelSourceFactory.IsQea(Strip(connectionString));

    /// <summary>
    /// Recognised by the validator's EapxNoLongerSupported result, not by the extension; any other
    /// result, Success included, gives false.
    /// </summary>
    public static bool IsEap(string connectionString)
        => Validator(connectionString).ModelSourceInfo.ModelSourceValidationResult == ModelSourceValidationResult.EapxNoLongerSupported;

    /// <summary>EA itself opens its files and DBMS repositories.</summary>
    public static bool IsOpenableWithEA(IConfigurationItem item)
        => item != null && (GetModelTypeConfiguration(item.ConnectionString).ModelSourceFlag & (ModelSources.EaFile | ModelSources.EaDbms)) != 0;

    /// <summary>043 takes connection strings without the schema prefix the backend may add.</summary>
    private static string Strip(string connectionString)
    {
        var schema = Factory().GetAllowedModelSourceInfos().Select(i => i.ModelSchema)
            .FirstOrDefault(s => s.EndsWith("://") && connectionString?.StartsWith(s, StringComparison.OrdinalIgnoreCase) == true);
        // With no matching schema the string comes back unchanged, null included.
        return schema == null ? connectionString : connectionString.Substring(schema.Length);
    }

    /// <summary>
    /// Builds a new factory and validator on each call; nothing is kept between calls.
    /// </summary>
    private static IModelSourceValidator Validator(string connectionString) => Factory().GetModelSourceValidator(Strip(connectionString));

    /// <summary>The sources 043 may use are the ones this session may read and write (licence options included).</summary>
    private static ModelSourceFactory Factory()
    {
        // The read and write flags are fetched again on every call, so a changed session or
        // licence takes effect on the next call.
        var resolver = new AllowedModelSourceResolver();
        resolver.Init((ContractSources)(ulong)SessionFileManager.GetAllowedModelSourcesForRead(),
            (ContractSources)(ulong)SessionFileManager.GetAllowedModelSourcesForWrite());
        // Falls back to NullLoggerFactory when LogManager has no factory, so the connector always
        // receives a logger factory.
        return new ModelSourceFactory(resolver, LogManager.LoggerFactory ?? NullLoggerFactory.Instance);
    }

    private static ModelTypeConfiguration Create(ModelSourceInfo info)
    {
        // A ulong keeps all 64 flag bits when the value moves between the two enums.
        var modelSourceFlags = (ulong)info.ModelSourceFlag;
        var details = info.ConnectionDetails;
        // Id is the schema only when it ends in "://", otherwise empty. When the connector gives
        // no details, IsFile is set for EaFile, Mpms, Mdxml or RawUmM, and IsDatabase only for
        // exactly EaDbms. IsApplicable is true when validating the given string selects the same
        // source flag as this info.
        return new ModelTypeConfiguration
        {
            Id = info.ModelSchema.EndsWith("://") ? info.ModelSchema : "",
            Title = info.TypeDescription,
            ModelSourceFlag = (ModelSources)modelSourceFlags,
            VisibleInUI = info.VisibleInUI,
            IsFile = details?.IsFile ?? (modelSourceFlags & (ulong)(ModelSources.EaFile | ModelSources.Mpms | ModelSources.Mdxml | ModelSources.RawUmM)) != 0,
            IsDatabase = details?.IsDatabase ?? modelSourceFlags == (ulong)ModelSources.EaDbms,
            ProviderName = details?.ProviderName,
            IsApplicable = cs => Validator(cs).ModelSourceInfo.ModelSourceFlag == info.ModelSourceFlag,
            GetConnectionDetails = cs => ToDetails(Validator(cs).ModelSourceInfo),
            GetUmlFacadeFactory = (_, cs, filters, options, repository, mode) =>
                Validator(cs).GetUmlFacadeFactory(filters == null ? null : ViewFilter.WhiteList(filters), options, repository, mode),
            LoadModelInternalProfiles = (_, cs, _, repository, mode) => Validator(cs).LoadModelInternalProfiles(Strip(cs), repository, mode),
            UpdateUmlFacadeFactory = (_, model, baseId, cs, mode) => Validator(cs).UpdateUmlFacadeFactory(model, baseId, Strip(cs), mode),
            ValidateConnection = (_, cs, mode) => Validator(cs).ValidateConnection(mode),
            PrepareOutput = (_, csA, _, csOut, repository) => Validator(csOut).PrepareOutput(Validator(csA).ModelSourceInfo, repository),
            CanEstablishConnection = (ModelTypeConfiguration _, string cs, out string errorMessage) => Validator(cs).CanEstablishConnection(Strip(cs), out errorMessage),
        };
    }

    /// <summary>
    /// Valid only when the details are valid and the validation succeeded. Otherwise it carries an
    /// InvalidDatabaseException naming the result and the sanitized string, not the raw connection
    /// string.
    /// </summary>
    private static DataContracts.Models.ConnectionDetails ToDetails(ModelSourceInfo info)
    {
        var d = info.ConnectionDetails;
        var valid = d.IsValid && info.ModelSourceValidationResult == ModelSourceValidationResult.Success;
        return new DataContracts.Models.ConnectionDetails(d.ConnectionString, d.ProviderName, d.IsFile, d.IsDatabase, valid,
            valid ? null : new InvalidDatabaseException($"{info.ModelSourceValidationResult}: '{d.SanitizedConnectionString}'"))
        {
            IsCloud = d.IsCloud, FileExists = d.FileExists, FilePath = d.FilePath, IsArchive = d.IsArchive, ArchiveEntry = d.ArchiveEntry
        };
    }
}
