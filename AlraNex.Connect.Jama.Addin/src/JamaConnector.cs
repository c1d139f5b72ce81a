/*
 * Connects the add-in's generic connector base to a Jama server by supplying the Jama-specific
 * parts the base class asks for: API settings, authentication providers, EA and server wrappers,
 * and mapping validators. Every API setting comes from GetConfigurationSettings. It copies the
 * current user and active-server settings into a new JamaApiSetting keyed by a project id and a
 * set id. Package configuration validates credentials, shows a mapping dialog and then saves a
 * PackageConfigurationJama to the package through the configuration store. Mapping validation and
 * mapping updates read the mapping and the project id back from the package's tagged values and
 * show a warning when either is missing.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using AlraNex.Connect.Common.Addin;
using AlraNex.Connect.Common.Addin.Configuration;
using AlraNex.Connect.Common.Addin.Contract;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Common.Addin.Settings;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.Authentication.Contracts;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Mapping;
using AlraNex.Connect.Common.Settings;
using AlraNex.Connect.Contract;
using AlraNex.Connect.Jama.Addin.GUI.ViewModels;
using AlraNex.Connect.Jama.Addin.GUI.Views;
using AlraNex.Connect.Jama.Addin.Jama;
using AlraNex.Connect.Jama.Addin.Mapping;
using AlraNex.Connect.Jama.Addin.Properties;
using AlraNex.Connect.Jama.Addin.Settings;
using AlraNex.Connect.Jama.Components.OpenApi.Authentication;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;
using AlraNex.Connect.Jama.WeltaTro.Adapter.Credentials;
using AlraNex.Connect.Jama.WeltaTro.Connector;
using MelteBex.Components.EAAddinFramework.Contracts.Types;
using MelteBex.Components.EAAddinFramework.Contracts.Types.Repository;

namespace AlraNex.Connect.Jama.Addin
{
    /// <summary>
    /// Fixes the base class's external id type to int and its configuration, user-setting and
    /// server-setting types to the Jama ones.
    /// </summary>
    public class JamaConnector : ConnectorBase<int, PackageConfigurationJama, JamaUserSettings, JamaServerSetting>
    {
        /// <summary>
        /// Passed as the set id whenever a setting needs no particular set;
        /// ConfigureMappingForPackageAsync stores the matching string "-1" when no set is selected.
        /// </summary>
        private const int DefaultSetId = -1;
        private const string DefaultProjectId = "999";

        #region implementations
        
        /// <summary>
        /// Supplies "jama_id" as the tag name the base class reads through this property.
        /// </summary>
        protected override string ExternalIdTagName { get; } = "jama_id";

        public JamaConnector(IErrorHandler errorHandler, ISettingsService<JamaUserSettings, JamaServerSetting> settingsService,
            IDialogService<JamaUserSettings, JamaServerSetting> dialogService, IAppHelperService appHelperService, 
            IPathProviderService pathProviderService, IEaOutputService eaOutputService, 
            IMappingConfigurationStore<PackageConfigurationJama> configurationStore,
            IDiagramImagesExtractor diagramImagesExtractor) : 
            base(errorHandler, settingsService, dialogService, appHelperService, pathProviderService, eaOutputService, configurationStore, diagramImagesExtractor)
        { }

        #endregion

        /// <summary>
        /// Creates a JamaDirect connection for the given project, authenticated with the active server's credentials.
        /// </summary>
        /// <param name="projectId">The id of the project the connection is configured for.</param>
        /// <returns>A JamaDirect instance configured with the project's API settings and authentication provider.</returns>
        private JamaDirect GetJamaDirect(string projectId = DefaultProjectId)
        {
            // The setting is built from the current settings on each call, so later changes to the
            // settings are picked up.
            var jamaSetting = GetConfigurationSettings(projectId, DefaultSetId);

            // Credentials come from the active server's own authentication, not from
            // GetAuthenticationSettings as in GetAuthenticationProvider.
            var authenticationProvider = new JamaAuthenticationProvider(_settingsService.Settings.ActiveServer.GetAuthentication());

            return new JamaDirect(jamaSetting, authenticationProvider);
        }

        /// <summary>
        /// Asynchronously retrieves the browser URL associated with the specified package element, if available.
        /// </summary>
        /// <param name="configuredPackage">The package containing the element for which to obtain the browser URL.</param>
        /// <param name="selectedElement">The element within the package that is used to determine the associated browser URL.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains the browser URL as a string if it
        /// can be determined; otherwise, null.</returns>
        public override async Task<string?> GetBrowserUrlFromElementAsync(Package configuredPackage, IEABaseObj? selectedElement)
        {
            // No project id is passed, so the connection uses DefaultProjectId; the using
            // declaration disposes it after the awaited lookup finishes.
            using var jamaDirect = GetJamaDirect();

            // The base lookup gets the projectId tag name and a predicate that holds only for ids
            // above zero.
            return await GetBrowserUrlFromElementBaseAsync(jamaDirect, configuredPackage, selectedElement, EaConnectorTagName.projectId, id => id > 0);
        }

        public override Task<bool> ManageServerSettingsAsync()
        {
            return _dialogService.ShowServerConfigurationAsync<JamaServerConfigurationViewModel>(GetAuthenticationWindowTitle());
        }

        /// <inheritdoc />
        public override async Task<bool> ConfigureMappingForPackageAsync(Package selectedPackage, Element selectedPackageElement, Direction direction, IProgressBarScope progressBar)
        {
            using var jamaDirect = GetJamaDirect();

            // Credentials are checked before any dialog opens, so a bad login never reaches the
            // mapping window.
            var validationResult = await jamaDirect.ValidateCredentialsAsync();

            // Any state other than Connected is raised to the caller as a WebException that
            // carries the validation message.
            if (validationResult.State != ValidationResult.ConnectionState.Connected) throw new WebException(validationResult.Message);

            // The progress bar is hidden so it does not sit over the modal mapping dialog.
            progressBar.Hide();

            var configurationView = new ConfigurationSimpleViewModel(selectedPackageElement, direction, jamaDirect,
                this, _settingsService, _dialogService, _appHelperService, _pathProviderService);

            // The '!' binds to the awaited bool? before '??': a true result gives false and the
            // method continues, while false gives true and null gives null, then true, so both of
            // those return false.
            if (!await _dialogService.ShowMappingConfigurationAsync<ConfigurationWindowSimple>(configurationView) ?? true) return false;

            var packageConfiguration = new PackageConfigurationJama(selectedPackageElement, selectedPackage.Guid)
            {
                ProjectId = configurationView.SelectedProject.Id.ToString(),
                ComponentId = configurationView.SelectedComponent?.Id.ToString(),
            };

            // Without a selected set the stored value is "-1", which matches DefaultSetId.
            packageConfiguration.SetId = configurationView.SelectedSet is null ? "-1" : configurationView.SelectedSet.Id.ToString();

            // Direction.Ask
            if (direction == Direction.Ask)
            {
                // Ask falls back to ToEa when the package has no direction tag or the tag holds an
                // unknown string.
                direction = Direction.ToEa;

                var taggedValue = EaTaggedValueHelper.GetTaggedValue(selectedPackageElement, EaTaggedValueHelper.DirectionTagName);

                if (taggedValue != null)
                {
                    direction = EaTaggedValueHelper.GetStringFromTaggedValue(taggedValue) switch
                    {
                        "ToEa" => Direction.ToEa,
                        "FromEa" => Direction.FromEa,
                        _ => Direction.ToEa
                    };
                }
            }

            // Any direction other than ToEa is stored as FromEa, so Ask is never saved.
            packageConfiguration.Direction = direction == Direction.ToEa ? Direction.ToEa : Direction.FromEa;

            // If the chosen file does not exist, MappingString keeps whatever the new
            // configuration holds by default.
            if (File.Exists(configurationView.SelectedMappingFilePath))
            {
                packageConfiguration.MappingString = await File.ReadAllTextAsync(configurationView.SelectedMappingFilePath);
            }
            packageConfiguration.ComponentId = configurationView.SelectedComponent?.Id.ToString();

            packageConfiguration.SetId = configurationView.SelectedSet is null ? "-1" : configurationView.SelectedSet.Id.ToString();

            // The configuration is written only once the dialog has been confirmed.
            _configurationStore.SaveConfigurationToPackage(packageConfiguration);

            return true;
        }

        protected override async Task<ValidationResult> CheckServerConnectionAsync(IApiSetting jamaConnection, IProgressBarScope progressBar)
        {
            progressBar.Update("Connecting to server.");

            // The casts throw InvalidCastException if the setting is not a JamaApiSetting or the
            // provider does not implement IJamaAuthenticationProvider.
            using var jamaApiConnector = new JamaApiConnector((JamaApiSetting)jamaConnection, (IJamaAuthenticationProvider)GetAuthenticationProvider());

            var result = await jamaApiConnector.ValidateCredentialsAsync();

            return result;
        }

        protected override EnterpriseArchitectWrapperBase<int> CreateEnterpriseArchitectWrapper(string eaRepositoryConnectionString, string configPackageGuid, IFlagSetting flagSetting, IExtendedProgressBarScope progressBar, CancellationToken cancellationToken) =>
            new EnterpriseArchitectWrapper(eaRepositoryConnectionString, configPackageGuid, flagSetting, progressBar, cancellationToken);

        protected override IExternalWrapper<int> CreateServerWrapper(LoadServerOptions loadServerOptions, IExtendedProgressBarScope progressBar, CancellationToken cancellationToken)
        {
            // The progress bar and the output service are given to the connector so it can report
            // during loading.
            var apiConnector = new JamaApiConnector((JamaApiSetting)loadServerOptions.ConnectionSettings, (IJamaAuthenticationProvider)GetAuthenticationProvider(), progressBar, _eaOutputService);

            // The mapping string and the package GUID come from the stored package configuration.
            return new JamaWrapper(apiConnector, loadServerOptions.PackageConfig.MappingString, 
                loadServerOptions.PackageConfig.PackageGuid, progressBar, cancellationToken);
        }

        private string ReadMappingFile(string selectedMappingFilePath) => File.ReadAllText(selectedMappingFilePath);

        /// <summary>
        /// Nothing needs to run here for Jama, so the task completes at once with true.
        /// </summary>
        protected override Task<bool> PerformSpecificConnectorTasksAsync(SpecificConnectorTaskAction action, object? value, EnterpriseArchitectWrapperBase<int> eaWrapper, IProgressBarScope progressBar)
        {
            /* No specific connector task for Jama Connector. */

            return Task.FromResult(true);
        }

        protected override Task<IApiSetting> GetImportConnectorSettingAsync(JamaServerSetting activeServer, PackageConfigurationJama packageConfiguration)
        {
            // Import and export both build their settings from the package configuration alone.
            return Task.FromResult(ToApiSetting(packageConfiguration));
        }

        protected override Task<IApiSetting> GetExportConnectorSettingAsync(JamaServerSetting activeServer, PackageConfigurationJama packageConfiguration, bool diagramsOnlyExport)
        {
            return Task.FromResult(ToApiSetting(packageConfiguration));
        }

        private IApiSetting ToApiSetting(PackageConfigurationJama packageConfigurationJama)
        {
            // A SetId that fails to parse leaves setId at 0, so the check throws; a stored "-1"
            // parses and is passed on unchanged.
            if (!int.TryParse(packageConfigurationJama.SetId, out int setId) && setId <= 0)
                throw new ConnectorException($"Set Id is not valid: '{packageConfigurationJama.SetId}'");

            // The project id is passed through as a string, while the set id goes in as the parsed
            // int.
            return GetConfigurationSettings(packageConfigurationJama.ProjectId, setId);
        }
        
        /// <summary>
        /// The external id is used as the project id together with DefaultSetId, so the validator's
        /// connector is not bound to a particular set.
        /// </summary>
        protected override IMappingValidator GetMappingValidator(int externalId) =>
            new JamaMappingValidator(
                new JamaApiConnector(GetConfigurationSettings(externalId.ToString(), DefaultSetId), (IJamaAuthenticationProvider)GetAuthenticationProvider()));

        public override async Task ValidatePackageMappingAsync(Package selectedPackage, Element selectedPackageElement)
        {
            TaggedValue? taggedValue;
            string? mappingConfigurationString;
            bool isConfigurationPackage;
            
            try
            {
                // When this returns false, the out values are not used and the user only sees a
                // warning.
                if (!TryGetMappingConfiguration(selectedPackageElement, 
                        out taggedValue, out mappingConfigurationString, out isConfigurationPackage))
                {
                    await _dialogService.MessageBox.ShowWarningAsync("Mapping configuration is missing on selected package.", "Mapping Validation", "Ok");
                    return;
                }
                
                // The tagged value must hold an integer project id; a value such as "abc" fails to
                // parse and stops the validation.
                if (!int.TryParse(taggedValue.Value, out int externalId))
                {
                    await _dialogService.MessageBox.ShowWarningAsync("Project-Id is missing on selected package.", "Mapping Validation", "Ok");
                    return;
                }
                
                var map = new Map(mappingConfigurationString);
                // The validator is disposed once the rules have been checked.
                using var mappingValidator = GetMappingValidator(externalId);
                await ValidateMappingRulesAsync(map, mappingValidator, isConfigurationPackage);
            }
            catch (Exception ex)
            {
                // Every exception is shown to the user and logged, not rethrown, so callers never
                // see a failure.
                await _dialogService.MessageBox.ShowErrorAsync(string.Format(Resources.ErrMsg_UnknownError, ex.Message), Resources.ErrMsgTitle_UnknownError);
                _logger.Error(ex, "Error on 'ValidateMappingAsync'.");
            }
        }

        public override async Task UpdateMappingForPackageAsync(Package? selectedPackage, Element selectedPackageElement)
        {
            if (TryGetMappingConfiguration(selectedPackageElement, 
                    out var taggedValue, out var mappingConfigurationString, out var isConfigurationPackage))
            {

                if (!int.TryParse(taggedValue.Value, out var externalId))
                {
                    await _dialogService.MessageBox.ShowWarningAsync("Project-Id is missing on selected package.", "Mapping Validation", "Ok");
                    return;
                }
                
                // The dialog returns whether the user confirmed along with the edited mapping
                // string.
                var (confirmResult, updatedMappingString) = await _dialogService.ShowUpdateMappingDialogAsync<int>(mappingConfigurationString, externalId, isConfigurationPackage);

                if (confirmResult)
                {
                    // The stored mapping is changed only on confirmation; cancelling leaves the
                    // package as it was.
                    _configurationStore.UpdateMappingConfiguration(selectedPackageElement, updatedMappingString);
                }
            }
            else
            {
                await _dialogService.MessageBox.ShowWarningAsync("Mapping configuration is missing on selected package.", "Mapping Validation", "Ok");
            }
        }

        /// <summary>
        /// A new provider is created for each call.
        /// </summary>
        protected override IAuthenticationProvider GetAuthenticationProvider() =>
            new JamaAuthenticationProvider(GetAuthenticationSettings());

        /// <summary>
        /// Each call builds a fresh setting from the diagram images folder, a fixed true flag and
        /// the EA process bitness. It also copies the current settings: rate limits, concurrency,
        /// link validation and the page size for relations.
        /// </summary>
        public JamaApiSetting GetConfigurationSettings(string externalId, int setId) => new(_pathProviderService.DiagramImagesFolder, true,
            _appHelperService.EaProcessIs32bit)
        {
            ExternalId = externalId, 
            SetId = setId, 
            EaConnectionString = _appHelperService.EaConnectionString,
            DiagramFileExtension = _settingsService.Settings.DiagramImageFileExtension,
            MaxConcurrentTasks = _settingsService.Settings.MaxConcurrentTasks,
            RateLimitPerSecond = _settingsService.Settings.RateLimit.PerSecond, 
            RateLimitPerMinute = _settingsService.Settings.RateLimit.PerMinute,
            ValidateEALinks = _settingsService.Settings.ActiveServer.ValidateEALinks,
            UseSuspectedFlagOnConnectors = _settingsService.Settings.UseSuspectedFlagOnConnectors,
            PageSizeRelations = _settingsService.Settings.ActiveServer.PageSizeRelations
        };

        /// <summary>
        /// The base class takes the package's SetId string as its external id, not the project id.
        /// </summary>
        protected override string GetExternalId(PackageConfigurationJama packageConfiguration) => packageConfiguration.SetId;

        /// <summary>
        /// Without an argument, the direct connection is opened for DefaultProjectId.
        /// </summary>
        protected override IDirectServerConnection<int> GetDirectServerConnection(string externalId = DefaultProjectId) => GetJamaDirect(externalId);
    }
}
