// Add-in part of the shared connector library (missing from the code, written from the callers in
// 031 Polarion and 044 Jama): the EA add-in of a connector (EAAddinBase of 035): its menu, the
// licence gate and the dispatch of menu commands to the connector and services.
using System.Diagnostics;
using System.Reflection;
using System.Resources;
using System.Windows;
using AlraNex.Connect.Common.Addin.Configuration;
using AlraNex.Connect.Common.Addin.Licensing;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Common.Addin.Settings;
using MelteBex.Components.EAAddinFramework.Addin;
using MelteBex.Components.EAAddinFramework.Addin.Menu;
using MelteBex.Components.EAAddinFramework.Contracts.Types;
using MelteBex.Components.EAAddinFramework.Contracts.Types.Repository;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using EaGuid = MelteBex.Components.EAAddinFramework.Contracts.Types.Guid;

namespace AlraNex.Connect.Common.Addin.Contract
{
    /// <summary>
    /// Base of a connector's EA add-in, generic over the id, package configuration, settings and
    /// server info types of its connector. Derived classes supply the id tag name, the feature set
    /// and their own assembly.
    /// </summary>
    public abstract class AddInBase<TId, TPackageConfiguration, TUserSettings, TServerSetting, TServerInfo> : EAAddinBase
        where TPackageConfiguration : PackageConfiguration
        where TUserSettings : UserSettings<TServerSetting>, new() where TServerSetting : ServerSetting, new() where TServerInfo : IServerInfo
    {
        protected readonly IErrorHandler _errorHandler;
        protected readonly ISettingsService<TUserSettings, TServerSetting> _settingsService;
        protected readonly ConnectorBase<TId, TPackageConfiguration, TUserSettings, TServerSetting> _connector;
        protected readonly IAppHelperService _appHelperService;
        protected readonly IDialogService<TUserSettings, TServerSetting> _dialogService;
        protected readonly IAddinLicensing _addinLicensing;
        protected readonly IPathProviderService _pathProviderService;
        protected readonly IEaOutputService _eaOutput;
        protected readonly INameAndLinkService _nameAndLinkService;
        protected readonly IServerInfoService<TServerInfo> _serverInfoService;
        protected readonly IServiceProvider _serviceProvider;
        private readonly ILogger _logger;
        private readonly ResourceManager _resources;
        /// <summary>
        /// Assigned by BuildMenu in the constructor. SetExtendedLogging dereferences it, so it must
        /// not be called before the menu exists.
        /// </summary>
        private EAMenuItem _extendedLogging = null!;

        /// <summary>
        /// Order matters here: services are stored, resources load from the derived assembly,
        /// features are initialised, events and shutdown are hooked, and the menu is built last.
        /// </summary>
        protected AddInBase(IErrorHandler errorHandler, ISettingsService<TUserSettings, TServerSetting> settingsService,
            ConnectorBase<TId, TPackageConfiguration, TUserSettings, TServerSetting> connector, IAppHelperService appHelperService,
            IDialogService<TUserSettings, TServerSetting> dialogService, IAddinLicensing addinLicensing, ILoggerFactory loggerFactory,
            IPathProviderService pathProviderService, IEaOutputService eaOutput, INameAndLinkService nameAndLinkService,
            IServerInfoService<TServerInfo> serverInfoService, IServiceProvider serviceProvider) : base(loggerFactory)
        {
            _errorHandler = errorHandler;
            _settingsService = settingsService;
            _connector = connector;
            _appHelperService = appHelperService;
            _dialogService = dialogService;
            _addinLicensing = addinLicensing;
            _pathProviderService = pathProviderService;
            _eaOutput = eaOutput;
            _nameAndLinkService = nameAndLinkService;
            _serverInfoService = serverInfoService;
            _serviceProvider = serviceProvider;
            // GetType returns the derived class, so log categories name the concrete add-in.
            _logger = loggerFactory.CreateLogger(GetType());
            // Abstract calls in a constructor run the derived override before the derived
            // constructor body, so overrides must not rely on fields that body sets. The same
            // holds for InitializeConnectorFeatures.
            Assembly addinAssembly = GetExecutingAddinAssembly();
            // Looked up as "<assembly name>.Properties.Resources" in the add-in's own assembly.
            _resources = new ResourceManager($"{addinAssembly.GetName().Name}.Properties.Resources", addinAssembly);
            InitializeConnectorFeatures();
            // Started without awaiting: RunAsync catches its own errors, and needsLicense false
            // means connecting never opens the licence dialog.
            AddinRepositoryConnected += (_, _) => _ = RunAsync(OnRepositoryConnectedAsync, false);
            // At shutdown the licence is released first, then any running WPF Application is shut
            // down on the UI thread.
            ShutdownAction = () =>
            {
                _addinLicensing.ReleaseLicense();
                _appHelperService.InvokeOnUIThread(() => Application.Current?.Shutdown(), false);
            };
            BuildMenu();
        }

        /// <summary>Tag that holds the server id on a synchronized element.</summary>
        protected abstract string ExternalIdTagName { get; }

        /// <summary>Turns on the add-in's features in the settings service.</summary>
        protected abstract void InitializeConnectorFeatures();

        /// <summary>The add-in's own assembly (resources, logo, version).</summary>
        protected abstract Assembly GetExecutingAddinAssembly();

        /// <summary>
        /// GetString returns null for a key the resources lack, and the fallback text is then used.
        /// </summary>
        private string Text(string name, string fallback) => _resources.GetString(name) ?? fallback;

        private async Task OnRepositoryConnectedAsync()
        {
            // The repository is handed to the helper before settings load, ahead of any later
            // command.
            _appHelperService.EaRepository = Repository;
            await _settingsService.LoadUserSettingsAsync();
            // Applies the saved extended logging choice, both the NLog levels and the check mark.
            SetExtendedLogging(_settingsService.Settings.ExtendedLogging);
            // An invalid licence only writes a line to the EA output; the commands that need a
            // licence check it again when run.
            if (!_addinLicensing.CheckLicense(false).IsLicenseValid)
                _eaOutput.WriteOutput($"{_nameAndLinkService.ConnectorName}: no valid license.");
        }

        private void BuildMenu()
        {
            // Root menu title from resources, else the connector name.
            var root = new EAMenuItem(this, Text("MenuTitle", _nameAndLinkService.ConnectorName), MenuLocation.All);
            // {0} of the import and export texts: what the job runs on
            Item(root, string.Format(Text("MenuImport", "Import"), "package"), (p, e) => _connector.SynchronizeAsync(p, e, true));
            // Import and export both call SynchronizeAsync; the bool chooses the direction, true
            // for import, and "package" fills {0}.
            Item(root, string.Format(Text("MenuExport", "Export"), "package"), (p, e) => _connector.SynchronizeAsync(p, e, false));
            Item(root, "Validate Mapping", _connector.ValidatePackageMappingAsync);
            Item(root, "Update Mapping", _connector.UpdateMappingForPackageAsync);
            Command(root, "Open in Browser", OpenInBrowserAsync);
            var deleted = new EAMenuItem(root, Text("MenuDeletedElements", "Deleted Elements"), MenuLocation.All);
            // The service is resolved from the provider at click time; Report then writes the
            // returned count.
            Item(deleted, string.Format(Text("MenuDeleteElementsFromProject", "Delete Elements from Project"), _nameAndLinkService.ConnectorName), async (p, _) =>
                Report(Text("MessageRemovedItems", "Removed elements: {0}"), p, await _serviceProvider.GetRequiredService<IDeletedElementService>().RemoveDeletedElementsAsync(p)));
            Item(deleted, Text("MenuUnassignDeletedStereotype", "Unassign Deleted Stereotype"), async (p, _) =>
                Report(Text("MessageUnassignedDeletedStereotype", "Elements no longer marked as deleted: {0}"), p, await _serviceProvider.GetRequiredService<IDeletedElementService>().UnassignDeletedStereotypeAsync(p)));
            // This literal has no {1}, so Report prints the count alone.
            Item(root, Text("MenuSuspectedFlagRemoval", "Remove Suspected Flags"), async (p, _) =>
                Report("Connectors no longer suspected: {0}", p, await _serviceProvider.GetRequiredService<ISuspectedFlagService>().RemoveSuspectedFlagsAsync(p)));
            Command(root, Text("MenuSettings", "Settings"), () => _connector.ManageServerSettingsAsync());
            // Needs no licence, so the licence dialog stays reachable without one.
            Command(root, Text("MenuLicense", "License"), () => OnUiThread(_addinLicensing.ShowLicenseDialog), false);
            var diagnostics = new EAMenuItem(root, Text("MenuDiagnostics", "Diagnostics"), MenuLocation.All);
            // Kept in a field so SetExtendedLogging can set its check mark.
            _extendedLogging = Command(diagnostics, Text("MenuExtendedLogging", "Extended Logging"), ToggleExtendedLoggingAsync, false);
            Command(diagnostics, Text("MenuExportLogFiles", "Export Log Files"), async () =>
            {
                string? file = await _serviceProvider.GetRequiredService<ILogFileExporter>().ExportLogFilesAsync();
                if (file != null)
                    _eaOutput.WriteOutput($"Log files exported to '{file}'.");
            }, false);
            // With no help URL in the resources the fallback is empty, and OpenUrl then does
            // nothing.
            Command(root, Text("MenuHelpPage", "Help"), () => OpenUrl(Text("HelpPage_MainPage_Url", string.Empty)), false);
            Command(root, Text("MenuAbout", "About"), () => OnUiThread(() => new MelteBex.Components.AboutBox.AboutBox(GetExecutingAddinAssembly()).ShowDialog()), false);
        }

        /// <summary>
        /// Each click starts RunAsync without awaiting it; the item is returned so a caller can
        /// keep it.
        /// </summary>
        private EAMenuItem Command(EAMenuItem parent, string name, Func<Task> action, bool needsLicense = true)
        {
            var item = new EAMenuItem(parent, name, MenuLocation.All);
            item.Click += (_, _) => _ = RunAsync(action, needsLicense);
            return item;
        }

        /// <summary>A command on the package selected in the project browser.</summary>
        private void Item(EAMenuItem parent, string name, Func<Package, Element, Task> action) => Command(parent, name, async () =>
        {
            // Item wraps Command, so the licence check and error handling apply to it. The action
            // receives the selected package and its element, looked up by guid.
            Package? package = Repository.GetTreeSelectedPackage(AnswerOptions.Default);
            // With no selection, or an empty package, a warning is shown and the action does not
            // run.
            if (package == null || package.IsEmpty)
            {
                await _dialogService.MessageBox.ShowWarningAsync("Please select a package in the project browser.", _nameAndLinkService.ConnectorName);
                return;
            }
            await action(package, Repository.GetElementByGuid(new EaGuid(package.Element.Guid)));
        });

        /// <summary>Runs a menu command; commands other than licence, about, help and diagnostics need a valid licence.</summary>
        private async Task RunAsync(Func<Task> action, bool needsLicense)
        {
            try
            {
                // The cached IsLicenseValid is checked first, and CheckLicense runs only when it
                // is false. If that also fails, the licence dialog opens on the UI thread, and the
                // command runs only if the licence is valid afterwards.
                if (needsLicense && !_addinLicensing.IsLicenseValid && !_addinLicensing.CheckLicense().IsLicenseValid)
                {
                    await OnUiThread(_addinLicensing.ShowLicenseDialog);
                    if (!_addinLicensing.IsLicenseValid)
                        return;
                }
                await action();
            }
            catch (Exception ex)
            {
                // Every exception is logged and passed to the error handler, and none propagates.
                // This matters because every caller discards the task.
                _logger.LogError(ex, "Menu command failed.");
                await _errorHandler.HandleErrorAsync(ex, null, false);
            }
        }

        /// <summary>
        /// The task completes once the action has run on the UI thread.
        /// </summary>
        private Task OnUiThread(Action action) => _appHelperService.Dispatcher.InvokeAsync(action).Task;

        /// <summary>A text names the package, the count and the connector ({0}, {1}, {2}) or the count alone ({0}).</summary>
        private void Report(string format, Package package, int count) => _eaOutput.WriteOutput(format.Contains("{1}")
            ? string.Format(format, package.Name, count, _nameAndLinkService.ConnectorName) : string.Format(format, count));

        /// <summary>
        /// Shell execute lets the default browser open the URL; null or empty does nothing.
        /// </summary>
        private static Task OpenUrl(string? url)
        {
            if (!string.IsNullOrEmpty(url))
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            return Task.CompletedTask;
        }

        /// <summary>Opens the server item of the element selected in the project browser.</summary>
        private async Task OpenInBrowserAsync()
        {
            // The search starts at the package of the element selected in the project browser; a
            // selection without an element ends with the warning.
            EAObject selected = Repository.GetTreeSelectedObject(AnswerOptions.Default);
            Element? element = selected?.Element;
            Package? package = element == null ? null : Repository.GetPackageById(new ID { Value = element.PackageID });
            // Walks up parent packages until one whose element has a project id. A ParentID of
            // zero or less ends the walk with null. For an element in C, under B, under A, where
            // only A has the id, the walk checks C, then B, and stops at A.
            while (package != null && !package.IsEmpty
                   && !EaTaggedValueHelper.DoesPackageHaveProjectId(Repository.GetElementByGuid(new EaGuid(package.Element.Guid))))
                package = package.ParentID > 0 ? Repository.GetPackageById(new ID { Value = package.ParentID }) : null;
            // No linked package, or a null URL from the connector, shows the warning.
            string? url = package == null || package.IsEmpty ? null : await _connector.GetBrowserUrlFromElementAsync(package, element);
            if (url == null)
                await _dialogService.MessageBox.ShowWarningAsync("The selected element is not linked to a server item.", _nameAndLinkService.ConnectorName);
            else
                await OpenUrl(url);
        }

        private async Task ToggleExtendedLoggingAsync()
        {
            // Toggles the setting in memory and applies it before saving; if the save throws, the
            // change stays for this session and RunAsync handles the error.
            _settingsService.Settings.ExtendedLogging = !_settingsService.Settings.ExtendedLogging;
            SetExtendedLogging(_settingsService.Settings.ExtendedLogging);
            await _settingsService.SaveUserSettingsAsync();
        }

        /// <summary>Extended logging writes debug messages to all log targets.</summary>
        private void SetExtendedLogging(bool enabled)
        {
            // The check mark follows the setting even when NLog has no configuration.
            _extendedLogging.IsChecked = enabled;
            if (NLog.LogManager.Configuration == null)
                return;
            foreach (NLog.Config.LoggingRule rule in NLog.LogManager.Configuration.LoggingRules)
                rule.SetLoggingLevels(enabled ? NLog.LogLevel.Debug : NLog.LogLevel.Info, NLog.LogLevel.Fatal);
            // Loggers that already exist keep their old levels until they are reconfigured.
            NLog.LogManager.ReconfigExistingLoggers();
        }
    }
}
