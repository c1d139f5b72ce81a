/*
 * Claims connection strings ending in .json and treats them as SysML 2 JSON models. Reading passes
 * the file through ToSysMLConverter into the intermediate repository and opens a view on the
 * resulting base id. Updating keeps the existing model's view and attaches a JSON writer that is
 * given a factory wrapping a view in FromSysMLConverter.
 */
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.ModelSourceConnector.Contract;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.ModelViews;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade;
using Microsoft.Extensions.Logging;
using MelteBex.WeltaTro.Converter.SysML2;
using MelteBex.WeltaTro.Adapter.SysML2;

internal class SysMlV2ModelSource : ModelSourceBase
{
    public SysMlV2ModelSource(ILogger logger) : base(logger)
    {
        ModelSourceInfo.ModelSchema = "sysml2://";
        ModelSourceInfo.TypeDescription = "SysML 2.0";
        ModelSourceInfo.VisibleInUI = true;
        ModelSourceInfo.ModelSourceFlag = ModelSources.Json;
    }

    public override bool IsApplicable(string connectionString)
    {
        // Only the suffix is checked, ignoring case. The file's contents are not inspected, so any
        // JSON file qualifies.
        return connectionString.EndsWith(".json", StringComparison.OrdinalIgnoreCase);
    }

    protected override ConnectionDetails ResolveConnectionDetails(string connectionString)
    {
        return ConnectionStringParser.GetConnectionDetails(connectionString);
    }

    public override ModelData UpdateUmlFacadeFactory(ModelData model, ObjectId baseModelId, string connectionString, ConnectionMode adapter)
    {
        Logger.LogDebug("Creating new SysMl 2 writer...");
        var writer = new SysMLv2JsonWriter(connectionString, view => new FromSysMLConverter(view));
        var facade = WeltaTroFacadeFactory.CreateFacade(model.WeltaTroFacade.ModelView, false);
        Logger.LogDebug("Created WeltaTro Facade");
        // Unlike the mpms update path, the base id comes from the repository's EmptyModel, and the
        // baseModelId argument is not used.
        return new ModelData(new ModelDataBuilder(model)
            .ReadingFrom(facade)
            .WithBaseId(model.Repository.EmptyModel)
            .WritingTo(writer));
    }

    public override ModelData GetUmlFacadeFactory(ViewFilter? viewFilter, ReadOptions options, IIntermediateRepository repository, ConnectionMode adapter)
    {
        Logger.LogDebug("Loading model package (SysMl 2 format)...");
        // The reader takes the path from the connection details resolved by InitModelSourceInfo
        // rather than from a parameter, so that method must have run first.
        var reader = new SysMLv2JsonReader(ModelSourceInfo.ConnectionDetails.ConnectionString);
        var baseId = repository.Read(new ToSysMLConverter(reader));
        // No writer is attached here; only UpdateUmlFacadeFactory adds one.
        var view = repository.GetView(baseId, null);
        Logger.LogDebug("Created View");
        var facade = WeltaTroFacadeFactory.CreateFacade(view, false);
        Logger.LogDebug("Created WeltaTro Facade");
        return new ModelData(new ModelDataBuilder(repository, facade)
                     .Filtering(viewFilter)
                     .WithBaseId(baseId));
    }
}
