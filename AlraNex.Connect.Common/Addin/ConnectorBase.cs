// Add-in part of the shared connector library (missing from the code, written from the callers in
// 031 Polarion and 044 Jama): the connector base of an add-in (configuration of a package, links to
// server items, mapping checks, and a sync run) and the direct server connection.
using System.Globalization;
using AlraNex.Connect.Common.Addin.Configuration;
using AlraNex.Connect.Common.Addin.Contract;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Common.Addin.Settings;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.Authentication;
using AlraNex.Connect.Common.Authentication.Api;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Controls;
using AlraNex.Connect.Common.Mapping;
using AlraNex.Connect.Common.Settings;
using AlraNex.Connect.Contract;
using MelteBex.Components.EAAddinFramework.Contracts.Types;
using MelteBex.Components.EAAddinFramework.Contracts.Types.Repository;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Extensions;
using NLog;
using Identifier = MelteBex.DataModels.WeltaTro.MetaData.Identifier;
using EaGuid = MelteBex.Components.EAAddinFramework.Contracts.Types.Guid;

namespace AlraNex.Connect.Common.Addin
{
    /// <summary>
    /// Thrown for a missing configuration, a missing active server or a failed connection check;
    /// inside SynchronizeAsync the general catch logs it and passes it to the error handler like
    /// any other exception.
    /// </summary>
    public class ConnectorException(string message) : Exception(message);

    /// <summary>
    /// SynchronizeAsync passes only Import or Export, chosen by its isImport flag, to
    /// PerformSpecificConnectorTasksAsync.
    /// </summary>
    public enum SpecificConnectorTaskAction
    {
        None,
        Import,
        Export,
        ConvertXmlReqIf,
    }

    /// <summary>What the server wrapper of a sync is built from.</summary>
    public class LoadServerOptions(IApiSetting connectionSettings, PackageConfiguration packageConfig, bool isExport)
    {
        public IApiSetting ConnectionSettings { get; } = connectionSettings;
        public PackageConfiguration PackageConfig { get; } = packageConfig;
        /// <summary>
        /// Set by SynchronizeAsync to the inverse of its isImport flag, so an export run builds the
        /// server wrapper with true.
        /// </summary>
        public bool IsExport { get; } = isExport;
    }

    /// <summary>
    /// The connector of an add-in: server ids of type TId, package configurations of type
    /// TPackageConfiguration. Subclasses supply the server side (settings, wrappers, dialogs).
    /// </summary>
    public abstract class ConnectorBase<TId, TPackageConfiguration, TUserSettings, TServerSetting> : IConnector<TId>, IConnectorMappingStore<TId, TPackageConfiguration>
        where TPackageConfiguration : PackageConfiguration
        where TUserSettings : UserSettings<TServerSetting>, new() where TServerSetting : ServerSetting, new()
    {
        /// <summary>
        /// A static field of a generic class exists once per closed type, so each combination of
        /// type arguments gets its own logger.
        /// </summary>
        protected static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        protected readonly IErrorHandler _errorHandler;
        protected readonly ISettingsService<TUserSettings, TServerSetting> _settingsService;
        protected readonly IDialogService<TUserSettings, TServerSetting> _dialogService;
        protected readonly IAppHelperService _appHelperService;
        protected readonly IPathProviderService _pathProviderService;
        protected readonly IEaOutputService _eaOutputService;
        /// <summary>
        /// Used twice at the start of a sync run: first to decide whether the configuration dialog
        /// must run, then to load the configuration from the package's tags.
        /// </summary>
        protected readonly IMappingConfigurationStore<TPackageConfiguration> _configurationStore;
        protected readonly IDiagramImagesExtractor _diagramImagesExtractor;

        /// <summary>
        /// Only stores the services; no argument is checked, so a null dependency surfaces at its
        /// first use.
        /// </summary>
        protected ConnectorBase(IErrorHandler errorHandler, ISettingsService<TUserSettings, TServerSetting> settingsService, IDialogService<TUserSettings, TServerSetting> dialogService,
            IAppHelperService appHelperService, IPathProviderService pathProviderService, IEaOutputService eaOutputService,
            IMappingConfigurationStore<TPackageConfiguration> configurationStore, IDiagramImagesExtractor diagramImagesExtractor)
        {
            _errorHandler = errorHandler;
            _settingsService = settingsService;
            _dialogService = dialogService;
            _appHelperService = appHelperService;
            _pathProviderService = pathProviderService;
            _eaOutputService = eaOutputService;
            _configurationStore = configurationStore;
            _diagramImagesExtractor = diagramImagesExtractor;
        }

        /// <summary>Tag that holds the server id on a synchronized element.</summary>
        protected abstract string ExternalIdTagName { get; }

        public abstract Task<bool> ManageServerSettingsAsync();
        public abstract Task<bool> ConfigureMappingForPackageAsync(Package selectedPackage, Element selectedPackageElement, Direction direction, IProgressBarScope progressBar);
        public abstract Task<string?> GetBrowserUrlFromElementAsync(Package configuredPackage, IEABaseObj? selectedElement);
        public abstract Task ValidatePackageMappingAsync(Package selectedPackage, Element selectedPackageElement);
        public abstract Task UpdateMappingForPackageAsync(Package selectedPackage, Element selectedPackageElement);
        /// <summary>
        /// SynchronizeAsync continues only when the result's State is Connected; any other state
        /// ends the run with a ConnectorException that carries the result's Message.
        /// </summary>
        protected abstract Task<ValidationResult> CheckServerConnectionAsync(IApiSetting connection, IProgressBarScope progressBar);
        /// <summary>
        /// The setting returned here, like the export one, is later cast to IFlagSetting for the EA
        /// wrapper, so it must implement that interface or the run fails with an
        /// InvalidCastException.
        /// </summary>
        protected abstract Task<IApiSetting> GetImportConnectorSettingAsync(TServerSetting activeServer, TPackageConfiguration packageConfiguration);
        protected abstract Task<IApiSetting> GetExportConnectorSettingAsync(TServerSetting activeServer, TPackageConfiguration packageConfiguration, bool diagramsOnlyExport);
        /// <summary>
        /// SynchronizeAsync passes the configuration's PackageGuid and the progress bar's
        /// cancellation token, then calls LoadModelAsync on the result before the server is read.
        /// </summary>
        protected abstract EnterpriseArchitectWrapperBase<TId> CreateEnterpriseArchitectWrapper(string eaRepositoryConnectionString, string configPackageGuid,
            IFlagSetting flagSetting, IExtendedProgressBarScope progressBar, CancellationToken cancellationToken);
        protected abstract IExternalWrapper<TId> CreateServerWrapper(LoadServerOptions loadServerOptions, IExtendedProgressBarScope progressBar, CancellationToken cancellationToken);
        /// <summary>Connector checks of a run; true when they changed the EA model.</summary>
        protected abstract Task<bool> PerformSpecificConnectorTasksAsync(SpecificConnectorTaskAction action, object? value, EnterpriseArchitectWrapperBase<TId> eaWrapper, IProgressBarScope progressBar);
        protected abstract IMappingValidator GetMappingValidator(TId externalId);
        protected abstract IAuthenticationProvider GetAuthenticationProvider();
        /// <summary>
        /// The caller owns the returned connection; GetBrowserUrlFromElementBaseAsync disposes it
        /// with a using declaration.
        /// </summary>
        protected abstract IDirectServerConnection<TId> GetDirectServerConnection(string externalId);
        /// <summary>
        /// SynchronizeAsync keeps this value before reading settings, so failures in any later step
        /// report it to the error handler.
        /// </summary>
        protected abstract string GetExternalId(TPackageConfiguration packageConfiguration);

        /// <summary>
        /// Passes no direction, so the store takes the direction from the package's direction tag
        /// when one of ToEa or FromEa is set there.
        /// </summary>
        public TPackageConfiguration? GetPackageConfiguration(Package package, Element packageElement) =>
            _configurationStore.LoadConfigurationFromPackage(package.Guid, packageElement);

        /// <summary>
        /// The connector id is prefixed, e.g. an id of "Demo" gives the title "Demo Server
        /// Settings".
        /// </summary>
        protected string GetAuthenticationWindowTitle() => $"{_settingsService.ConnectorId} Server Settings";

        /// <summary>Sign-in of the server chosen in the settings.</summary>
        protected IServerAuthentication GetAuthenticationSettings() =>
            (_settingsService.Settings.ActiveServer ?? throw new ConnectorException("No server is configured; add one in the settings.")).GetAuthentication();

        /// <summary>
        /// The browser address of the server item of an element: its id from the element's id tag
        /// (else looked up by the element's guid in the package's project) in the project of the package.
        /// </summary>
        protected async Task<string?> GetBrowserUrlFromElementBaseAsync(IDirectServerConnection<TId> directConnection, Package configuredPackage, IEABaseObj? selectedElement,
            string projectTagName, Func<TId, bool> isValidExternalId)
        {
            // A null object, one that is not identifiable or one whose IsEmpty is true ends the
            // lookup with null before any repository or server access.
            if (selectedElement is not IIdentifiableObj { IsEmpty: false } identifiable)
                return null;
            // The package element is read again from the repository by the package's guid, and the
            // project id comes from its tag named by projectTagName.
            Element packageElement = _appHelperService.EaRepository.GetElementByGuid(new EaGuid(configuredPackage.Element.Guid));
            string? projectId = EaTaggedValueHelper.GetStringFromTaggedValue(EaTaggedValueHelper.GetTaggedValue(packageElement, projectTagName));
            // The tag name is compared exactly, unlike GetTaggedValue's case-insensitive match;
            // with no such tag FirstOrDefault yields null and the extension method returns its
            // default null.
            string? tagValue = (selectedElement as ITaggedObject)?.Tags?.FirstOrDefault(t => t.Name == ExternalIdTagName).GetStringFromTaggedValue();
            TId externalId;
            // A tag value is converted with the invariant culture, e.g. "1234" becomes 1234 when
            // TId is int; text that does not convert throws out of this method.
            if (!string.IsNullOrEmpty(tagValue))
                externalId = (TId)Convert.ChangeType(tagValue, typeof(TId), CultureInfo.InvariantCulture);
            else if (projectId != null)
            {
                using IDirectServerConnection<TId> projectConnection = GetDirectServerConnection(projectId);
                // A connection that offers no guid lookup gives no address rather than an error.
                if (projectConnection is not IItemLookupService<TId> lookup)
                    return null;
                // Without an id tag the server is asked for the id of the item that carries the
                // element's EA guid.
                externalId = await lookup.FindExternalIdByGuidAsync(identifiable.Guid).ConfigureAwait(false);
            }
            else
                return null;
            // The project id is checked here as well because the tag branch does not need it: an
            // element with an id tag in a package without a project tag still yields null.
            return projectId != null && externalId != null && isValidExternalId(externalId) ? directConnection.GetExternalItemUrl(projectId, externalId) : null;
        }

        /// <summary>The package's configuration tag and mapping; a package without direction only holds a configuration.</summary>
        protected bool TryGetMappingConfiguration(Element packageElement, out TaggedValue configurationTaggedValue, out string mappingString, out bool isConfigurationPackage)
        {
            // The null-forgiving operator only silences the compiler; without a configuration tag
            // the out value is null and the method returns false.
            configurationTaggedValue = EaTaggedValueHelper.GetTaggedValue(packageElement, EaTaggedValueHelper.ConfigTagName)!;
            mappingString = configurationTaggedValue?.Notes ?? string.Empty;
            // Set on every call, whatever the method returns, from whether the direction tag holds
            // ToEa or FromEa.
            isConfigurationPackage = !EaTaggedValueHelper.DoesPackageHaveDirection(packageElement);
            // True only with a configuration tag whose notes hold non-blank text; a mapping of
            // only whitespace counts as missing.
            return configurationTaggedValue != null && !string.IsNullOrWhiteSpace(mappingString);
        }

        /// <summary>
        /// The validator is disposed when this method ends, after the mapping text is parsed into a
        /// Map and checked against the server item with the given id.
        /// </summary>
        public async Task<IReadOnlyList<string>> ValidateMappingAsync(string mappingString, TId externalId)
        {
            using IMappingValidator validator = GetMappingValidator(externalId);
            return await validator.ValidateAsync(new Map(mappingString)).ConfigureAwait(false);
        }

        /// <summary>Checks the mapping against the server and reports the problems in the output tab and a message.</summary>
        protected async Task ValidateMappingRulesAsync(Map map, IMappingValidator mappingValidator, bool isConfigurationPackage)
        {
            string caption = isConfigurationPackage ? "Mapping Validation (configuration package)" : "Mapping Validation";
            IReadOnlyList<string> problems;
            // The wait cursor covers only the server check; it is released before the output and
            // message boxes appear.
            using (_appHelperService.ShowWaitCursor(this))
                problems = await mappingValidator.ValidateAsync(map).ConfigureAwait(false);
            _eaOutputService.WriteOutput($"{caption}: {problems.Count} problem(s).");
            foreach (string problem in problems)
                _eaOutputService.WriteOutput($"- {problem}");
            // No problems gives an info box; otherwise a warning lists every problem on its own
            // line, as already written to the output tab.
            if (problems.Count == 0)
                await _dialogService.MessageBox.ShowInfoAsync("The mapping fits the server.", caption).ConfigureAwait(false);
            else
                await _dialogService.MessageBox.ShowWarningAsync(string.Join(Environment.NewLine, problems), caption).ConfigureAwait(false);
        }

        /// <summary>
        /// A sync run: configuration (the dialog first when the package needs it), settings and
        /// connection, diagram images (export), both models read, the connector's checks, the export
        /// of the package to the server, and the comparison of the package's synchronized elements
        /// with the server's items.
        /// </summary>
        public async Task<bool> SynchronizeAsync(Package selectedPackage, Element selectedPackageElement, bool isImport, bool diagramsOnly = false)
        {
            // Declared outside the try so both catch blocks can reach it; it stays null when the
            // run fails before the configuration is loaded.
            string? externalId = null;
            Direction direction = isImport ? Direction.ToEa : Direction.FromEa;
            using ProgressBarScope progressBar = _dialogService.ShowProgressBar($"{_settingsService.ConnectorId} {(isImport ? "Import" : "Export")}");
            try
            {
                // When the store asks for the dialog and the dialog step returns false, the run
                // ends with false and no error is reported.
                if (_configurationStore.NeedsConfigurationDialog(selectedPackageElement)
                    && !await ConfigureMappingForPackageAsync(selectedPackage, selectedPackageElement, direction, progressBar))
                    return false;
                // Loaded after the dialog step, so it reads the package as that step left it; a
                // null configuration ends the run with a ConnectorException.
                TPackageConfiguration configuration = _configurationStore.LoadConfigurationFromPackage(selectedPackage.Guid, selectedPackageElement, direction, diagramsOnly)
                    ?? throw new ConnectorException("Mapping configuration is missing on selected package.");
                externalId = GetExternalId(configuration);
                TServerSetting server = _settingsService.Settings.ActiveServer ?? throw new ConnectorException("No server is configured; add one in the settings.");
                // Only the export setting receives the diagrams-only flag; an import ignores it.
                IApiSetting setting = isImport ? await GetImportConnectorSettingAsync(server, configuration) : await GetExportConnectorSettingAsync(server, configuration, diagramsOnly);
                ValidationResult connection = await CheckServerConnectionAsync(setting, progressBar);
                if (connection.State != ValidationResult.ConnectionState.Connected)
                    throw new ConnectorException($"Connection to server failed: {connection.Message}");
                // One token from the progress bar is passed to every later step, and an
                // OperationCanceledException from any of them ends in the cancellation catch
                // below.
                CancellationToken cancellationToken = progressBar.CancellationToken;
                if (!isImport)
                {
                    // For an export, diagram images are saved to the diagram images folder before
                    // either model is read, and their count goes to the output tab.
                    progressBar.Update("Saving diagram images.");
                    int images = await _diagramImagesExtractor.ExtractDiagramImagesAsync(selectedPackage.Guid, _pathProviderService.DiagramImagesFolder, progressBar, cancellationToken);
                    _eaOutputService.WriteOutput($"{images} diagram image(s) saved.");
                }
                progressBar.Update("Reading the EA model.");
                // The connection setting is cast to IFlagSetting here; a setting without that
                // interface throws, and the general catch handles it.
                EnterpriseArchitectWrapperBase<TId> eaWrapper = CreateEnterpriseArchitectWrapper(_appHelperService.EaConnectionString, configuration.PackageGuid, (IFlagSetting)setting, progressBar, cancellationToken);
                await eaWrapper.LoadModelAsync();
                progressBar.Update("Reading the server.");
                IExternalWrapper<TId> serverWrapper = CreateServerWrapper(new LoadServerOptions(setting, configuration, !isImport), progressBar, cancellationToken);
                // The first argument is true for an export load and false for an import load,
                // matching the IsExport option given to the wrapper.
                await serverWrapper.LoadModelAsync(!isImport, null);
                // The result, which tells whether the EA model changed, is not used by this
                // method.
                await PerformSpecificConnectorTasksAsync(isImport ? SpecificConnectorTaskAction.Import : SpecificConnectorTaskAction.Export, null, eaWrapper, progressBar);
                if (!isImport)
                {
                    progressBar.Update("Writing to the server.");
                    // The EA model's view and tracker package id are written to the server,
                    // limited to diagrams when diagramsOnly is set.
                    await serverWrapper.ExportAsync(eaWrapper.Model.View, eaWrapper.TrackerPackageId, diagramsOnly);
                    // The comparison is with the server as the export left it.
                    serverWrapper.ClearModel();
                    await serverWrapper.LoadModelAsync(true, null);
                }
                // Both directions end by writing the comparison of the two wrappers to the output
                // tab; true is returned only when every step ran.
                _eaOutputService.WriteOutput(eaWrapper.CompareWith(serverWrapper, externalId));
                return true;
            }
            catch (OperationCanceledException)
            {
                // Cancellation returns false with a note in the output tab and never reaches the
                // error handler, because this catch comes before the general one.
                _eaOutputService.WriteOutput("Cancelled by the user.");
                return false;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"Synchronization of '{selectedPackage.Name}' failed.");
                // The error handler gets the exception, the external id (null if the failure came
                // before it was read) and the direction, and the run returns false.
                await _errorHandler.HandleErrorAsync(ex, externalId, isImport);
                return false;
            }
        }
    }
}

namespace AlraNex.Connect.Contract
{
    /// <summary>A connector to a server used outside a sync, owned by the one who creates it.</summary>
    public abstract class DirectServerConnection<TConnector, T> : IDirectServerConnection<T>, IItemLookupService<T>, IServerValidation
        where TConnector : IApiConnector<T>
    {
        /// <summary>
        /// As a static field of a generic class, each closed type of this class has its own logger.
        /// </summary>
        protected static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        protected readonly TConnector _apiConnector;
        protected readonly IAuthenticationProvider _authProvider;
        /// <summary>
        /// Guards Dispose so the API connector is disposed once even if Dispose is called
        /// repeatedly.
        /// </summary>
        protected bool _disposed;
        private IReadOnlyDictionary<string, IItemType<T>>? _itemTypes;

        /// <summary>
        /// The provider is cast to IAuthenticationProvider, so an object that does not also
        /// implement that interface makes the constructor throw.
        /// </summary>
        protected DirectServerConnection(TConnector apiConnector, IOpenApiAuthenticationProvider authProvider)
        {
            _apiConnector = apiConnector;
            _authProvider = (IAuthenticationProvider)authProvider;
        }

        public TConnector ApiConnector => _apiConnector;

        public abstract string GetExternalItemUrl(string projectId, T externalId);

        protected abstract Task<IReadOnlyDictionary<string, IItemType<T>>> GetServerItemTypesAsync();

        /// <summary>
        /// The first completed result is cached for the connection's lifetime; a second call made
        /// before the first finishes also queries the server, and a failed query caches nothing, so
        /// the next call tries again.
        /// </summary>
        public async Task<IReadOnlyDictionary<string, IItemType<T>>> GetItemTypesAsync() => _itemTypes ??= await GetServerItemTypesAsync().ConfigureAwait(false);

        public Task<ValidationResult> ValidateCredentialsAsync(CancellationToken cancellationToken = default) => _apiConnector.ValidateCredentialsAsync(cancellationToken);

        /// <summary>
        /// Used by GetBrowserUrlFromElementBaseAsync, through IItemLookupService, to find the
        /// server id of an element that has no id tag.
        /// </summary>
        public Task<T> FindExternalIdByGuidAsync(string eaGuid, CancellationToken cancellationToken = default) =>
            _apiConnector.FindItemExternalIdByGuidAsync(eaGuid, cancellationToken);

        /// <summary>
        /// The connection owns the API connector and disposes it on the first call only; later
        /// calls return at once.
        /// </summary>
        public virtual void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;
            _apiConnector.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}
