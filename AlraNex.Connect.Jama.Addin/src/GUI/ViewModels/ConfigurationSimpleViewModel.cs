/*
 * Drives a configuration dialog where the user picks a Jama project, then a component of that
 * project, then a set of that component, for the selected package. The constructor reads ids
 * stored as tagged values on the package element and starts the project load. Each load then
 * preselects the stored id, or the first item by name when no usable id was stored. Choosing a
 * component starts the set load, and the import button is enabled only when all three selections
 * are present. Component and set loads each bump a version counter so that results finishing after
 * a newer load began are dropped, and both hold the shared details lock around their API calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Data;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.Controls;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;
using MelteBex.Components.EAAddinFramework.Contracts.Types;
using AlraNex.Connect.Common.Addin;
using AlraNex.Connect.Common.Addin.Configuration;
using AlraNex.Connect.Common.Addin.GUI.ViewModels;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Jama.Addin.Jama;
using AlraNex.Connect.Jama.Addin.Settings;
using AlraNex.Connect.Jama.Addin.Properties;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Addin.GUI;
using AlraNex.Connect.Common.Addin.Contract;
using Sharpnado.Tasks;

namespace AlraNex.Connect.Jama.Addin.GUI.ViewModels
{
    /// <summary>
    /// Viewmodel for the config window, with project, package and sets selection at start.
    /// </summary>
    public sealed class ConfigurationSimpleViewModel : PackageConfigurationViewModel<int, JamaUserSettings, JamaServerSetting>
    {
        #region Private fields

        private readonly JamaDirect _jamaDirect;
        /// <summary>
        /// Backing list of the Packages view; it is cleared and refilled in place, so the view
        /// built over it in the constructor stays bound and only needs Refresh.
        /// </summary>
        private readonly List<JamaProjectComponentSet> _components;
        private readonly List<JamaProjectComponentSet> _packageSets;
        private ICollectionView _packages;
        private ICollectionView _componentSets;
        private JamaProjectComponentSet _selectedComponent;
        private JamaProjectComponentSet _selectedSet;
        /// <summary>
        /// Component id read from the package's tagged value; -1 when the tag is absent, and 0 when
        /// the tag exists but is not an integer, because int.TryParse writes 0 on failure. The
        /// component loader treats any value of 0 or less as no stored id.
        /// </summary>
        private int _previousSelectedComponent = -1;
        /// <summary>
        /// Set id from the tagged value, with the same -1 and 0 rules; it also decides
        /// AllowChangeProjectValues in the constructor.
        /// </summary>
        private int _previousSelectedSet = -1;
        /// <summary>
        /// Incremented at the start of every component load; a load whose captured number no longer
        /// matches on return knows a newer load has started.
        /// </summary>
        private int _componentsLoadVersion;
        private int _setsLoadVersion;
        bool _canEditPackageSets = false;
        bool _canEditComponents=false;
        bool _loadingProjects;
        bool _loadingComponents;
        bool _loadingSets;
        #endregion

        /// <summary>
        /// Creates instance.
        /// </summary>
        /// <param name="selectedPackageElement">Selected package.</param>
        /// <param name="jamaDirect">The Jama access used for loading projects, components and sets.</param>
        /// <param name="connector">The connector.</param>
        /// <param name="settingsService">The settings service.</param>
        /// <param name="dialogService">The dialog service.</param>
        /// <param name="appHelperService">The application helper service.</param>
        /// <param name="pathProviderService">The path provider service.</param>
        /// <param name="direction">The direction (import/export).</param>
        public ConfigurationSimpleViewModel(Element selectedPackageElement,
            Direction direction, JamaDirect jamaDirect, IConnector<int> connector,
           ISettingsService<JamaUserSettings, JamaServerSetting> settingsService, IDialogService<JamaUserSettings, JamaServerSetting> dialogService, IAppHelperService appHelperService,
           IPathProviderService pathProviderService)
           : base(settingsService, dialogService, appHelperService, selectedPackageElement, pathProviderService.ImportMappingFile, pathProviderService.ExportMappingFile, direction, connector, pathProviderService)
        {
            _jamaDirect = jamaDirect ?? throw new ArgumentNullException(nameof(jamaDirect));
            TaggedValue projectTaggedValue =
                EaTaggedValueHelper.GetTaggedValue(selectedPackageElement, EaTaggedValueHelper.ProjectTagName);
            // A project tag marks the package settings as initialized, whether or not its value
            // parses.
            if (projectTaggedValue != null)
            {
                _settingsStatus = PackageSettingStatus.Initialized;
                string projectIdJson = EaTaggedValueHelper.GetStringFromTaggedValue(projectTaggedValue);
                if (projectIdJson != null && int.TryParse(projectIdJson, out int id))
                {
                    _previousSelectedProject = id;
                }
                else
                {
                    _previousSelectedProject = -1; // previous value will be ignored
                }
            }
            // get _allowChangePackageValues with idComponent and idSet
            TaggedValue componentIdTagggedValue = EaTaggedValueHelper.GetTaggedValue(selectedPackageElement, EaConnectorTagName.componentId);
            if (componentIdTagggedValue != null)
            {
                // The return value is ignored: a failed parse leaves 0 in the field, so a value
                // such as "abc" ends up treated like no stored component.
                int.TryParse(EaTaggedValueHelper.GetStringFromTaggedValue(componentIdTagggedValue), out _previousSelectedComponent);
            }
            TaggedValue setIdTagggedValue = EaTaggedValueHelper.GetTaggedValue(selectedPackageElement, EaConnectorTagName.setId);
            if (setIdTagggedValue != null)
            {
                int.TryParse(EaTaggedValueHelper.GetStringFromTaggedValue(setIdTagggedValue), out _previousSelectedSet);
            }
            // Selections stay changeable only when no positive set id was stored; otherwise both
            // IsControlSelect properties remain false, since they also require
            // AllowChangeProjectValues.
            if (_previousSelectedSet <= 0)
            {
                AllowChangeProjectValues = true;
            }
            CanEditComponents = false;
            CanEditPackageSets = false;
            _components = new List<JamaProjectComponentSet>();
            // The view sorts by DisplayName itself, so order holds even though the loaders also
            // add items presorted.
            Packages = new ListCollectionView(_components);
            Packages.SortDescriptions.Add(new SortDescription("DisplayName", ListSortDirection.Ascending));

            _packageSets = new List<JamaProjectComponentSet>();
            PackageSets = new ListCollectionView(_packageSets);
            PackageSets.SortDescriptions.Add(new SortDescription("DisplayName", ListSortDirection.Ascending));

            // Starts the project load without awaiting it, so construction returns before the Jama
            // call completes.
            TaskMonitor.Create(LoadProjectsAsync);

        }

        /// <summary>
        /// Gets the packages (for the selected project) that will be exported to Jama.
        /// </summary>
        public ICollectionView Packages
        {
            get => _packages;
            private set => _packages = value;
        }

        /// <summary>
        /// Gets the export sets
        /// </summary>
        public ICollectionView PackageSets
        {
            get => _componentSets;
            private set => _componentSets = value;
        }

        /// <summary>
        /// Gets or sets the selected component (only relevant for export).
        /// </summary>
        /// <value>The selected component.</value>
        public JamaProjectComponentSet SelectedComponent
        {
            get => _selectedComponent;
            set
            {
                // SetProperty returns true only when the value changed, so assigning the same
                // component again does not reload sets; any new value, null included, starts a
                // fresh set load.
                if (SetProperty(ref _selectedComponent, value))
                {
                    TaskMonitor.Create(LoadSetsWrapperAsync);
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected export set.
        /// </summary>
        /// <value>The selected export set.</value>
        public JamaProjectComponentSet SelectedSet
        {
            get => _selectedSet;
            // This setter calls no evaluation; the set loader calls
            // EvaluateImportExportButtonEnabledState after assigning the set.
            set => SetProperty(ref _selectedSet, value);
        }


        /// <summary>
        /// Gets or sets a value indicating whether this instance is control select export sets
        /// </summary>
        public bool CanEditPackageSets
        {
            get
            {
                return _canEditPackageSets;
            }
            set
            {
                if (SetProperty(ref _canEditPackageSets, value))
                {
                    // IsControlSelectSetsEnabled is computed from this flag, so its change is
                    // announced by hand for bindings to update.
                    UpdatePropertyChanged("IsControlSelectSetsEnabled");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is control select sets enabled.
        /// </summary>
        public bool IsControlSelectSetsEnabled
        {
            get
            {
                // Both conditions must hold; for example a package with a stored set id keeps this
                // false even after sets have loaded.
                return AllowChangeProjectValues && CanEditPackageSets;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is control select sets
        /// </summary>
        public bool CanEditComponents
        {
            get
            {
                return _canEditComponents;
            }
            set
            {
                if (SetProperty(ref _canEditComponents, value))
                {
                    // Same manual notification as for sets, since IsControlSelectComponentsEnabled
                    // depends on this flag.
                    UpdatePropertyChanged("IsControlSelectComponentsEnabled");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is loading projects.
        /// </summary>
        public bool LoadingProjects
        {
            get => _loadingProjects;
            set => SetProperty(ref _loadingProjects, value);
        }

        /// <summary>
        /// Gets a value indicating whether this instance is loading packages.
        /// </summary>
        public bool LoadingComponents
        {
            get => _loadingComponents;
            set => SetProperty(ref _loadingComponents, value);
        }


        /// <summary>
        /// Gets a value indicating whether this instance is loading export sets.
        /// </summary>
        public bool LoadingSets
        {
            get => _loadingSets;
            set => SetProperty(ref _loadingSets, value);
        }

        /// <summary>
        /// Gets a value indicating whether this instance is control select packages enabled.
        /// </summary>
        public bool IsControlSelectComponentsEnabled
        {
            get
            {
                return AllowChangeProjectValues && CanEditComponents;
            }
        }



        /// <summary>
        /// Loads the projects asynchronous.
        /// </summary>
        protected override async Task LoadProjectsAsync()
        {
            // Project selection is locked while the list is replaced and is unlocked in the
            // finally block whatever the outcome.
            CanEditProjects = false;
            LoadingProjects = true;
            try
            {
                using (_appHelperService.ShowWaitCursor(this))
                {
                    // Clearing and refreshing first shows an empty list during the call instead of
                    // stale projects.
                    _projects.Clear();
                    // The refresh goes through InvokeOnUIThread because the collection view is
                    // bound to the window's controls.
                    _appHelperService.InvokeOnUIThread(this.Projects.Refresh);
                    IProject<int>[] projects= await _jamaDirect.ApiConnector.GetProjectsAsync(CancellationToken.None);
                    _projects.AddRange(from p in projects orderby p.DisplayName select p);
                    _logger.Debug($"projects: {_projects.Count}");
                    _appHelperService.InvokeOnUIThread(this.Projects.Refresh);
                }
                // With no stored project (-1) the first project by name is chosen; otherwise the
                // project with the stored id, or null when it is not returned, e.g. a stored 42
                // that is missing leaves no project selected.
                SelectedProject =_previousSelectedProject == -1 ? _projects.FirstOrDefault() : _projects.FirstOrDefault(a => a.Id == _previousSelectedProject);
            }
            catch (Exception ex)
            {
                // Failures are shown to the user and then logged; they are not rethrown.
                await _dialogService.MessageBox.ShowErrorAsync(string.Format(Resources.ErrMsg_UnknownError, ex.Message), Resources.ErrMsgTitle_UnknownError);
                _logger.Error(ex, "Error on 'LoadProjectsAsync'.");
            }
            finally
            {
                CanEditProjects = true;
                LoadingProjects = false;
                RaiseUpdateCommands();
            }
        }

        /// <summary>
        /// Loads the packages async.
        /// </summary>
        protected override async Task LoadProjectDetailsAsync()
        {
            // Captures this load's number before any await, for the staleness check after the API
            // call.
            int loadVersion = ++_componentsLoadVersion;
            Loading = true;
            LoadingComponents = true;
            CanEditComponents = false;
            try
            {
                using (_appHelperService.ShowWaitCursor(this))
                {
                    _components.Clear();
                    _appHelperService.InvokeOnUIThread(this.Packages.Refresh);
                    // Copies the selection so the id used for the call cannot change while the
                    // load is in progress.
                    IProject<int> project = _selectedProject;
                    if (project != null)
                    {
                        // The API call runs on the thread pool under the shared details lock, so
                        // it never overlaps the API call of a set load.
                        var packages = await Task.Run(async () =>
                        {
                            using (await _LoadProjectDetailsLock.LockAsync())
                            {
                                return await _jamaDirect.ApiConnector.GetProjectComponentsAsync(project.Id);
                            }
                        });
                        // A newer component load has begun since this one started, so its results
                        // are discarded; the finally block still runs and resets the loading
                        // flags.
                        if (loadVersion != _componentsLoadVersion)
                        {
                            return;
                        }

                        // OfType drops any returned item that is not a JamaProjectComponentSet.
                        _components.AddRange((from p in packages orderby p.DisplayName select p).OfType<JamaProjectComponentSet>());
                        _logger.Debug($"packages: {_components.Count}");
                        _appHelperService.InvokeOnUIThread(this.Packages.Refresh);
                        // 0 or less means no usable stored id, so the first component is taken; a
                        // stored id missing from the results leaves SelectedComponent null. Either
                        // assignment can start the set load through the setter.
                        if (_previousSelectedComponent <= 0)
                        {
                            SelectedComponent = _components.FirstOrDefault();
                        }
                        else
                        {
                            SelectedComponent = _components.FirstOrDefault(a => a.Id == _previousSelectedComponent);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                await _dialogService.MessageBox.ShowErrorAsync(string.Format(Resources.ErrMsg_UnknownError, ex.Message), Resources.ErrMsgTitle_UnknownError);
                _logger.Error(ex, "Error on 'LoadProjectDetailsAsync'.");
            }
            finally
            {
                Loading = false;
                LoadingComponents = false;
                // Components become editable only when at least one was loaded, which also applies
                // after an error.
                CanEditComponents = _components.Count > 0;
                EvaluateImportExportButtonEnabledState();
            }
        }

        /// <summary>
        /// Loads the export sets asynchronous.
        /// </summary>
        /// <returns></returns>
        private async Task LoadSetsWrapperAsync()
        {
            // Same versioning scheme as the component load, so a quick switch from component A to
            // B discards A's sets if they arrive after B's load began.
            int loadVersion = ++_setsLoadVersion;
            Loading = true;
            LoadingSets = true;
            CanEditPackageSets = false;
            try
            {
                using (_appHelperService.ShowWaitCursor(this))
                {
                    _packageSets.Clear();
                    _appHelperService.InvokeOnUIThread(this.PackageSets.Refresh);
                    // With no component selected, the set list stays empty and no API call is
                    // made.
                    if (_selectedComponent != null)
                    {
                        // The fetch runs on the thread pool; LoadProjectComponentSetsAsync decides
                        // which selection it reads.
                        IProjectComponent<int>[]  componentSets = await Task.Run(LoadProjectComponentSetsAsync);
                        if (loadVersion != _setsLoadVersion)
                        {
                            return;
                        }

                        _packageSets.AddRange((from s in componentSets orderby s.DisplayName select s).OfType<JamaProjectComponentSet>());
                        _appHelperService.InvokeOnUIThread(this.PackageSets.Refresh);
                        // Same rule as for components: no usable stored id picks the first set, a
                        // missing stored id leaves SelectedSet null.
                        if (_previousSelectedSet <= 0)
                        {
                            SelectedSet = _packageSets.FirstOrDefault();
                        }
                        else
                        {
                            SelectedSet = _packageSets.FirstOrDefault(a => a.Id == _previousSelectedSet);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                await _dialogService.MessageBox.ShowErrorAsync(string.Format(Resources.ErrMsg_UnknownError, ex.Message), Resources.ErrMsgTitle_UnknownError);
                _logger.Error(ex, "Error on 'LoadExportSetsAsync'.");
            }
            finally
            {
                Loading = false;
                LoadingSets = false;
                // The button state is evaluated before CanEditPackageSets is updated; it depends
                // only on the three selections.
                EvaluateImportExportButtonEnabledState();
                CanEditPackageSets = _packageSets.Count > 0;
            }
        }

        /// <summary>
        /// Evaluates the state of the import export button enabled.
        /// </summary>
        protected override void EvaluateImportExportButtonEnabledState()
        {
            // All three selections are required, and any null one disables the button, e.g. a
            // project whose components have no sets keeps import disabled.
            if (_selectedProject == null || _selectedComponent == null || _selectedSet == null)
            {
                CanPressImportButton = false;
            }
            else 
            {
                CanPressImportButton = true;
            }
        }

        /// <summary>
        /// Takes the shared details lock and then reads _selectedProject and SelectedComponent as
        /// they are at that moment, not as they were when the set load began. The version check in
        /// LoadSetsWrapperAsync discards results for a superseded selection.
        /// </summary>
        private async Task<IProjectComponent<int>[]> LoadProjectComponentSetsAsync()
        {
            using (await _LoadProjectDetailsLock.LockAsync())
            {
                return await _jamaDirect.ApiConnector.GetComponentSetsAsync(_selectedProject.Id, SelectedComponent.Id);
            }
        }
    }
}
