/*
 * Fallback validator that ModelSourceFactory returns when no listed validator accepts a string. It
 * marks the source as UnknownModelType with the Unknown flag and hides it from the UI. Connection
 * attempts are refused with a fixed message, and both model-data methods throw
 * NotSupportedException.
 */
using System;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.ModelSourceConnector.Contract;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.ModelViews;
using Microsoft.Extensions.Logging;

internal class InvalidModelSource : ModelSourceBase
{
  public InvalidModelSource(ILogger logger) : base(logger)
  {
    ModelSourceInfo.ModelSchema = "Invalid Model";
    ModelSourceInfo.TypeDescription = "Invalid Model";
    ModelSourceInfo.VisibleInUI = false;
    ModelSourceInfo.ModelSourceValidationResult = ModelSourceValidationResult.UnknownModelType;
    ModelSourceInfo.ModelSourceFlag = ModelSources.Unknown;
  }

  protected override ConnectionDetails ResolveConnectionDetails(string connectionString)
  {
    // Only the raw string is stored, so the info can report what was given.
    return new ConnectionDetails { ConnectionString = connectionString };
  }

  public override Exception ValidateConnection(ConnectionMode connectionMode)
  {
    // Returns null, so validation reports no exception. CanEstablishConnection and the
    // UnknownModelType result carry the failure instead.
    return null;
  }

  /// <summary>
  /// Always returns false, whatever the string, with the same fixed message.
  /// </summary>
  public override bool CanEstablishConnection(string connectionString, out string message)
  {
    message = "Connection is not establishable.";
    return false;
  }

  public override ModelData UpdateUmlFacadeFactory(ModelData modelData, ObjectId baseId, string connectionString, ConnectionMode connectionMode)
  {
    throw new NotSupportedException("Not supported for invalid model!");
  }

  public override ModelData GetUmlFacadeFactory(ViewFilter viewFilter, ReadOptions options, IIntermediateRepository repository, ConnectionMode connectionMode)
  {
    throw new NotSupportedException("Not supported for invalid model!");
  }
}
