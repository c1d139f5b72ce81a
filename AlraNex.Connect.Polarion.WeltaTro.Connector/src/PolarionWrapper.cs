/*
 * Abstract Polarion wrapper that plugs Polarion readers, converters and a writer into the generic
 * ExternalWrapper pipeline. LoadModelAsync can swap in the caller's repository, loads EA profiles
 * into its profile store and initializes technology views, then runs LoadFromApi on a thread-pool
 * thread. Derived classes supply only CreateApiReader, which the base reaches through
 * CreateModelReader. Server data goes through ToUmlConverter, UML data goes back through
 * FromUmlConverter, and the Writer is built from the stored reader data.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Reader;
using AlraNex.Connect.Common.ApiConnector.Writer;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Polarion.Components;
using AlraNex.Connect.Polarion.WeltaTro.Adapter;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaProfile;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Converter.Polarion;
using IPolarionApiConnector = AlraNex.Connect.Polarion.Components.IPolarionApiConnector;

namespace AlraNex.Connect.Polarion.WeltaTro.Connector;

public abstract class PolarionWrapper(
    IPolarionApiConnector apiConnector,
    IPolarionCommonApiSetting webApiSettings,
    string mappingString,
    string? eaTrackerPackageGuid,
    ISyncIssueResolver<string> issueResolver,
    IExtendedProgressBarScope? progressBar,
    CancellationToken cancellationToken)
    : ExternalWrapper<string>(eaTrackerPackageGuid, apiConnector: apiConnector, mappingString: mappingString,
        progressBar: progressBar, cancellationToken: cancellationToken)
{
    private readonly IPolarionCommonApiSetting _apiSettings = webApiSettings;
    protected readonly ISyncIssueResolver<string> _issueResolver = issueResolver;

    protected override string? GetLocationTagValue(IMyPackage contextPackage)
    {
        // Returns the first value of the package's document tag, or null when the tag is missing
        // or has no values.
        return contextPackage.GetTaggedValueByName(EaConnectorTagName.document)?.FirstOrDefault()?.Value;
    }

    public override async Task LoadModelAsync(bool isExportMapping, IIntermediateRepository? repository)
    {
        if (repository != null)
        {
            // Without an argument, the wrapper's current Repository is kept and loaded into.
            ReplaceRepository(repository);
        }

        // The profile store is filled first, before the views are initialized and before
        // LoadFromApi runs.
        await new EaProfileReader(Repository.UmlProfileStore).LoadProfilesIntoStoreAsync();
        (Repository as IntermediateRepository)?.InitializeTechnologyViews();

        // LoadFromApi is synchronous, so Task.Run keeps its work off the caller's thread while the
        // caller awaits it.
        await Task.Run(() => { LoadFromApi(isExportMapping); });
    }

    private IModelReader TransferToWeltaTroFormat(IModelReader modelReader)
    {
        return new FromUmlConverter(modelReader, _mappingString, _apiConnector.EALinkGenerator, _cancellationToken);
    }

    /// <summary>
    /// Left empty, so this wrapper produces no pure change view.
    /// </summary>
    protected override void GeneratePureChangeView()
    {
    }

    protected abstract ApiReader<string> CreateApiReader();

    protected override IModelReader CreateModelReader() => CreateApiReader();

    protected override IModelReader CreateToUmlConverter(IModelReader serverReader) =>
        new ToUmlConverter(serverReader, _mappingString, _isExportMapping, _usedMatchingRules, _apiConnector.EALinkGenerator, false, _cancellationToken);

    protected override IModelReader CreateFromUmlConverter(IModelReader umlReader) => TransferToWeltaTroFormat(umlReader);

    /// <summary>
    /// The writer uses ConvertToApiFormat as its conversion callback, and the ! means _readerData
    /// is assumed to be set by an earlier read.
    /// </summary>
    protected override ApiWriter<string> CreateWriter(bool diagramsOnly) =>
        new Writer(_apiConnector, ConvertToApiFormat, _readerData!, diagramsOnly, cancellationToken: _cancellationToken);
}
