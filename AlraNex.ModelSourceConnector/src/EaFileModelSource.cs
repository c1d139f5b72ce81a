/*
 * Handles native EA model files of the Qea and Qeax types through the ModelSourceBase contract,
 * delegating to ModelSourceHelpers and to a new EaFileConnectionService per call. Validation,
 * profile loading and write-back follow the same path as the database sources, so
 * UpdateUmlFacadeFactory opens a database connection on the target file. Output preparation
 * differs: it copies the input file or writes an embedded base model to this source's path.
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

internal class EaFileModelSource : ModelSourceBase
{
    private readonly IAllowedModelSourceResolver allowModelSourecInternalProfiles;

    public EaFileModelSource(IAllowedModelSourceResolver allowModelSourecInternalProfiles, ILogger logger)
        : base(logger)
    {
        this.allowModelSourecInternalProfiles = allowModelSourecInternalProfiles;
        this.ModelSourceInfo.ModelSchema = "qea+file://";
        this.ModelSourceInfo.TypeDescription = "EA File";
        this.ModelSourceInfo.ModelSourceFlag = ModelSources.EaFile;
    }

    public override bool IsApplicable(string connectionString)
    {
        // Matches on the resolved EaFileType rather than on the extension text, and rejects
        // anything that also resolves as a database.
        return ModelSourceHelpers.IsEaNativeFile(connectionString);
    }

    public override bool CanEstablishConnection(string connectionString, out string errorMessage)
    {
        // No file is opened: for a file connection the result is the stored FileExists flag, and
        // errorMessage stays empty when it is false.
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

    public override ModelData UpdateUmlFacadeFactory(ModelData modelData, ObjectId targetBase, string targetConnection,
        ConnectionMode mode)
    {
        // Write-back opens the target through EaDbConnectionProvider and gives it a writer for its
        // provider, just as for a database.
        return ModelSourceHelpers.UpdateDatabaseModel(modelData, targetBase, targetConnection, mode, this.allowModelSourecInternalProfiles);
    }

    public override ObjectId PrepareOutput(ModelSourceInfo outputDbConnection, IIntermediateRepository intermediateRepository)
    {
        // The passed info describes the file to copy from; this source's own FilePath is the
        // destination.
        return ModelSourceHelpers.PrepareFileOutput(this, outputDbConnection, intermediateRepository, this.Logger);
    }

    public override ModelData GetUmlFacadeFactory(ViewFilter viewFilter, ReadOptions readOptions, IIntermediateRepository intermediateRepository, ConnectionMode mode)
    {
        // Validated in every mode: opening a missing file would create it.
        ConnectionInfo connectionInfo = EaDbConnectionProvider.ResolveConnectionString(this.ModelSourceInfo.ConnectionDetails.ConnectionString, false);
        return new EaFileConnectionService(this.allowModelSourecInternalProfiles).GetModelData(connectionInfo, readOptions, viewFilter, intermediateRepository, mode);
    }

    protected override ConnectionDetails ResolveConnectionDetails(string connectionString)
    {
        // FilePath is set to the whole connection string, which PrepareFileOutput later uses as
        // the destination path.
        return ModelSourceHelpers.CreateConnectionDetails(connectionString);
    }
}
