/*
 * Plugs a database-backed model into the ModelSourceBase contract by routing each operation to
 * ModelSourceHelpers or to a fresh EaFileConnectionService. The constructor sets the schema,
 * description and source flag that identify this source, and IsApplicable decides whether a
 * connection string belongs here. Reading, connection checks and validation then work from the
 * connection details held in ModelSourceInfo. Write-back goes through UpdateDatabaseModel, which
 * opens the target and attaches a writer, and output preparation only re-reads the model when the
 * output connection string differs.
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

internal class DatabaseModelSource : ModelSourceBase
{
    /// <summary>
    /// Resolver handed to every EaFileConnectionService created here and to UpdateDatabaseModel.
    /// </summary>
    private readonly IAllowedModelSourceResolver allowModelSourecInternalProfiles;

    public DatabaseModelSource(IAllowedModelSourceResolver allowModelSourecInternalProfiles, ILogger logger)
        : base(logger)
    {
        this.allowModelSourecInternalProfiles = allowModelSourecInternalProfiles;
        this.ModelSourceInfo.ModelSchema = "dbms://";
        this.ModelSourceInfo.TypeDescription = "Database";
        this.ModelSourceInfo.ModelSourceFlag = ModelSources.Database;
    }

    public override bool IsApplicable(string connectionString)
    {
        // Accepts a string only when it resolves as a database and not also as a file.
        return ModelSourceHelpers.IsDatabaseConnection(connectionString);
    }

    protected override ConnectionDetails ResolveConnectionDetails(string connectionString)
    {
        return ModelSourceHelpers.CreateConnectionDetails(connectionString);
    }

    public override bool CanEstablishConnection(string connectionString, out string errorMessage)
    {
        // Works from the details already stored in ModelSourceInfo: cloud connections are refused
        // with a message, and a database connection must actually open.
        return ModelSourceHelpers.TryEstablishConnection(this.ModelSourceInfo.ConnectionDetails, this.Logger, out errorMessage);
    }

    public override void LoadModelInternalProfiles(string targetConnection, IIntermediateRepository intermediateRepository, ConnectionMode mode)
    {
        // The second argument is true unless mode carries IncludeInternalProfiles, the same rule
        // GetUmlFacadeFactory and UpdateDatabaseModel apply.
        ConnectionInfo connectionInfo = EaDbConnectionProvider.ResolveConnectionString(targetConnection, !mode.HasFlag(ConnectionMode.IncludeInternalProfiles));
        new EaFileConnectionService(this.allowModelSourecInternalProfiles).LoadEAModelInternalProfiles(connectionInfo, intermediateRepository);
    }

    public override Exception ValidateConnection(ConnectionMode configurationMode)
    {
        // Reports failure as a return value: null means the connection opened and closed,
        // otherwise the caught exception is returned.
        return ModelSourceHelpers.ConnectionDetailsFactory(this.ModelSourceInfo.ConnectionDetails.ConnectionString, configurationMode, this.Logger);
    }

    public override ModelData UpdateUmlFacadeFactory(ModelData modelData, ObjectId targetBase, string targetConnection,
        ConnectionMode mode)
    {
        return ModelSourceHelpers.UpdateDatabaseModel(modelData, targetBase, targetConnection, mode, this.allowModelSourecInternalProfiles);
    }

    public override ObjectId PrepareOutput(ModelSourceInfo outputDbConnection, IIntermediateRepository intermediateRepository)
    {
        // Compares the output's connection string with this source's own; only a mismatch triggers
        // a fresh read, otherwise ObjectId.Empty comes back.
        return ModelSourceHelpers.PrepareDatabaseOutput(this, outputDbConnection.ConnectionDetails.ConnectionString, intermediateRepository, this.Logger);
    }

    public override ModelData GetUmlFacadeFactory(ViewFilter viewFilter, ReadOptions readOptions, IIntermediateRepository intermediateRepository, ConnectionMode mode)
    {
        ConnectionInfo connectionInfo = EaDbConnectionProvider.ResolveConnectionString(this.ModelSourceInfo.ConnectionDetails.ConnectionString, !mode.HasFlag(ConnectionMode.IncludeInternalProfiles));
        return new EaFileConnectionService(this.allowModelSourecInternalProfiles).GetModelData(connectionInfo, readOptions, viewFilter, intermediateRepository, mode);
    }
}
