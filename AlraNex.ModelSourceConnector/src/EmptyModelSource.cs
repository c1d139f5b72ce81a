/*
 * Represents the empty model. It matches only the string form of the empty-model id of a new
 * IntermediateRepository, needs no connection, validates without error and is hidden from the UI.
 * Reading builds model data from the repository view of that id with no connection or writer.
 * Updating throws NotSupportedException.
 */
using System;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.ModelSourceConnector.Contract;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade;
using MelteBex.WeltaTro.ModelViews;
using Microsoft.Extensions.Logging;

internal class EmptyModelSource : ModelSourceBase
{
  private readonly string mEmptyModelId;

  public EmptyModelSource(ILogger logger) : base(logger)
  {
    // The id is worked out once per instance, from a repository created with an empty string.
    mEmptyModelId = new IntermediateRepository(string.Empty).EmptyModel.ToString();
    ModelSourceInfo.ModelSchema = string.Empty;
    ModelSourceInfo.TypeDescription = "Empty Model";
    ModelSourceInfo.VisibleInUI = false;
    ModelSourceInfo.ModelSourceFlag = ModelSources.EmptyModel;
    ModelSourceInfo.IsEmptyModel = true;
  }

  public override bool IsApplicable(string connectionString)
  {
    // An exact string comparison, so only the id text itself matches.
    return connectionString == mEmptyModelId;
  }

  protected override ConnectionDetails ResolveConnectionDetails(string connectionString)
  {
    // The argument is ignored. The details always point at the empty-model id.
    return new ConnectionDetails(mEmptyModelId, false, false, true);
  }

  /// <summary>
  /// Null means validation found nothing to report.
  /// </summary>
  public override Exception ValidateConnection(ConnectionMode connectionMode)
  {
    return null;
  }

  public override ModelData UpdateUmlFacadeFactory(ModelData modelData, ObjectId baseId, string connectionString, ConnectionMode connectionMode)
  {
    throw new NotSupportedException("Not supported for empty model!");
  }

  public override ModelData GetUmlFacadeFactory(ViewFilter viewFilter, ReadOptions options, IIntermediateRepository repository, ConnectionMode connectionMode)
  {
    // Parses the resolved connection string back into the ObjectId used as the base id.
    var baseId = new ObjectId(ModelSourceInfo.ConnectionDetails.ConnectionString);
    var umlFacade = WeltaTroFacadeFactory.CreateFacade(repository.GetView(baseId), false);
    // No connection or writer is set, so the result can only be used for reading.
    return new ModelData(new ModelDataBuilder(repository, umlFacade).Filtering(viewFilter).WithBaseId(baseId));
  }
}
