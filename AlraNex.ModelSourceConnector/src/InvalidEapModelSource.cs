/*
 * Catches connection strings that name EA project files. It marks them with EapxNoLongerSupported
 * and the Unknown flag and hides them from the UI. ModelSourceFactory tests it before the EA file,
 * shortcut and database validators, so such strings end here. Connection checks report failure,
 * and both model-data methods throw NotSupportedException.
 */
using System;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.ModelSourceConnector.Contract;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.ModelViews;
using Microsoft.Extensions.Logging;

internal class InvalidEapModelSource : ModelSourceBase
{
  public InvalidEapModelSource(ILogger logger) : base(logger)
  {
    ModelSourceInfo.ModelSchema = "Invalid Eap Model";
    ModelSourceInfo.TypeDescription = "Invalid Eap Model";
    ModelSourceInfo.VisibleInUI = false;
    ModelSourceInfo.ModelSourceValidationResult = ModelSourceValidationResult.EapxNoLongerSupported;
    // Unknown carries no read or write permission of its own in the resolver's baseline.
    ModelSourceInfo.ModelSourceFlag = ModelSources.Unknown;
  }

  /// <summary>
  /// The match rests entirely on ModelSourceHelpers.IsEaProjectFile.
  /// </summary>
  public override bool IsApplicable(string connectionString)
  {
    return ModelSourceHelpers.IsEaProjectFile(connectionString);
  }

  protected override ConnectionDetails ResolveConnectionDetails(string connectionString)
  {
    // Only the raw string is kept, since no connection is ever made.
    return new ConnectionDetails { ConnectionString = connectionString };
  }

  /// <summary>
  /// Returns null, so it raises no error. The refusal comes from CanEstablishConnection and the
  /// validation result set in the constructor.
  /// </summary>
  public override Exception ValidateConnection(ConnectionMode connectionMode)
  {
    return null;
  }

  /// <summary>
  /// Always refuses, with a fixed message, whatever string is passed.
  /// </summary>
  public override bool CanEstablishConnection(string connectionString, out string message)
  {
    message = "Connection is not establishable.";
    return false;
  }

  public override ModelData UpdateUmlFacadeFactory(ModelData modelData, ObjectId baseId, string connectionString, ConnectionMode connectionMode)
  {
    throw new NotSupportedException("EAP(X) models are no longer supported. Please use the QEAX format!");
  }

  public override ModelData GetUmlFacadeFactory(ViewFilter viewFilter, ReadOptions options, IIntermediateRepository repository, ConnectionMode connectionMode)
  {
    throw new NotSupportedException("EAP(X) models are no longer supported. Please use the QEAX format!");
  }
}
