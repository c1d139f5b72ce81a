/*
 * Configures how a package links to a Polarion server, in one of two modes: Simple (project, space
 * and document) or Branching (project, collection and document). The constructor reads tagged
 * values from the selected package element to restore the revision, referenced-item loading,
 * parent-role settings and direction. It then builds both child view models, picks the mode from
 * whichever child reports saved settings, and starts loading projects in the background.
 * LoadProjectsAsync checks credentials before handing the load to the child for the active mode.
 * EvaluateButtonStates recomputes the import/export state and revision watermark, then refreshes
 * commands; it runs again after each change to the revision or the mode.
 */
using System;
using System.Threading.Tasks;
using System.Windows;

using AlraNex.Connect.Common.Addin;
using AlraNex.Connect.Common.Addin.Configuration;
using AlraNex.Connect.Common.Addin.Contract;
using AlraNex.Connect.Common.Addin.GUI.ViewModels;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Controls;
using AlraNex.Connect.Polarion.Addin.Polarion;
using AlraNex.Connect.Polarion.Addin.Settings;

using MelteBex.Components.EAAddinFramework.Contracts.Types;

namespace AlraNex.Connect.Polarion.Addin.GUI.ViewModels;

public sealed class ConfigurationSimpleViewModel : PackageConfigurationViewModel<string, PolarionUserSettings, PolarionServerSetting>
{
    private readonly IPolarionDirect _polarionDirect;
    private readonly IEaOutputService _eaOutputService;
    /// <summary>
    /// Starts as the base DataFlow and falls back to the package's tagged value only when DataFlow
    /// is Unknown; both child view models receive the resolved value.
    /// </summary>
    private Direction _direction;
    private ProjectCollectionDocumentViewModel _collectionDocumentViewModel;
    private PolarionSpaceDocumentViewModel _spaceDocumentViewModel;
    private bool _loadReferencedItems;
    private string _documentRevision;
    private PackageConfigurationType _selectedConfigurationType;
    /// <summary>
    /// Backing field for IsBranchingEnabled; it takes the active server's EnableBranching only when
    /// the package already has a collection configuration.
    /// </summary>
    public       bool _isBranchingEnabled;
    private      bool _useDefaultRole;
    /// <summary>
    /// Becomes false once either child reports saved settings, which disables mapping validation,
    /// the mapping file dialog and the default-mapping command.
    /// </summary>
    private bool _allowChangeMapping = true;
    public  bool _isSimpleEnabled = true;
    private  bool _resolveDocumentRole  = true;
    /// <summary>
    /// The same "parent" value is used when the defaultParentRole tag exists but yields null.
    /// </summary>
    private  string _defaultRoleId = "parent";
    /// <summary>
    /// Either "(Head)" or empty; EvaluateImportExportButtonEnabledState rewrites it whenever it
    /// reaches its try block.
    /// </summary>
    private string _documentRevisionWatermark = string.Empty;

    public ConfigurationSimpleViewModel(Element selectedPackageElement, Direction direction, IPolarionDirect polarionDirect, IConnector<string> connector, ISettingsService<PolarionUserSettings, PolarionServerSetting> settingsService, IDialogService<PolarionUserSettings, PolarionServerSetting> dialogService, IAppHelperService appHelperService, IPathProviderService pathProviderService, IEaOutputService eaOutputService) :
        base(settingsService, dialogService, appHelperService, selectedPackageElement, pathProviderService.ImportMappingFile, pathProviderService.ExportMappingFile, direction, connector, pathProviderService)
    {
        _eaOutputService = eaOutputService;
        _polarionDirect = polarionDirect ?? throw new ArgumentNullException(nameof(polarionDirect));

        TaggedValue projectTag = EaTaggedValueHelper.GetTaggedValue(selectedPackageElement, EaTaggedValueHelper.ProjectTagName);
        TaggedValue collectionTag = EaTaggedValueHelper.GetTaggedValue(selectedPackageElement, EaConnectorTagName.collection);
        // A project tag marks the package as configured and restores the previously selected
        // project.
        if (projectTag != null)
        {
            _settingsStatus = PackageSettingStatus.Default;
            _previousSelectedProject = EaTaggedValueHelper.GetStringFromTaggedValue(projectTag);
        }

        TaggedValue resolveParentRoleTag = EaTaggedValueHelper.GetTaggedValue(selectedPackageElement, EaConnectorTagName.resolveParentRole);
        TaggedValue defaultParentRoleTag = EaTaggedValueHelper.GetTaggedValue(selectedPackageElement, EaConnectorTagName.defaultParentRole);
        TaggedValue revisionTag = EaTaggedValueHelper.GetTaggedValue(selectedPackageElement, EaConnectorTagName.revision);
        // Going through the property triggers EvaluateButtonStates; the child view models do not
        // exist yet, so the import button is disabled and the watermark is left untouched.
        if (revisionTag != null)
        {
            DocumentRevision = EaTaggedValueHelper.GetStringFromTaggedValue(revisionTag);
        }

        TaggedValue loadReferencedTag = EaTaggedValueHelper.GetTaggedValue(selectedPackageElement, EaConnectorTagName.loadReferenced);
        if (loadReferencedTag != null)
        {
            string loadReferenced = EaTaggedValueHelper.GetStringFromTaggedValue(loadReferencedTag);
            // bool.TryParse ignores case, so "True" and "false" both parse; text that fails to
            // parse leaves the default false.
            if (loadReferenced != null && bool.TryParse(loadReferenced, out bool newValue))
            {
                LoadReferencedItems = newValue;
            }
        }

        if (resolveParentRoleTag != null)
        {
            string resolve = EaTaggedValueHelper.GetStringFromTaggedValue(resolveParentRoleTag);
            // Text that fails to parse leaves ResolveDocumentRole at its default of true.
            if (resolve != null && bool.TryParse(resolve, out bool resolveValue))
            {
                ResolveDocumentRole = resolveValue;
            }
        }

        if (defaultParentRoleTag != null)
        {
            string role = EaTaggedValueHelper.GetStringFromTaggedValue(defaultParentRoleTag);
            DefaultRoleId = role ?? "parent";
        }

        // At construction the two flags are always opposite; afterwards they are set
        // independently.
        UseDefaultRole = ! ResolveDocumentRole;

        _direction = DataFlow;
        if (_direction == Direction.Unknown)
        {
            EaTaggedValueHelper.TryGetDirectionFromTaggedValue(selectedPackageElement, ref _direction);
        }

        // Both children are built whatever the mode, so changing SelectedConfigurationType later
        // needs no rebuild; each child gets this view model as its parent.
        SpaceDocumentViewModel = new PolarionSpaceDocumentViewModel(_direction, selectedPackageElement, _polarionDirect, this, appHelperService, dialogService, settingsService);
        IsBranchingEnabled = false;
        IsSimpleEnabled = true;
        CollectionDocumentViewModel = new ProjectCollectionDocumentViewModel(_direction, selectedPackageElement, _polarionDirect, this, appHelperService, dialogService, settingsService);
        // The field is assigned directly rather than through the property, which would re-evaluate
        // buttons and start another project load during construction.
        _selectedConfigurationType = PackageConfigurationType.Simple;
        // A saved collection configuration takes precedence: if both children report Default,
        // Branching is chosen and the space child is never consulted.
        if (CollectionDocumentViewModel.SettingsStatus == PackageSettingStatus.Default)
        {
            _selectedConfigurationType = PackageConfigurationType.Branching;

            IsBranchingEnabled = settingsService.Settings.ActiveServer.EnableBranching;
            IsSimpleEnabled = false;

            AllowChangeMapping = false;
        }
        else if (SpaceDocumentViewModel.SettingsStatus == PackageSettingStatus.Default)
        {
            _selectedConfigurationType = PackageConfigurationType.Simple;

            IsBranchingEnabled = false;
            IsSimpleEnabled = true;

            // Project values stay changeable only for an existing Simple configuration; the
            // Branching branch leaves AllowChangeProjectValues as it was.
            AllowChangeProjectValues = true;

            AllowChangeMapping = false;
        }

        // Runs after both children exist, so the result reflects the chosen mode and selections.
        EvaluateButtonStates();

        // Fire-and-forget: the constructor returns before projects are loaded, and connection
        // errors surface through ShowConnectionErrorAsync.
        _ = Sharpnado.Tasks.TaskMonitor.Create(LoadProjectsAsync);
    }

    public enum PackageConfigurationType
    {
        Simple,
        Branching
    }


    public ProjectCollectionDocumentViewModel CollectionDocumentViewModel
    {
        get => _collectionDocumentViewModel;
        set => _collectionDocumentViewModel = value;
    }

    public PolarionSpaceDocumentViewModel SpaceDocumentViewModel
    {
        get => _spaceDocumentViewModel;
        set => _spaceDocumentViewModel = value;
    }

    public bool LoadReferencedItems
    {
        get => _loadReferencedItems;
        set => SetProperty(ref _loadReferencedItems, value);
    }

    public bool AllowChangeMapping
    {
        get => _allowChangeMapping;
        set => SetProperty(ref _allowChangeMapping, value);
    }

    public string DocumentRevision
    {
        get => _documentRevision;
        set
        {
            // SetProperty returns true only when the value actually changed, so setting the same
            // revision does not re-evaluate buttons.
            if (SetProperty(ref _documentRevision, value))
            {
                UpdatePropertyChanged(nameof(DocumentRevisionIsValid));
                EvaluateButtonStates();
            }
        }
    }

    public bool DocumentRevisionIsValid
    {
        get
        {
            // An empty revision means head; otherwise it must parse as an int, so "42" is valid
            // while "1.2" or "HEAD" are not.
            return string.IsNullOrEmpty(DocumentRevision) || int.TryParse(DocumentRevision, out _);
        }
    }


    public PackageConfigurationType SelectedConfigurationType
    {
        get
        {
            return _selectedConfigurationType;
        }
        set
        {
            // Switching modes re-evaluates the buttons and reloads projects through the child for
            // the new mode.
            if (SetProperty(ref _selectedConfigurationType, value))
            {
                EvaluateButtonStates();

                _ = Sharpnado.Tasks.TaskMonitor.Create(LoadProjectsAsync);
            }
        }
    }


    public bool IsSimpleEnabled
    {
        get => _isSimpleEnabled; set => SetProperty(ref _isSimpleEnabled, value);
    }

    public bool IsBranchingEnabled
    {
        get => _isBranchingEnabled; set => SetProperty(ref _isBranchingEnabled, value);
    }
    public bool UseDefaultRole
    {
        get => _useDefaultRole; set => SetProperty(ref _useDefaultRole, value);
    }

    public bool ResolveDocumentRole
    {
        get => _resolveDocumentRole; set => SetProperty(ref _resolveDocumentRole, value);
    }

    public string DefaultRoleId
    {
        get => _defaultRoleId;set => SetProperty(ref _defaultRoleId, value);
    }

    public string DocumentRevisionWatermark
    {
        get => _documentRevisionWatermark;
        set => SetProperty(ref _documentRevisionWatermark, value);
    }

    /// <summary>
    /// No project details are loaded here; project data is loaded by the child view models.
    /// </summary>
    protected override Task LoadProjectDetailsAsync()
    {
        return Task.CompletedTask;
    }

    protected override async Task LoadProjectsAsync()
    {
        // Credentials are checked before every load; if not Connected, nothing loads and the
        // failure is logged, written to the EA output window and shown in a dialog.
        ValidationResult validationResult = await _polarionDirect.ValidateCredentialsAsync();

        if (validationResult.State != ValidationResult.ConnectionState.Connected)
        {
            await ShowConnectionErrorAsync(validationResult);
            return;
        }

        switch (SelectedConfigurationType)
        {
            case PackageConfigurationType.Simple:
                // A missing child yields a completed task instead of awaiting null.
                await (SpaceDocumentViewModel?.LoadProjectsAsync() ?? Task.CompletedTask);
                break;
            case PackageConfigurationType.Branching:
                await (CollectionDocumentViewModel?.LoadProjectsAsync() ?? Task.CompletedTask);
                break;
        }
    }

    private async Task ShowConnectionErrorAsync(ValidationResult validationResult)
    {
        _logger.Error($"Connection to server failed ({validationResult.State}: '{validationResult.Message}')");
        _eaOutputService.WriteOutput($"Connection to server failed  ({validationResult.State}: '{validationResult.Message}')");
        // The dialog result is discarded; the message only informs the user.
        _ = await _dialogService.MessageBox.ShowErrorAsync($"Connection to server failed - {validationResult.State}:{Environment.NewLine}'{validationResult.Message}'", "EaAddin Error", string.Empty, string.Empty);
    }

    public void EvaluateButtonStates()
    {
        EvaluateImportExportButtonEnabledState();

        RaiseUpdateCommands();
    }

    /// <summary>
    /// Mapping can be validated only when changes are allowed, the mapping file is valid and the
    /// active mode's child has a selected project.
    /// </summary>
    protected override bool ValidateMappingCanExecute(object obj)
    {
        if (!AllowChangeMapping)
        {
            return false;
        }

        switch (SelectedConfigurationType)
        {
            case PackageConfigurationType.Simple:
                {
                    if (!IsMappingFileValid)
                    {
                        return false;
                    }
                    if (SpaceDocumentViewModel?.SelectedProject == null)
                    {
                        return false;
                    }

                    break;
                }
            case PackageConfigurationType.Branching:
                {
                    if (!IsMappingFileValid)
                    {
                        return false;
                    }

                    if (CollectionDocumentViewModel?.SelectedProject == null)
                    {
                        return false;
                    }

                    break;
                }
            default:
                return false;
        }

        return true;
    }

    protected override void OnCloseUi(bool e)
    {
        // The Polarion connection is disposed before the base closes the UI, so no further loads
        // can use it afterwards.
        _polarionDirect.Dispose();

        base.OnCloseUi(e);
    }

    /// <summary>
    /// Both the mapping file and the mode-specific rules computed in
    /// EvaluateImportExportButtonEnabledState must pass.
    /// </summary>
    protected override bool OperationCanExecute(object obj)
    {
        return IsMappingFileValid && CanPressImportButton;
    }

    protected override bool OpenMappingFileDialogCanExecute(object obj)
    {
        return AllowChangeMapping;
    }

    protected override bool SetDefaultMappingFileCanExecute(object obj)
    {
        return AllowChangeMapping;
    }

    protected override void EvaluateImportExportButtonEnabledState()
    {
        // This return happens before the try, so the watermark keeps its previous value.
        if (SpaceDocumentViewModel == null || CollectionDocumentViewModel == null)
        {
            CanPressImportButton = false;
            return;
        }

        // The finally block writes this value on every exit from the try, including the early
        // returns, so the watermark is cleared unless a document was seen in Simple mode.
        string revision = string.Empty;

        try
        {
            switch (SelectedConfigurationType)
            {
                case PackageConfigurationType.Simple:
                    {
                        if (SpaceDocumentViewModel.SelectedProject == null)
                        {
                            CanPressImportButton = false;
                            return;
                        }

                        if (!string.IsNullOrEmpty(SpaceDocumentViewModel.SelectedDocument?.Name))
                        {
                            // Set whenever a Simple document is selected, even for export, because
                            // this check comes before the direction test.
                            revision = "(Head)";
                        }

                        // Export in Simple mode needs only a selected project.
                        if (!IsImport)
                        {
                            CanPressImportButton = true;
                            return;
                        }

                        // Import with no space selected is allowed.
                        if (string.IsNullOrEmpty(SpaceDocumentViewModel.SelectedSpace))
                        {
                            CanPressImportButton = true;
                            return;
                        }

                        // With a space chosen, import needs a named document and a revision that
                        // is empty or an integer.
                        CanPressImportButton = !string.IsNullOrEmpty(SpaceDocumentViewModel.SelectedDocument?.Name) && DocumentRevisionIsValid;
                        break;
                    }
                case PackageConfigurationType.Branching:
                    {
                        // Branching requires server-side branching plus a selected project,
                        // collection and document, in that order of checks.
                        if (!IsBranchingEnabled)
                        {
                            CanPressImportButton = false;
                            return;
                        }

                        if (CollectionDocumentViewModel.SelectedProject == null)
                        {
                            CanPressImportButton = false;
                            return;
                        }

                        if (CollectionDocumentViewModel.SelectedCollection == null)
                        {
                            CanPressImportButton = false;
                            return;
                        }

                        if (CollectionDocumentViewModel.SelectedDocument == null)
                        {
                            CanPressImportButton = false;
                            return;
                        }

                        if (IsImport)
                        {
                            CanPressImportButton = !string.IsNullOrEmpty(CollectionDocumentViewModel.SelectedDocument?.Name);
                        }
                        else
                        {
                            // Export in Branching mode is allowed only to the head document.
                            CanPressImportButton = CollectionDocumentViewModel.SelectedDocument.IsHead;
                        }

                        break;
                    }
                default:
                    // An unknown mode leaves CanPressImportButton unchanged but still clears the
                    // watermark.
                    return;
            }
        }
        finally

        {
            DocumentRevisionWatermark = revision;
        }
    }
}
