// Add-in part of the shared connector library (missing from the code, written from the callers in
// 031 Polarion and 044 Jama): the service contracts of an EA connector add-in.
using System.Windows;
using System.Windows.Threading;
using AlraNex.Connect.Common.Addin.Configuration;
using AlraNex.Connect.Common.Addin.ErrorHandling;
using AlraNex.Connect.Common.Addin.Features;
using AlraNex.Connect.Common.Addin.GUI;
using AlraNex.Connect.Common.Addin.GUI.ViewModels;
using AlraNex.Connect.Common.Addin.Settings;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.Connector.Contract;
using MelteBex.Components.EAAddinFramework.Contracts.Types;
using MelteBex.Components.EAAddinFramework.Contracts.Types.Repository;

namespace AlraNex.Connect.Common.Addin.Services.Contracts
{
    public interface ISettingsService
    {
        string ConnectorId { get; }
        AddinFeatures AddinFeatures { get; }
        Task LoadUserSettingsAsync();
        Task SaveUserSettingsAsync();
    }

    /// <summary>The user settings file (servers, rate limits, diagram options) of one connector.</summary>
    public interface ISettingsService<TUserSettings, TServerSetting> : ISettingsService
        where TUserSettings : UserSettings<TServerSetting>, new() where TServerSetting : ServerSetting, new()
    {
        TUserSettings Settings { get; }
    }

    /// <summary>The running EA (repository, process) and the UI thread of the add-in.</summary>
    public interface IAppHelperService
    {
        IExtendedRepository EaRepository { get; set; }
        string EaConnectionString { get; }
        bool EaProcessIs32bit { get; }
        /// <summary>Started only to extract data ("extractOnlyMode"): no dialogs are shown.</summary>
        bool ExtractOnlyMode { get; }
        Dispatcher Dispatcher { get; }
        void InvokeOnUIThread(Action action, bool wait = true);
        IWaitCursorScope ShowWaitCursor(object viewModel);
    }

    public interface IMessageBoxService
    {
        Task<bool> ShowErrorAsync(string message, string caption, string? infoLink = null, string? infoLinkText = null);
        Task<bool> ShowWarningAsync(string message, string caption, string? buttonText = null);
        Task ShowInfoAsync(string message, string caption);
        Task<bool> ShowQuestionAsync(string message, string caption);
    }

    public interface IDialogService
    {
        IMessageBoxService MessageBox { get; }
        Task<bool?> ShowMappingConfigurationAsync<TWindow>(PackageConfigurationViewModelBase viewModel) where TWindow : Window, new();
        Task<(bool, string)> ShowUpdateMappingDialogAsync<TId>(string mappingString, TId externalId, bool isConfigurationPackage);
        Task<string?> SelectFileAsync(string title, string filter, string? initialPath, bool save);
        AlraNex.Connect.Common.Controls.ProgressBarScope ShowProgressBar(string title);
    }

    public interface IDialogService<TUserSettings, TServerSetting> : IDialogService
        where TUserSettings : UserSettings<TServerSetting>, new() where TServerSetting : ServerSetting, new()
    {
        Task<bool> ShowServerConfigurationAsync<TViewModel>(string title) where TViewModel : ServerConfigurationViewModel<TUserSettings, TServerSetting>;
    }

    /// <summary>Writes to the connector's tab in EA's output window.</summary>
    public interface IEaOutputService : IMessageWriter
    {
        void Clear();
    }

    public interface IPathProviderService
    {
        string AppDataFolder { get; }
        string UserSettingsFile { get; }
        string ImportMappingFile { get; }
        string ExportMappingFile { get; }
        string DiagramImagesFolder { get; }
        string LogFolder { get; }
    }

    public interface INameAndLinkService
    {
        string ConnectorId { get; }
        string ConnectorName { get; }
        string LicenseName { get; }
    }

    /// <summary>Names of the connector's default mapping files.</summary>
    public interface IFileNameProvider
    {
        string ExportMapping { get; }
        string ImportMapping { get; }
        string UserSettings { get; }
    }

    public interface IServerInfo
    {
        ServerVersion ServerVersion { get; }
        bool IsValid { get; }
        bool IsSupported { get; }
        string ServerMessage { get; }
        bool ShowHelpPageLink { get; }
        string HelpPageUri { get; }
        bool UseOverridenVersion { get; }
    }

    public interface IServerInfoService<TServerInfo> where TServerInfo : IServerInfo
    {
        Task<TServerInfo> GetServerInfoAsync(ServerSetting server, CancellationToken cancellationToken = default);
    }

    public interface IErrorHandler
    {
        /// <summary>Shows the error to the user; the result tells what was shown.</summary>
        Task<ErrorHandlerResult> HandleErrorAsync(Exception ex, string? externalId, bool isImport, Uri? moreInfoLink = null);
    }

    /// <summary>Saves the images of a package's diagrams, which an export sends to the server.</summary>
    public interface IDiagramImagesExtractor
    {
        Task<int> ExtractDiagramImagesAsync(string packageGuid, string targetFolder, IProgressBarScope? progressBar, CancellationToken cancellationToken);
    }

    public interface ILogFileExporter
    {
        Task<string?> ExportLogFilesAsync();
    }

    /// <summary>Elements a sync marked as deleted on the server (stereotype "deleted").</summary>
    public interface IDeletedElementService
    {
        Task<int> RemoveDeletedElementsAsync(Package package);
        Task<int> UnassignDeletedStereotypeAsync(Package package);
    }

    public interface ISuspectedFlagService
    {
        Task<int> RemoveSuspectedFlagsAsync(Package package);
    }
}

namespace AlraNex.Connect.Common.Addin.Configuration
{
    /// <summary>Reads and writes a package's connector configuration (tagged values).</summary>
    public interface IMappingConfigurationStore<TPackageConfiguration> where TPackageConfiguration : PackageConfiguration
    {
        void SaveConfigurationToPackage(TPackageConfiguration packageConfig);
        void UpdateMappingConfiguration(Element packageElement, string mappingString);
        TPackageConfiguration? LoadConfigurationFromPackage(string selectedPackageGuid, Element elementOfPackage, Direction direction = Direction.None, bool isDiagramOnlyExport = false);
        TPackageConfiguration CreatePackageConfiguration(Element packageElement, string selectedPackageGuid);
        /// <summary>True when the package lacks part of its configuration or wants the dialog before a sync.</summary>
        bool NeedsConfigurationDialog(Element packageElement);
    }
}

namespace AlraNex.Connect.Common.Addin.Contract
{
    /// <summary>What the add-in asks of its connector (server ids of type TId).</summary>
    public interface IConnector<TId>
    {
        Task<bool> ManageServerSettingsAsync();
        Task<bool> ConfigureMappingForPackageAsync(Package selectedPackage, Element selectedPackageElement, Direction direction, IProgressBarScope progressBar);
        Task ValidatePackageMappingAsync(Package selectedPackage, Element selectedPackageElement);
        Task UpdateMappingForPackageAsync(Package selectedPackage, Element selectedPackageElement);
        Task<string?> GetBrowserUrlFromElementAsync(Package configuredPackage, IEABaseObj? selectedElement);
        Task<bool> SynchronizeAsync(Package selectedPackage, Element selectedPackageElement, bool isImport, bool diagramsOnly = false);
        /// <summary>Checks a mapping against the server's types of the given root; the problems found.</summary>
        Task<IReadOnlyList<string>> ValidateMappingAsync(string mappingString, TId externalId);
    }

    public interface IConnectorMappingStore<TId, TPackageConfiguration> where TPackageConfiguration : PackageConfiguration
    {
        TPackageConfiguration? GetPackageConfiguration(Package package, Element packageElement);
    }
}

namespace AlraNex.Connect.Common.Addin.GUI.ViewModels
{
    public interface IUpdateMappingViewModel<TId>
    {
        string MappingString { get; set; }
        TId ExternalId { get; set; }
        bool IsConfigurationPackage { get; set; }
        event EventHandler<bool>? CloseUi;
    }
}

namespace AlraNex.Connect.Contract
{
    /// <summary>A connection to the server outside a sync (dialogs, links).</summary>
    public interface IDirectServerConnection<T> : IDisposable
    {
        string GetExternalItemUrl(string projectId, T externalId);
        Task<IReadOnlyDictionary<string, IItemType<T>>> GetItemTypesAsync();
    }

    public interface IItemLookupService<T>
    {
        /// <summary>The server id of the item that carries the EA guid.</summary>
        Task<T> FindExternalIdByGuidAsync(string eaGuid, CancellationToken cancellationToken = default);
    }

    public interface IServerValidation
    {
        Task<ValidationResult> ValidateCredentialsAsync(CancellationToken cancellationToken = default);
    }
}
