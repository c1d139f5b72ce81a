/*
 * Reads MagicDraw .mdxml files into the shared intermediate repository and wraps them in a
 * WeltaTro facade. GetUmlFacadeFactory parses the file with NoMagicXmiReader, converts it to UML
 * while caching it, takes the view for the new base id and builds filtered ModelData from it.
 * UpdateUmlFacadeFactory only rebuilds a facade over the existing unfiltered view; no connection
 * or writer is attached to the result.
 */
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.ModelSourceConnector.Contract;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Adapter.ReadNoMagicXmi;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Converter.MyUmlAndNmXmi;
using MelteBex.WeltaTro.Facade;
using MelteBex.WeltaTro.ModelViews;
using Microsoft.Extensions.Logging;
using System;
using System.IO;

internal class MagicDrawModelSource : ModelSourceBase
{
    public MagicDrawModelSource(ILogger logger)
        : base(logger)
    {
        this.ModelSourceInfo.ModelSchema = "mdxml://";
        this.ModelSourceInfo.TypeDescription = "MagicDraw File";

        this.ModelSourceInfo.ModelSourceFlag = ModelSources.MagicDrawFile;
    }

    public override bool IsApplicable(string connectionString)
    {
        // Only the extension decides, case-insensitively: 'Model.MDXML' matches, 'model.mdxml.bak'
        // does not.
        return connectionString.EndsWith(".mdxml", StringComparison.OrdinalIgnoreCase);
    }

    protected override ConnectionDetails ResolveConnectionDetails(string connectionString)
    {
        return ConnectionStringParser.GetConnectionDetails(connectionString);
    }

    public override ModelData UpdateUmlFacadeFactory(ModelData modelData, ObjectId targetBase, string targetConnection, ConnectionMode mode)
    {
        // Built over the unfiltered view so the facade sees the whole model; the base stays at
        // modelData.RootId rather than targetBase.
        IWeltaTroFacade facade = WeltaTroFacadeFactory.CreateFacade(modelData.UnfilteredView, false);
        this.Logger.LogDebug("Created WeltaTro Factory");
        return new ModelData(new ModelDataBuilder(modelData)
            .ReadingFrom(facade)
            .WithBaseId(modelData.RootId));
    }

    public override ModelData GetUmlFacadeFactory(ViewFilter viewFilter, ReadOptions readOptions, IIntermediateRepository intermediateRepository, ConnectionMode mode)
    {
        this.Logger.LogDebug("Loading MagicDraw mdxml file ...");
        NoMagicXmiReader reader = new NoMagicXmiReader(base.ModelSourceInfo.ConnectionDetails.ConnectionString);

        // The returned id marks the cached model's root; it is needed to fetch the view and
        // becomes the base of the result.
        ObjectId baseId = intermediateRepository.Read(new ToUmlConverter(reader, true), readOptions);
        this.Logger.LogDebug("Cached Whole Model");

        IModelView wholeModelView = intermediateRepository.GetView(baseId);
        this.Logger.LogDebug("Created View");

        IWeltaTroFacade facade = WeltaTroFacadeFactory.CreateFacade(wholeModelView, false);
        this.Logger.LogDebug("Created WeltaTro Factory");

        return new ModelData(new ModelDataBuilder(intermediateRepository, facade)
            .Filtering(viewFilter)
            .WithBaseId(baseId));
    }
}
