/*
 * Recognises strings that resolve as a shortcut to a database and serves them like a database
 * model. It reports the Database source flag, uses database output preparation and opens
 * connections for reading and write-back, while its schema string matches the one
 * EaFileModelSource uses. VisibleInUI is set to false. Every operation delegates to
 * ModelSourceHelpers or to a new EaFileConnectionService built with the stored resolver.
 */
using System;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using AlraNex.ModelSourceConnector;
using AlraNex.ModelSourceConnector.Contract;
using MelteBex.WeltaTro.ModelViews;
using AlraNex.DiffAndMerge.DataContracts;

internal class EaShortcutModelSource : ModelSourceBase
{
    private readonly IAllowedModelSourceResolver allowModelSourecInternalProfiles;

    public EaShortcutModelSource(IAllowedModelSourceResolver allowModelSourecInternalProfiles, ILogger logger)
        : base(logger)
    {
        this.allowModelSourecInternalProfiles = allowModelSourecInternalProfiles;
        this.ModelSourceInfo.ModelSchema = "qea+file://";
        this.ModelSourceInfo.TypeDescription = "Shortcut to Database";
        this.ModelSourceInfo.VisibleInUI = false;
        // Same flag as DatabaseModelSource, although the schema above matches EaFileModelSource.
        this.ModelSourceInfo.ModelSourceFlag = ModelSources.Database;
    }

    public override bool CanEstablishConnection(string connectionString, out string errorMessage)
    {
        // The stored details pick the branch: if they resolve as a file, only FileExists is
        // checked; if as a database, a real connection is opened.
        return ModelSourceHelpers.TryEstablishConnection(this.ModelSourceInfo.ConnectionDetails, this.Logger, out errorMessage);
    }

    public override void LoadModelInternalProfiles(string targetConnection, IIntermediateRepository intermediateRepository, ConnectionMode mode)
    {
        ConnectionInfo connectionInfo = EaDbConnectionProvider.ResolveConnectionString(targetConnection, !mode.HasFlag(ConnectionMode.IncludeInternalProfiles));
        new EaFileConnectionService(this.allowModelSourecInternalProfiles).LoadEAModelInternalProfiles(connectionInfo, intermediateRepository);
    }

    public override Exception ValidateConnection(ConnectionMode configurationMode)
    {
        return ModelSourceHelpers.ConnectionDetailsFactory(this.ModelSourceInfo.ConnectionDetails.ConnectionString, configurationMode, this.Logger);
    }

    public override bool IsApplicable(string connectionString)
    {
        // Requires both the shortcut and the database markers on the resolved connection info.
        return ModelSourceHelpers.IsShortcutToDatabase(connectionString);
    }

    public override ModelData UpdateUmlFacadeFactory(ModelData modelData, ObjectId targetBase, string targetConnection,
        ConnectionMode mode)
    {
        return ModelSourceHelpers.UpdateDatabaseModel(modelData, targetBase, targetConnection, mode, this.allowModelSourecInternalProfiles);
    }

    public override ObjectId PrepareOutput(ModelSourceInfo outputDbConnection, IIntermediateRepository intermediateRepository)
    {
        // A re-read happens only when the output connection string differs from this source's own.
        return ModelSourceHelpers.PrepareDatabaseOutput(this, outputDbConnection.ConnectionDetails.ConnectionString, intermediateRepository, this.Logger);
    }

    public override ModelData GetUmlFacadeFactory(ViewFilter viewFilter, ReadOptions readOptions, IIntermediateRepository intermediateRepository, ConnectionMode mode)
    {
        ConnectionInfo connectionInfo = EaDbConnectionProvider.ResolveConnectionString(this.ModelSourceInfo.ConnectionDetails.ConnectionString, !mode.HasFlag(ConnectionMode.IncludeInternalProfiles));
        // Reads the whole model into intermediateRepository through a fresh service; viewFilter
        // and readOptions are passed on unchanged.
        return new EaFileConnectionService(this.allowModelSourecInternalProfiles).GetModelData(connectionInfo, readOptions, viewFilter, intermediateRepository, mode);
    }

    protected override ConnectionDetails ResolveConnectionDetails(string connectionString)
    {
        // FileExists and FilePath are derived by treating the shortcut string itself as a file
        // path.
        return ModelSourceHelpers.CreateConnectionDetails(connectionString);
    }
}
