/*
 * Connects the Enterprise Architect add-in to a Polarion server over its REST API, on top of the
 * shared connector base class. Every setting object comes from BuildSetting, which merges the
 * current user settings with an optional package configuration; API connectors, direct
 * connections, mapping validators and server wrappers are then built fresh from such a setting for
 * each call. ConfigureMappingForPackageAsync turns the choices made in the mapping dialog into a
 * PackageConfigurationPolarion stored on the package. Later import and export settings are rebuilt
 * from that stored configuration, and each import ends with a check on item name lengths.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AlraNex.Connect.Common.Addin;
using AlraNex.Connect.Common.Addin.Configuration;
using AlraNex.Connect.Common.Addin.Contract;
using AlraNex.Connect.Common.Addin.Services;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Common.Addin.Settings;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Settings;
using AlraNex.Connect.Common.Authentication.Contracts;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Controls;
using AlraNex.Connect.Common.Mapping;
using AlraNex.Connect.Common.Settings;
using AlraNex.Connect.Contract;
using AlraNex.Connect.Polarion.Addin.GUI.ViewModels;
using AlraNex.Connect.Polarion.Addin.GUI.Views;
using AlraNex.Connect.Polarion.Addin.Mapping;
using AlraNex.Connect.Polarion.Addin.Polarion;
using AlraNex.Connect.Polarion.Addin.Settings;
using AlraNex.Connect.Polarion.Components;
using AlraNex.Connect.Polarion.Components.Documents;
using AlraNex.Connect.Polarion.Components.RestApi;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.Credentials;
using AlraNex.Connect.Polarion.WeltaTro.Connector;
using MelteBex.Components.EAAddinFramework.Contracts.Types;
using MelteBex.Components.EAAddinFramework.Contracts.Types.Repository;

namespace AlraNex.Connect.Polarion.Addin
{
    public class PolarionConnector : ConnectorBase<string, PackageConfigurationPolarion, PolarionUserSettings,
        PolarionServerSetting>
    {
        /// <summary>
        /// Upper bound for names of synced items; CheckLengthOfItemNames fails the import when any
        /// name is longer than this.
        /// </summary>
        private const int MaxLengthOfPolarionItemName = 255;

        /// <summary>
        /// External id used for connections made before any package project is known, such as when
        /// opening the configuration dialog or resolving a browser URL.
        /// </summary>
        private const string DefaultProjectId = "-1";

        /// <summary>
        /// Tag name this connector supplies for storing external ids on Enterprise Architect
        /// objects.
        /// </summary>
        protected override string ExternalIdTagName => "polarion_id";

        public PolarionConnector(IErrorHandler errorHandler,
            ISettingsService<PolarionUserSettings, PolarionServerSetting> settingsService,
            IDialogService<PolarionUserSettings, PolarionServerSetting> dialogService,
            IAppHelperService appHelperService, IPathProviderService pathProviderService,
            IEaOutputService eaOutputService, IMappingConfigurationStore<PackageConfigurationPolarion> configurationStore,
            IDiagramImagesExtractor diagramImagesExtractor) : base(errorHandler,
            settingsService, dialogService, appHelperService, pathProviderService, eaOutputService, configurationStore,
            diagramImagesExtractor)
        {
        }

        /// <summary>
        /// Builds the window title first, then opens the server configuration dialog for the
        /// Polarion view model and returns whatever the dialog reports.
        /// </summary>
        public override Task<bool> ManageServerSettingsAsync()
        {
            string windowTitle = GetAuthenticationWindowTitle();
            return _dialogService.ShowServerConfigurationAsync<PolarionServerConfigurationViewModel>(windowTitle);
        }

        /// <summary>
        /// Reports progress, builds an import-mode connector from the given setting and returns its
        /// credential check. The cast throws if the setting is not a Polarion REST setting.
        /// </summary>
        protected override async Task<ValidationResult> CheckServerConnectionAsync(IApiSetting polarionConnection,
            IProgressBarScope progressBar)
        {
            progressBar.Update("Connecting to server.");

            // Uses the defaults of GetApiConnector, so no export flag and no progress bar are
            // passed to the connector.
            IApiConnector polarionApiConnector = GetApiConnector((IPolarionRestApiSetting)polarionConnection);

            return await polarionApiConnector.ValidateCredentialsAsync().ConfigureAwait(true);
        }

        [ExcludeFromCodeCoverage]
        public override async Task<bool> ConfigureMappingForPackageAsync(Package selectedPackage,
            Element selectedPackageElement, Direction direction, IProgressBarScope progressBar)
        {
            // No package project exists yet at this point, so the connection is opened against the
            // default id only to let the dialog browse projects and documents.
            const string dummyProjectId = DefaultProjectId;
            using (IPolarionDirect polarionDirect = GetPolarionDirect(dummyProjectId))
            {
                // ConfigureAwait(true) keeps the continuation on the calling context, which the
                // following dialog calls rely on.
                await polarionDirect.ConnectAsync().ConfigureAwait(true);
                ValidationResult validationResult = await polarionDirect.ValidateCredentialsAsync().ConfigureAwait(true);
                // The progress bar is hidden before the modal dialog opens so it does not sit over
                // the dialog.
                progressBar.Hide();

                var configurationViewModel = new ConfigurationSimpleViewModel(selectedPackageElement, direction,
                    polarionDirect, this, _settingsService, _dialogService, _appHelperService, _pathProviderService,
                    _eaOutputService);
                bool? dialogResult =
                    await _dialogService.ShowMappingConfigurationAsync<ConfigurationWindowSimple>(configurationViewModel);
                // Only an explicit confirmation writes anything; cancelling or closing the dialog
                // (false or null) falls through to return false, and the using block disposes the
                // connection on both paths.
                if (dialogResult == true)
                {
                    var packageConfiguration = new PackageConfigurationPolarion(selectedPackageElement, selectedPackage.Guid);
                    // get direction from tagged value
                    if (direction == Direction.Default)
                    {
                        // For a Default direction the package's own direction tag decides. A
                        // missing tag means ToEa, and an unrecognised tag string leaves Default,
                        // which the final assignment further down stores as FromEa.
                        TaggedValue directionTaggedValue = EaTaggedValueHelper.GetTaggedValue(selectedPackageElement, EaTaggedValueHelper.DirectionTagName);
                        if (directionTaggedValue != null)
                        {
                            switch (directionTaggedValue.GetStringFromTaggedValue())
                            {
                                case nameof(Direction.ToEa):
                                    direction = Direction.ToEa;
                                    break;
                                case nameof(Direction.FromEa):
                                    direction = Direction.FromEa;
                                    break;
                            }
                        }
                        else
                        {
                            direction = Direction.ToEa;
                        }
                    }

                    // get mapping configuration
                    TaggedValue configurationTaggedValue = EaTaggedValueHelper.GetTaggedValue(selectedPackageElement,
                        EaTaggedValueHelper.ConfigTagName);
                    // Sets a first mapping string from the existing configuration tag or the
                    // chosen file; the Simple branch below may replace it from the file again.
                    await SaveMappingConfigurationAsync(configurationViewModel, packageConfiguration,
                        configurationTaggedValue);

                    switch (configurationViewModel.SelectedConfigurationType)
                    {
                        case ConfigurationSimpleViewModel.PackageConfigurationType.Simple:
                            {
                                // SelectedProject is dereferenced without a check, so the dialog
                                // must have a project selected whenever it confirms in Simple
                                // mode.
                                packageConfiguration.ProjectId = configurationViewModel.SpaceDocumentViewModel.SelectedProject.Id;
                                // Document fields are filled only when a document with a non-empty
                                // Uri is selected; otherwise the configuration keeps just the
                                // project id and mapping.
                                if (configurationViewModel.SpaceDocumentViewModel.SelectedDocument != null &&
                                    !string.IsNullOrEmpty(configurationViewModel.SpaceDocumentViewModel.SelectedDocument.Uri))
                                {
                                    if (configurationViewModel.UseDefaultRole)
                                    {
                                        packageConfiguration.DefaultRoleId = configurationViewModel.DefaultRoleId;
                                        packageConfiguration.ResolveRoleId = false;
                                    }

                                    // Checked after UseDefaultRole, so if both flags are set, role
                                    // resolution wins and the default role id is cleared.
                                    if (configurationViewModel.ResolveDocumentRole)
                                    {
                                        packageConfiguration.DefaultRoleId = string.Empty;
                                        packageConfiguration.ResolveRoleId = true;
                                    }

                                    if (configurationViewModel.SpaceDocumentViewModel.SelectedSpace != null)
                                    {
                                        // Builds the id as space and document name joined by a
                                        // slash, for example space "Requirements" and document
                                        // "Spec" give "Requirements/Spec".
                                        packageConfiguration.DocumentId = $"{configurationViewModel.SpaceDocumentViewModel.SelectedSpace}/{configurationViewModel.SpaceDocumentViewModel.SelectedDocument.Name}";
                                        packageConfiguration.LoadReferencedItems = configurationViewModel.SpaceDocumentViewModel.LoadReferencedItems;
                                        packageConfiguration.DocumentRevision = configurationViewModel.DocumentRevision;
                                    }
                                    else
                                    {
                                        // Without a space no document location is stored;
                                        // DocumentRevision is left as it was in this case.
                                        packageConfiguration.DocumentId = "";
                                        packageConfiguration.LoadReferencedItems = false;
                                    }
                                }

                                // A file chosen in the dialog replaces the mapping taken from the
                                // tag, but only when the dialog allows mapping changes.
                                if (File.Exists(configurationViewModel.SelectedMappingFilePath) && configurationViewModel.AllowChangeMapping)
                                {
                                    string mappingString = await File.ReadAllTextAsync(configurationViewModel.SelectedMappingFilePath).ConfigureAwait(true);
                                    packageConfiguration.MappingString = mappingString;
                                }

                                break;
                            }
                        case ConfigurationSimpleViewModel.PackageConfigurationType.Branching:
                            {
                                // Branching always resolves the document role instead of using a
                                // default role.
                                packageConfiguration.ProjectId = configurationViewModel.CollectionDocumentViewModel.SelectedProject.Id;
                                if (configurationViewModel.CollectionDocumentViewModel.SelectedDocument != null)
                                {
                                    packageConfiguration.DefaultRoleId = string.Empty;
                                    packageConfiguration.ResolveRoleId = true;
                                    if (configurationViewModel.CollectionDocumentViewModel.SelectedCollection != null)
                                    {
                                        packageConfiguration.Collection = configurationViewModel.CollectionDocumentViewModel.SelectedCollection.Key;
                                        // Stores only the document id extracted from the document
                                        // key; the collection key is stored separately, and
                                        // referenced items are always loaded.
                                        packageConfiguration.DocumentId = KeyUtility.ExtractIdFromKey(UriPartType.Document,
                                            configurationViewModel.CollectionDocumentViewModel.SelectedDocument.Key);
                                        packageConfiguration.DocumentRevision = configurationViewModel.CollectionDocumentViewModel.SelectedDocument.Revision;
                                        packageConfiguration.LoadReferencedItems = true;
                                    }
                                    else
                                    {
                                        packageConfiguration.Collection = "";
                                        packageConfiguration.DocumentId = "";
                                        packageConfiguration.LoadReferencedItems = false;
                                    }
                                }

                                break;
                            }
                        default:
                            // Any configuration type other than Simple or Branching aborts before
                            // anything is saved.
                            throw new NotImplementedException(
                                $"configurationViewModel.SelectedTabIndex:{configurationViewModel.SelectedConfigurationType}");
                    }

                    // Anything that is not ToEa is stored as FromEa, including a Default that no
                    // tag resolved.
                    packageConfiguration.Direction = direction == Direction.ToEa ? Direction.ToEa : Direction.FromEa;
                    // Saved only after every field is set, so a cancelled dialog or an exception
                    // above leaves the package configuration unchanged.
                    _configurationStore.SaveConfigurationToPackage(packageConfiguration);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Prefers the mapping already stored on the package: when the configuration tag exists and
        /// has a value, its Notes supply the mapping text. Otherwise the selected file is read if
        /// it exists; when neither applies, MappingString is left untouched.
        /// </summary>
        private static async Task SaveMappingConfigurationAsync(ConfigurationSimpleViewModel configurationViewModel,
            PackageConfigurationPolarion packageConfiguration, TaggedValue? configurationTaggedValue)
        {
            if (configurationTaggedValue != null && configurationTaggedValue.Value != null)
            {
                packageConfiguration.MappingString = configurationTaggedValue.Notes;
            }
            else
            {
                if (File.Exists(configurationViewModel.SelectedMappingFilePath))
                {
                    string mappingString =
                        await File.ReadAllTextAsync(configurationViewModel.SelectedMappingFilePath).ConfigureAwait(true);
                    packageConfiguration.MappingString = mappingString;
                }
            }
        }

        /// <summary>
        /// Opens a connection against the default id and lets the base class resolve the URL,
        /// accepting the element's project id tag only when it is non-empty. The connection is
        /// disposed once the URL is returned.
        /// </summary>
        public override async Task<string> GetBrowserUrlFromElementAsync(
            Package configuredPackage,
            IEABaseObj selectedElement)
        {
            using (IPolarionDirect polarionDirect = GetPolarionDirect(DefaultProjectId))
            {
                return await GetBrowserUrlFromElementBaseAsync(polarionDirect, configuredPackage, selectedElement,
                    EaConnectorTagName.projectId, projectId => !string.IsNullOrEmpty(projectId)).ConfigureAwait(false);
            }
        }

        protected override Task<IApiSetting> GetImportConnectorSettingAsync(
            PolarionServerSetting activeServer,
            PackageConfigurationPolarion packageConfiguration)
        {
            // The package's project id becomes the setting's external id, so the import runs
            // against the configured project and document.
            PolarionRestApiSetting restSetting = BuildSetting(packageConfiguration.ProjectId, packageConfiguration);
            restSetting.DocumentSetting.SetDocumentRole(packageConfiguration.ResolveRoleId,
                packageConfiguration.DefaultRoleId);
            // All work is synchronous; the result is wrapped in a completed task to match the
            // asynchronous base signature.
            return Task.FromResult<IApiSetting>(restSetting);
        }

        protected override Task<IApiSetting> GetExportConnectorSettingAsync(
            PolarionServerSetting activeServer,
            PackageConfigurationPolarion packageConfiguration,
            bool diagramsOnlyExport)
        {
            PolarionRestApiSetting restSetting = BuildSetting(packageConfiguration.ProjectId, packageConfiguration);
            // A diagrams-only export replaces the document setting with a fresh
            // DocumentConfiguration, dropping the location, revision and role copied from the
            // package configuration.
            if (diagramsOnlyExport)
            {
                restSetting.DocumentSetting = new DocumentConfiguration();
            }
            else
            {
                // Branching and workflow settings apply only to document-based exports; without a
                // configured document EnableBranching is left at its initial value.
                if (restSetting.DocumentSetting.IsConfigured)
                {
                    _eaOutputService.WriteOutput($"Document Worflow - enabled: {activeServer.EnableWorkflow} ('{activeServer.ActionStartId}', '{activeServer.ActionEndId}')");
                    // With the workflow disabled the action ids stay empty, so the document is still
                    // written but no start or end action runs.
                    var documentWorkflowConfiguration = activeServer.EnableWorkflow
                        ? new DocumentWorkflowConfiguration(activeServer.ActionStartId, activeServer.ActionEndId)
                        : new DocumentWorkflowConfiguration();
                    restSetting.EnableBranching = activeServer.EnableBranching;
                    restSetting.DocumentSetting.SetDocumentWorkflow(documentWorkflowConfiguration);
                }
            }
            
            return Task.FromResult<IApiSetting>(restSetting);
        }

        protected override EnterpriseArchitectWrapperBase<string> CreateEnterpriseArchitectWrapper(
            string eaRepositoryConnectionString, string configPackageGuid, IFlagSetting apiSetting,
            IExtendedProgressBarScope progressBar, CancellationToken cancellationToken)
        {
            // Passes every argument straight through to the Polarion wrapper for the Enterprise
            // Architect repository.
            return new EnterpriseArchitectWrapper(eaRepositoryConnectionString, configPackageGuid, apiSetting, progressBar, cancellationToken);
        }

        protected override IExternalWrapper<string> CreateServerWrapper(
            LoadServerOptions loadServerOptions,
            IExtendedProgressBarScope progressBar,
            CancellationToken cancellationToken)
        {
            // The cast throws if the load options carry a setting that is not a Polarion REST
            // setting.
            var polarionSetting = (IPolarionRestApiSetting)loadServerOptions.ConnectionSettings;
            // The export flag and progress bar are forwarded, unlike the connectors built for
            // credential checks and mapping validation.
            IPolarionApiConnector polarionRestApiConnector = GetApiConnector(polarionSetting, loadServerOptions.IsExport, progressBar);
            // Issues met while loading are passed to a resolver that can use the dialog and output
            // services.
            var issueResolver = new AddinIssueResolver<string>(_dialogService, _eaOutputService);
            // The wrapper receives the package's mapping text and package guid together with the
            // connector and setting built above.
            return new PolarionRestWrapper(polarionRestApiConnector, polarionSetting, loadServerOptions.PackageConfig.MappingString,
                                                        loadServerOptions.PackageConfig.PackageGuid, issueResolver, progressBar, cancellationToken);
        }

        protected override async Task<bool> PerformSpecificConnectorTasksAsync(SpecificConnectorTaskAction action,
            object? value, EnterpriseArchitectWrapperBase<string> eaWrapper, IProgressBarScope progressBar)
        {
            // Only Import does Polarion-specific work; the other known actions do nothing, and an
            // unknown value throws.
            switch (action)
            {
                case SpecificConnectorTaskAction.None:
                    break;
                case SpecificConnectorTaskAction.Export:
                    break;
                case SpecificConnectorTaskAction.Import:
                    // Check if there are long names for synced polarion items
                    CheckLengthOfItemNames(eaWrapper);
                    break;
                case SpecificConnectorTaskAction.ConvertXmlReqIf:
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(action), action, null);
            }

            // Returns false for every action that does not throw.
            return false;
        }

        /// <summary>
        /// Collects names longer than the Polarion limit from the repository wrapper. If any exist,
        /// it writes a heading and one line per item to the output, logs each at debug level, then
        /// throws. For example, three overlong names give an error message formatted with 3 and
        /// 255, which stops the import.
        /// </summary>
        private void CheckLengthOfItemNames(EnterpriseArchitectWrapperBase<string> eaWrapper)
        {
            List<string> synedItemsWhereNameIstooLong = eaWrapper.GetItemsWhereNameIsTooLong(MaxLengthOfPolarionItemName);
            if (synedItemsWhereNameIstooLong.Any())
            {
                // Show error message with item names which exceed max length.
                _eaOutputService.WriteOutput(AlraNex.Connect.Polarion.Addin.Properties.Resources.CheckLengthOfItemNamesTitle);
                foreach (string longNamedItem in synedItemsWhereNameIstooLong)
                {
                    _eaOutputService.WriteOutput($"- {longNamedItem}");
                    _logger.Debug($"Name of polarion item exceeds {MaxLengthOfPolarionItemName}. Item: {longNamedItem}");
                }
                throw new Exception(string.Format(AlraNex.Connect.Polarion.Addin.Properties.Resources.CheckLengthOfItemNamesMessage, synedItemsWhereNameIstooLong.Count(), MaxLengthOfPolarionItemName));
            }
        }

        /// <summary>
        /// Each call creates a new connection with its own authentication provider; the setting has
        /// no package configuration, so no document location is set. Callers own the returned
        /// object and dispose it.
        /// </summary>
        protected IPolarionDirect GetPolarionDirect(string externalId = DefaultProjectId)
        {
            var adapter = new PolarionRestDirect(BuildSetting(externalId, null), _settingsService, new PolarionRestApiAuthenticationProvider(GetAuthenticationSettings()), _errorHandler);
            return adapter;
        }

        protected override IMappingValidator GetMappingValidator(string externalId)
        {
            // The setting has no package configuration, so validation works at project level for
            // the given external id.
            IPolarionRestApiSetting connectorSettings = GetConnectorSetting(externalId, null);
            // The cast assumes the Polarion connector also implements the string-keyed connector
            // interface and throws otherwise.
            IApiConnector<string> apiConnector = (IApiConnector<string>)GetApiConnector(connectorSettings);
            return new PolarionMappingValidator(apiConnector);
        }

        [ExcludeFromCodeCoverage]
        public override async Task ValidatePackageMappingAsync(Package selectedPackage, Element selectedPackageElement)
        {
            try
            {
                // The tag value of the configuration tag is the project id, which is why it is
                // passed as the external id for the validator below.
                if (TryGetMappingConfiguration(selectedPackageElement, out TaggedValue configurationTaggedValue, out string mappingString, out bool studioProject))
                {
                    var map = new Map(mappingString);
                    using IMappingValidator mappingValidator = GetMappingValidator(configurationTaggedValue.Value);
                    await ValidateMappingRulesAsync(map, mappingValidator, studioProject).ConfigureAwait(true);
                }
                else
                {
                    await _dialogService.MessageBox.ShowWarningAsync("Mapping configuration is missing on selected package.", "Mapping Validation").ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a bad mapping string or a connection error, is shown to
                // the user and logged instead of being rethrown.
                await _dialogService.MessageBox.ShowErrorAsync(string.Format(AlraNex.Connect.Polarion.Addin.Properties.Resources.ErrMsg_UnknownError, ex.Message), AlraNex.Connect.Polarion.Addin.Properties.Resources.ErrMsgTitle_UnknownError)
                    .ConfigureAwait(false);
                _logger.Error(ex, "Error on 'ValidateMappingAsync'.");
            }
        }

        [ExcludeFromCodeCoverage]
        public override async Task UpdateMappingForPackageAsync(Package selectedPackage, Element selectedPackageElement)
        {
            // Unlike validation this method has no catch, so exceptions from the dialog or the
            // store reach the caller.
            if (TryGetMappingConfiguration(selectedPackageElement, out TaggedValue configurationTaggedValue, out string mappingString, out bool studioProject))
            {
                (bool showWindow, string newMappingConfiguration) = await _dialogService
                    .ShowUpdateMappingDialogAsync<string>(mappingString, configurationTaggedValue.Value, studioProject).ConfigureAwait(true);

                // The store is written only when the dialog reports true; otherwise the stored
                // mapping stays as it was.
                if (showWindow)
                {
                    _configurationStore.UpdateMappingConfiguration(selectedPackageElement, newMappingConfiguration);
                }
            }
            else
            {
                await _dialogService.MessageBox.ShowWarningAsync("Mapping configuration is missing on selected package.", "Mapping Validation").ConfigureAwait(false);
            }
        }

        protected override IAuthenticationProvider GetAuthenticationProvider()
        {
            // Creates a new provider from the current authentication settings on each call.
            return new PolarionRestApiAuthenticationProvider(GetAuthenticationSettings());
        }

        /// <summary>
        /// Public access to BuildSetting, for example for view models that need a project-level
        /// setting.
        /// </summary>
        public IPolarionRestApiSetting GetConnectorSetting(string externalId, PackageConfigurationPolarion? packageConfiguration)
        {
            return BuildSetting(externalId, packageConfiguration);
        }

        protected IPolarionApiConnector GetApiConnector(IPolarionRestApiSetting connectorSettings, bool isExport = false, IExtendedProgressBarScope? progressBar = null)
        {
            // A new connector with a fresh authentication provider is built on every call, so
            // nothing is cached between operations.
            IPolarionApiConnector connector = new PolarionRestApiConnector(connectorSettings, GetAuthenticationProvider(), isExport, progressBar, _eaOutputService);
            return connector;
        }

        /// <summary>
        /// Reads the settings service on every call, so changes to the user settings apply to the
        /// next setting built. Document location is set only when a package configuration is given;
        /// collection and revision are applied only when non-empty, while the document id and role
        /// are always copied.
        /// </summary>
        private PolarionRestApiSetting BuildSetting(string projectId, PackageConfigurationPolarion? packageConfiguration)
        {
            var setting = new PolarionRestApiSetting(_pathProviderService.DiagramImagesFolder, true, _appHelperService.EaProcessIs32bit)
            {
                ExternalId = projectId,
                EaConnectionString = _appHelperService.EaConnectionString,
                DiagramFileExtension = _settingsService.Settings.DiagramImageFileExtension,
                MaxDiagramWidth = _settingsService.Settings.MaxDiagramWidth,
                PageSizeOnReading = _settingsService.Settings.PageSize,
                PageSizeOnWriting = _settingsService.Settings.PageSizeOnWriting,
                MaxConcurrentTasks = _settingsService.Settings.MaxConcurrentTasks,
                RateLimitPerSecond = _settingsService.Settings.RateLimit.PerSecond,
                RateLimitPerMinute = _settingsService.Settings.RateLimit.PerMinute,
                UseSuspectedFlagOnConnectors = _settingsService.Settings.UseSuspectedFlagOnConnectors
            };
            if (packageConfiguration != null)
            {
                // Applied even when DocumentId is empty, as it is for configurations that have no
                // document selected.
                setting.DocumentSetting.SetLocationDocument(packageConfiguration.DocumentId, packageConfiguration.LoadReferencedItems);
                if (!string.IsNullOrEmpty(packageConfiguration.Collection))
                {
                    setting.DocumentSetting.SetCollection(packageConfiguration.Collection);
                }
                if (!string.IsNullOrEmpty(packageConfiguration.DocumentRevision))
                {
                    setting.DocumentSetting.SetRevision(packageConfiguration.DocumentRevision);
                }
                setting.DocumentSetting.SetDocumentRole(packageConfiguration.ResolveRoleId, packageConfiguration.DefaultRoleId);
            }
            return setting;
        }

        protected override IDirectServerConnection<string> GetDirectServerConnection(string externalId = DefaultProjectId)
        {
            // The direct server connection is the same Polarion connection that GetPolarionDirect
            // returns, so callers must dispose it as well.
            return GetPolarionDirect(externalId);
        }

        protected override string GetExternalId(PackageConfigurationPolarion packageConfiguration)
        {
            // For Polarion the external id of a package is its project id.
            return packageConfiguration.ProjectId;
        }
    }
}
