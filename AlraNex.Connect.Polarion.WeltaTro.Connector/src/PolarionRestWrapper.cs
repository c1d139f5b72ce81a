/*
 * Adapts the Polarion wrapper to the REST API by keeping the REST settings and using them to build
 * the Reader that the base requests through CreateApiReader. The shorter constructor supplies a
 * SyncIssueResolver created with true and passes everything on to the full constructor.
 */
using System.Threading;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Reader;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.WeltaTro.Adapter;
using IPolarionApiConnector = AlraNex.Connect.Polarion.Components.IPolarionApiConnector;

namespace AlraNex.Connect.Polarion.WeltaTro.Connector;

public class PolarionRestWrapper : PolarionWrapper
{
    /// <summary>
    /// Kept under its REST-specific type because the base receives the same object only as
    /// IPolarionCommonApiSetting.
    /// </summary>
    private readonly IPolarionRestApiSetting _restSettings;

    public PolarionRestWrapper(IPolarionApiConnector apiConnector, IPolarionRestApiSetting restSettings, string mappingString, string? eaTrackerPackageGuid, IExtendedProgressBarScope? progressBar = null, CancellationToken cancellationToken = default) : this(apiConnector, restSettings, mappingString, eaTrackerPackageGuid, new SyncIssueResolver<string>(true), progressBar, cancellationToken)
    {
    }

    public PolarionRestWrapper(IPolarionApiConnector apiConnector, IPolarionRestApiSetting restSettings, string mappingString, string? eaTrackerPackageGuid, ISyncIssueResolver<string> issueResolver, IExtendedProgressBarScope? progressBar = null, CancellationToken cancellationToken = default) : base(apiConnector, restSettings, mappingString, eaTrackerPackageGuid, issueResolver, progressBar, cancellationToken)
    {
        _restSettings = restSettings;
    }

    protected override ApiReader<string> CreateApiReader()
    {
        // Combines the REST settings with the connector, tracker package guid, issue resolver and
        // token that the base classes store.
        return new Reader(_apiConnector, _trackerPackageGuid, _restSettings, _issueResolver, _cancellationToken);
    }
}
