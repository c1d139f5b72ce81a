/*
 * Handles model files ending in .mpms or .mpms.original and reads and writes them through the raw
 * reader and writer. GetUmlFacadeFactory imports the file into the intermediate repository, builds
 * a view on the base id the import returns, and wraps that view in a facade.
 * UpdateUmlFacadeFactory keeps an existing model's view and only attaches a fresh writer for the
 * given connection string. Both methods rely on ModelSourceInfo.ConnectionDetails having been set
 * by InitModelSourceInfo first.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.ModelSourceConnector.Contract;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Adapter.ReadEaProfile;
using MelteBex.WeltaTro.ModelViews;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade;
using MelteBex.WeltaTro.Raw;
using System.IO.Compression;
using MelteBex.WeltaTro.Adapter.ReadNoMagicXmi;
using MelteBex.WeltaTro.Adapter.SysML2;
using Microsoft.Extensions.Logging.Abstractions;
using System.Diagnostics.CodeAnalysis;

internal class MpmsModelSource : ModelSourceBase
{
    public MpmsModelSource(ILogger logger) : base(logger)
    {
        ModelSourceInfo.ModelSchema = "mpms://";
        ModelSourceInfo.TypeDescription = "AlraNex Component";
        ModelSourceInfo.ModelSourceFlag = ModelSources.AlraNexComponent;
    }

    public override bool IsApplicable(string connectionString)
    {
        // Only the suffix is checked, ignoring case, so "Model.MPMS" and "a.mpms.original" qualify
        // while "a.mpms.bak" does not.
        return connectionString.EndsWith(".mpms", StringComparison.OrdinalIgnoreCase)
               || connectionString.EndsWith(".mpms.original", StringComparison.OrdinalIgnoreCase);
    }

    protected override ConnectionDetails ResolveConnectionDetails(string connectionString)
    {
        return ConnectionStringParser.GetConnectionDetails(connectionString);
    }

    public override ModelData UpdateUmlFacadeFactory(ModelData model, ObjectId baseModelId, string connectionString, ConnectionMode adapter)
    {
        Logger.LogDebug("Creating new mpms writer...");
        var writer = new ReadRawWriter(connectionString);
        // The facade wraps the view the passed model already holds instead of rereading the file,
        // so the in-memory content is kept.
        var facade = WeltaTroFacadeFactory.CreateFacade(model.WeltaTroFacade.ModelView, false);
        Logger.LogDebug("Created WeltaTro Facade");
        // The existing model view is reused, and the base id is taken from baseModelId.
        return new ModelData(new ModelDataBuilder(model)
            .ReadingFrom(facade)
            .WritingTo(writer)
            .WithBaseId(baseModelId));
    }

    public override ModelData GetUmlFacadeFactory(ViewFilter? viewFilter, ReadOptions options, IIntermediateRepository repository, ConnectionMode adapter)
    {
        Logger.LogDebug("Loading model package (LL format)...");
        // The reader and the writer target the same path, so saving writes back over the file that
        // was read.
        var reader = new ReadRawReader(ModelSourceInfo.ConnectionDetails.ConnectionString);
        var writer = new ReadRawWriter(ModelSourceInfo.ConnectionDetails.ConnectionString);
        var baseId = reader.Import(repository);
        Logger.LogDebug("Cached Whole Model");
        // Here the view is bound to the writer, whereas the OID source passes null and gets a view
        // with no writer.
        var view = repository.GetView(baseId, writer);
        Logger.LogDebug("Created View");
        var facade = WeltaTroFacadeFactory.CreateFacade(view, false);
        Logger.LogDebug("Created WeltaTro Facade");
        return new ModelData(new ModelDataBuilder(repository, facade)
                     .Filtering(viewFilter)
                     .WithBaseId(baseId)
                     .WritingTo(writer));
    }
}
