/*
 * Plugs the Jama API connector into the generic integer-keyed external wrapper. Factory overrides
 * supply the server reader, the to-UML and from-UML converters and the writer. Every from-UML
 * conversion goes through one helper that applies the mapping string and the connector's link
 * generator. Loading hands a local callback to the base loader, which picks the export or import
 * path. Clearing resets both the base state and the connector's cached models.
 */
using System.Threading;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Writer;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using AlraNex.Connect.Jama.WeltaTro.Adapter;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;
using AlraNex.Connect.Jama.WeltaTro.Converter;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;


namespace AlraNex.Connect.Jama.WeltaTro.Connector;

public class JamaWrapper : ExternalWrapper<int>
{
    private readonly JamaApiBaseConnector _jamaApiConnector;

    public JamaWrapper (JamaApiBaseConnector apiConnector, string mappingString, string eaTrackerPackageGuid
    , IExtendedProgressBarScope? progressBar = null, CancellationToken cancellationToken = default)
        : base(eaTrackerPackageGuid, -1, apiConnector, mappingString, progressBar, cancellationToken)
    {
        _jamaApiConnector = apiConnector;
    }


    protected override string? GetLocationTagValue(IMyPackage contextPackage)
    {
        // Only the first tagged value with this name counts; a package without one yields null.
        var taggedValueElement = contextPackage.GetTaggedValueByName(EaConnectorTagName.setId);
        return taggedValueElement.FirstOrDefault()?.Value;
    }

    public override async Task LoadModelAsync(bool isExportMapping, IIntermediateRepository repository)
    {
        // For export, the reader runs unchanged and its result is saved to the API. For import,
        // the reader is first wrapped in a from-UML converter and the model is frozen after the
        // run.
        async Task Action(IModelReader modelReader, bool convertToExport)
        {
            if (convertToExport)
            {
                var readConverter = GetReadConverter(modelReader);
                readConverter.Run(modelReader);
                await SaveToApiConverter();
            }
            else
            {
                modelReader = GetModelReaderConvertFromUml(modelReader);
                var readConverter = GetReadConverter(modelReader);
                readConverter.Run(modelReader);

                _model.FreezeModel();
            }
        }

        await LoadModelInternalAsync(isExportMapping, repository, Action);
    }

    protected override void GeneratePureChangeView()
    {
    }

    protected override IModelReader CreateModelReader() => new Reader(_jamaApiConnector, _trackerPackageGuid!, _cancellationToken);

    protected override IModelReader CreateToUmlConverter(IModelReader serverReader) =>
        new ToUmlConverter(serverReader, _mappingString, _isExportMapping, _usedMatchingRules, _apiConnector.EALinkGenerator, cancellationToken: _cancellationToken);

    protected override IModelReader CreateFromUmlConverter(IModelReader umlReader) => GetModelReaderConvertFromUml(umlReader);

    /// <summary>
    /// The writer gets the helper itself rather than a converter, so it can wrap any reader it
    /// builds. The reader data must already be loaded.
    /// </summary>
    protected override ApiWriter<int> CreateWriter(bool diagramsOnly) =>
        new Writer(_jamaApiConnector, GetModelReaderConvertFromUml, _readerData!, diagramsOnly, cancellationToken: _cancellationToken);

    /// <summary>
    /// Each call wraps the given reader in a new converter; nothing is cached between calls.
    /// </summary>
    private IModelReader GetModelReaderConvertFromUml(IModelReader modelReader)
    {
        return new FromUmlConverter(modelReader, _mappingString, _apiConnector.EALinkGenerator, _cancellationToken);
    }

    public override void ClearModel()
    {
        // Base state is cleared first, then the connector's cached models.
        base.ClearModel();
        _jamaApiConnector.ClearModels();
    }
}
