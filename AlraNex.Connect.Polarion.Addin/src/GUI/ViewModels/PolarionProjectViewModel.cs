/*
 * Backs a package-level dialog where a Polarion project and then a document are picked, for a
 * package tagged with an EA direction. The constructor takes any project id already stored in the
 * package's tagged value and keeps it as the preferred selection. LoadProjectsAsync fills the
 * project list once, then picks a project. Changing SelectedProject starts the subclass's
 * LoadProjectDetailsAsync, which fills the document list. The shared configuration window view
 * model decides whether the controls may be edited, and its button states are re-evaluated after
 * loading and after each document change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using AlraNex.Connect.Common.Addin;
using AlraNex.Connect.Common.Addin.Configuration;
using AlraNex.Connect.Common.Addin.GUI;
using AlraNex.Connect.Common.Addin.GUI.ViewModels;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Polarion.Addin.Configuration;
using AlraNex.Connect.Polarion.Addin.Polarion;
using AlraNex.Connect.Polarion.Addin.Settings;
using AlraNex.Connect.Polarion.Components.RestApi.Documents;
using MelteBex.Components.EAAddinFramework.Contracts.Types;
using Nito.AsyncEx;
using NLog;
using Sharpnado.Tasks;

namespace AlraNex.Connect.Polarion.Addin.GUI.ViewModels;

public abstract class PolarionProjectViewModel : ViewModelBase
{
    /// <summary>The logger instance.</summary>
    protected static readonly Logger _logger = LogManager.GetCurrentClassLogger();
    protected readonly ConfigurationSimpleViewModel _configurationWindowViewModel;
    protected readonly IPolarionDirect _polarionDirect;
    protected readonly Direction _packageDirection;
    protected readonly IAppHelperService _appHelperService;
    protected readonly IDialogService _dialogService;
    protected readonly ISettingsService<PolarionUserSettings, PolarionServerSetting> _settingsService;
    protected readonly AsyncLock _LoadLock = new();
    protected bool _projectsLoaded;
    protected string? _previousSelectedProject;
    protected PackageSettingStatus _settingsStatus;

    public PolarionProjectViewModel(
        Direction direction,
        Element selectedPackageElement,
        IPolarionDirect polarionDirect,
        ConfigurationSimpleViewModel configurationWindowViewModel,
        IAppHelperService appHelperService,
        IDialogService dialogService,
        ISettingsService<PolarionUserSettings, PolarionServerSetting> settingsService)
    {
        _polarionDirect = polarionDirect;
        _configurationWindowViewModel = configurationWindowViewModel;
        _packageDirection = direction;
        _appHelperService = appHelperService;
        _dialogService = dialogService;
        _settingsService = settingsService;

        // get project name
        TaggedValue? projectTag = EaTaggedValueHelper.GetTaggedValue(selectedPackageElement, EaTaggedValueHelper.ProjectTagName);
        // A tagged value on the package means the project comes from the package, so the status
        // becomes Inherited and the stored id is matched when projects load.
        if (projectTag != null)
        {
            _settingsStatus = PackageSettingStatus.Inherited;
            _previousSelectedProject = EaTaggedValueHelper.GetStringFromTaggedValue(projectTag);
        }

        // The views wrap plain lists, which do not raise change notifications, so every change to
        // _projects or _documents must be followed by a Refresh of the matching view.
        _projects = [];
        Projects = new ListCollectionView(_projects);
        Projects.SortDescriptions.Add(new SortDescription(nameof(IProject<string>.Name), ListSortDirection.Ascending));

        _documents = [];
        Documents = new ListCollectionView(_documents);
        Documents.SortDescriptions.Add(new SortDescription(nameof(DocumentItem.DisplayName), ListSortDirection.Ascending));
    }

    public PackageSettingStatus SettingsStatus { get => _settingsStatus; }

    #region Projects selection

    protected List<IProject<string>> _projects;
    private ICollectionView? _projectsView;
    [DisallowNull]
    public ICollectionView? Projects
    {
        get => _projectsView;
        private set => _projectsView = value;
    }

    protected IProject<string>? _selectedProject;
    public IProject<string>? SelectedProject
    {
        get => _selectedProject;
        set
        {
            // Only a real change triggers a reload, so assigning the same project again does not
            // reload its details.
            if (SetProperty(ref _selectedProject, value))
            {
                // The details load is started fire-and-forget through TaskMonitor, so the setter
                // returns before documents are loaded.
                _ = TaskMonitor.Create(LoadProjectDetailsAsync);
                _previousSelectedProject = _selectedProject?.Id;
            }
        }
    }

    public async Task LoadProjectsAsync()
    {
        // if loaded, exit
        using (await _LoadLock.LockAsync())
        {
            // The flag is checked and set under the async lock, so concurrent callers cannot both
            // start a load. Because it is set before loading begins, a load that fails is not run
            // again by later calls.
            if (_projectsLoaded)
            {
                return;
            }

            _projectsLoaded = true;
        }

        // start loading
        CanEditProjects = false;
        try
        {
            using IWaitCursorScope scope = _appHelperService.ShowWaitCursor(_configurationWindowViewModel);
            _projects.Clear();
            // The view is refreshed on the UI thread because this method may resume on a worker
            // thread after the await below.
            _appHelperService.InvokeOnUIThread(() => Projects.Refresh());

            var projects = await _polarionDirect.GetProjectsAsync();

            _projects.AddRange(projects.OrderBy(p => p.Name));
            _logger.Debug($"projects: {_projects.Count}");
            _appHelperService.InvokeOnUIThread(() => Projects.Refresh());

            // select previous project
            SelectedProject = string.IsNullOrEmpty(_previousSelectedProject)
                                ? _projects.FirstOrDefault()
                                : _projects.FirstOrDefault(a => a.Id.ToString().Equals(_previousSelectedProject, StringComparison.InvariantCultureIgnoreCase));
        }
        catch (Exception ex)
        {
            await _dialogService.MessageBox.ShowErrorAsync(string.Format(AlraNex.Connect.Common.Addin.Properties.Resources.ErrMsg_UnknownError, ex.Message), AlraNex.Connect.Common.Addin.Properties.Resources.ErrMsgTitle_UnknownError);
            _logger.Error(ex, $"Error on '{nameof(LoadProjectsAsync)}'.");
        }
        finally
        {
            // Runs on success and failure alike, so the project control is always enabled again
            // after a load attempt.
            CanEditProjects = true;
            _configurationWindowViewModel.EvaluateButtonStates();
        }
    }

    protected abstract Task LoadProjectDetailsAsync();

    #endregion

    #region Documents selection

    protected List<DocumentItem> _documents;
    private ICollectionView? _documentsView;
    [DisallowNull]
    public ICollectionView? Documents
    {
        get => _documentsView;
        private set => _documentsView = value;
    }

    protected string? _previousSelectedDocumentName;
    private DocumentItem? _documentItem;
    public DocumentItem? SelectedDocument
    {
        get => _documentItem;
        set
        {
            // The document key is remembered so that a subclass can reselect the same document
            // after the list is reloaded.
            if (SetProperty(ref _documentItem, value))
            {
                _configurationWindowViewModel.EvaluateButtonStates();
                _previousSelectedDocumentName = _documentItem?.Key;
            }
        }
    }

    #endregion

    #region Control enabled status

    private bool _configEditProjects;
    public bool CanEditProjects
    {
        get => _configEditProjects;
        set
        {
            if (SetProperty(ref _configEditProjects, value))
            {
                // IsControlSelectProjectEnabled depends on this flag, so bindings are told to
                // re-read it.
                UpdatePropertyChanged(nameof(IsControlSelectProjectEnabled));
            }
        }
    }
    /// <summary>
    /// Both conditions must hold: the window must allow project values to change and no load may be
    /// running.
    /// </summary>
    public bool IsControlSelectProjectEnabled => _configurationWindowViewModel.AllowChangeProjectValues && CanEditProjects;

    private bool _configEditDocuments;
    public bool CanEditDocuments
    {
        get => _configEditDocuments;
        set
        {
            if (SetProperty(ref _configEditDocuments, value))
            {
                UpdatePropertyChanged(nameof(IsControlSelectDocumentsEnabled));
            }
        }
    }
    public bool IsControlSelectDocumentsEnabled => _configurationWindowViewModel.AllowChangeProjectValues && CanEditDocuments;

    #endregion

    #region Private implementation
    protected abstract void EvaluateButtonStates();

    #endregion
}
