/*
 * Handles a bare 64-character hexadecimal object id that names a model already in the intermediate
 * repository, so nothing is read from disk. IsApplicable gates on that pattern.
 * GetUmlFacadeFactory turns the stored connection string into an ObjectId and opens a view on it
 * with no writer. ValidateConnection always returns null for this source.
 */
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.ModelSourceConnector.Contract;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.ModelViews;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade;
using MelteBex.WeltaTro.Raw;
using Microsoft.Extensions.Logging;
using System.Text.RegularExpressions;

internal class OidModelSource : ModelSourceBase
{
    private static readonly Regex OidRegex = new Regex("^[a-fA-F0-9]{64}$");

    public OidModelSource(ILogger logger) : base(logger)
    {
        ModelSourceInfo.TypeDescription = "oid://";
        ModelSourceInfo.ModelSchema = "oid://";
        ModelSourceInfo.ModelSourceFlag = ModelSources.Oid;
        ModelSourceInfo.VisibleInUI = false;
    }

    public override bool IsApplicable(string connectionString)
    {
        return OidRegex.IsMatch(connectionString);
    }


    /// <summary>
    /// This databases (OID only) can not be validated, because they do not exist
    /// </summary>
    /// <param name="adapter">The adapter.</param>
    /// <returns>
    /// Null
    /// </returns>
    public override Exception? ValidateConnection(ConnectionMode adapter)
        => null;

    public override ModelData GetUmlFacadeFactory(ViewFilter? viewFilter, ReadOptions options, IIntermediateRepository repository, ConnectionMode adapter)
    {
        var baseId = new ObjectId(ModelSourceInfo.ConnectionDetails.ConnectionString);
        var view = repository.GetView(baseId, null);
        var facade = WeltaTroFacadeFactory.CreateFacade(view, false);
        return new ModelData(new ModelDataBuilder(repository, facade).Filtering(viewFilter).WithBaseId(baseId));
    }

    protected override ConnectionDetails ResolveConnectionDetails(string connectionString)
    {
        return new ConnectionDetails(connectionString, false, false, true);
    }
}
