/*
 * Lets the user pick a Polarion collection and then a document inside it, starting from choices
 * remembered in the selected package's tagged values. The constructor reads the collection and
 * document tags into remembered names. LoadProjectDetailsAsync fills the collection list for the
 * selected project and reselects the remembered collection. Changing SelectedCollection starts
 * LoadDocuments, which refills the document list and reselects the remembered document. Both loads
 * change their lists only while holding _LoadLock, report errors in a message box and the log, and
 * finish by asking the configuration window to re-evaluate its buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using AlraNex.Connect.Common.Addin;
using AlraNex.Connect.Common.Addin.Configuration;
using AlraNex.Connect.Common.Addin.GUI;
using AlraNex.Connect.Common.Addin.Properties;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Controls;
using AlraNex.Connect.Polarion.Addin.Polarion;
using AlraNex.Connect.Polarion.Addin.Settings;
using AlraNex.Connect.Polarion.Components.RestApi.Documents;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using MelteBex.Components.EAAddinFramework.Contracts.Types;
using Sharpnado.Tasks;
using Package = MelteBex.Components.EAAddinFramework.Contracts.Types.Repository.Package;

namespace AlraNex.Connect.Polarion.Addin.GUI.ViewModels
{
    public class ProjectCollectionDocumentViewModel : PolarionProjectViewModel
    {
        /// <summary>
        /// Id of the collection to reselect after a load. It is seeded from the tag and overwritten
        /// on every change of SelectedCollection, becoming an empty string when the selection is
        /// cleared.
        /// </summary>
        private string _previousSelectedCollectionName;
        /// <summary>
        /// Source list behind the Collections view. It is cleared and filled only under _LoadLock,
        /// and the view is refreshed on the UI thread afterwards.
        /// </summary>
        private List<CollectionItem> _collectionItems;
        private ICollectionView _collections;
        private CollectionItem _selectedCollection;
        private bool _canEditCollections;

        private bool _loadingCollections;
        private bool _loadingDocuments;

        public ProjectCollectionDocumentViewModel(
            Direction direction,
            Element selectedPackageElement,
            IPolarionDirect polarionDirect,
            ConfigurationSimpleViewModel configurationWindowViewModel,
            IAppHelperService appHelperService,
            IDialogService dialogService,
            ISettingsService<PolarionUserSettings, PolarionServerSetting> settingsService)
            : base(
                direction,
                selectedPackageElement,
                polarionDirect,
                configurationWindowViewModel,
                appHelperService,
                dialogService,
                settingsService)
        {
            TaggedValue projectIdTv = EaTaggedValueHelper.GetTaggedValue(
                selectedPackageElement,
                EaConnectorTagName.collection);
            // With no collection tag the package has no default setting, so the editing flags keep
            // their initial values.
            if (projectIdTv == null)
            {
                _settingsStatus = PackageSettingStatus.NoDefaultSetting;
            }
            else
            {
                string projectId = EaTaggedValueHelper.GetStringFromTaggedValue(projectIdTv);

                // A readable tag value becomes the remembered collection id and unlocks editing of
                // collections, documents and project values.
                if (projectId != null)
                {
                    _previousSelectedCollectionName = projectId;
                    _settingsStatus = PackageSettingStatus.Inherited;
                    CanEditDocuments = true;
                    CanEditCollections = true;
                    _configurationWindowViewModel.AllowChangeProjectValues = true;
                }

                TaggedValue documentIdTv = EaTaggedValueHelper.GetTaggedValue(
                    selectedPackageElement,
                    EaConnectorTagName.document);

                if (documentIdTv != null)
                {
                    string documentId = EaTaggedValueHelper.GetStringFromTaggedValue(documentIdTv);

                    // A value without a '/' is ignored and leaves the remembered document name
                    // unset. For "Specs/Design" only "Design" is kept.
                    if (documentId != null && documentId.Contains("/"))
                    {
                        // cut off ot the collection information before the last '/'
                        string[] documentInformation = documentId.Split('/');
                        _previousSelectedDocumentName = documentInformation.Last();
                    }
                }
            }

            _collectionItems = new List<CollectionItem>();
            Collections = new ListCollectionView(_collectionItems);
            // Sorting by the Attributes.Name path keeps the collections in alphabetical order
            // after each refresh, whatever order the server returns.
            Collections.SortDescriptions.Add(new("Attributes.Name", ListSortDirection.Ascending));
        }

        /// <summary>Collections from the selected project, which are available for read.</summary>
        public ICollectionView Collections
        {
            get { return _collections; }
            private set { _collections = value; }
        }

        public CollectionItem SelectedCollection
        {
            get
            {
                return _selectedCollection;
            }

            set
            {
                // SetProperty reports a change only when the value differs, so assigning the same
                // collection again does not reload documents. The document load runs
                // fire-and-forget, and the remembered id is updated right after it starts, not
                // when it finishes.
                if (SetProperty(ref _selectedCollection, value))
                {
                    _ = TaskMonitor.Create(LoadDocuments);

                    _previousSelectedCollectionName = _selectedCollection?.Id ?? string.Empty;
                }
            }
        }

        public bool CanEditCollections
        {
            get { return _canEditCollections; }
            set
            {
                if (SetProperty(ref _canEditCollections, value))
                {
                    UpdatePropertyChanged(nameof(IsControlSelectCollectionsEnabled));
                }
            }
        }

        /// <summary>
        /// The selector is enabled only while the configuration window allows project changes and
        /// collections are editable.
        /// </summary>
        public bool IsControlSelectCollectionsEnabled => _configurationWindowViewModel.AllowChangeProjectValues && CanEditCollections;

        public bool LoadingCollections
        {
            get
            {
                return _loadingCollections;
            }

            set
            {
                SetProperty(ref _loadingCollections, value);
            }
        }

        public bool LoadingDocuments
        {
            get
            {
                return _loadingDocuments;
            }

            set
            {
                SetProperty(ref _loadingDocuments, value);
            }
        }

        protected override async Task LoadProjectDetailsAsync()
        {
            try
            {
                // Selection is disabled and the loading flag is set before any await, so the user
                // cannot pick while the list is being rebuilt.
                CanEditCollections = false;
                LoadingCollections = true;
                try
                {
                    using (_appHelperService.ShowWaitCursor(_configurationWindowViewModel))
                    {
                        using (IDisposable __ = await _LoadLock.LockAsync())
                        {
                            // Clearing and refreshing first empties the visible list during the
                            // fetch. The refresh goes through the UI thread because the view is
                            // bound to controls.
                            _collectionItems.Clear();
                            _appHelperService.InvokeOnUIThread(
                                () =>
                                {
                                    Collections.Refresh();
                                },
                                false);

                            // The fetch is awaited while the lock is held, so a concurrent
                            // LoadDocuments waits until the collection list is complete.
                            IReadOnlyCollection<CollectionItem> items = await _polarionDirect.GetCollectionsAsync(
                                SelectedProject.Id);
                            _collectionItems.AddRange(items);
                        }

                        _logger.Debug($"projects: {_collectionItems.Count}");

                        _appHelperService.InvokeOnUIThread(
                            () =>
                            {
                                Collections.Refresh();
                            },
                            false);
                        // Reselection happens after the lock is released, so the LoadDocuments it
                        // triggers can take the lock. With no remembered id the first item is
                        // chosen, or null if the list is empty. Otherwise the key is compared
                        // case-insensitively, so "specs" matches "SPECS". If nothing matches, the
                        // selection becomes null and the remembered id becomes empty.
                        if (string.IsNullOrEmpty(_previousSelectedCollectionName))
                        {
                            SelectedCollection = _collectionItems.FirstOrDefault();
                        }
                        else
                        {
                            SelectedCollection = _collectionItems.FirstOrDefault(a => ((ItemKey)a).Key.ToString().Equals(_previousSelectedCollectionName, StringComparison.InvariantCultureIgnoreCase));
                        }
                    }
                }
                catch (Exception ed)
                {
                    // Any failure is shown to the user with its message and then logged. The inner
                    // finally still resets the flags.
                    await _dialogService.MessageBox.ShowErrorAsync(string.Format(Resources.ErrMsg_UnknownError, ed.Message), Resources.ErrMsgTitle_UnknownError);
                    _logger.Error(ed, "Error on 'LoadProjectDetailsAsync'.");
                }
                finally
                {
                    LoadingCollections = false;
                    // Editing is re-enabled only when at least one collection was loaded.
                    CanEditCollections = _collectionItems?.Count > 0;
                }
            }
            finally
            {
                // The outer finally re-evaluates the buttons even if showing the error dialog
                // throws.
                EvaluateButtonStates();
            }
        }

        /// <summary>
        /// Delegates to the configuration window so its buttons reflect the current loading and
        /// selection state.
        /// </summary>
        protected override void EvaluateButtonStates() => _configurationWindowViewModel.EvaluateButtonStates();

        private async Task LoadDocuments()
        {
            try
            {
                LoadingDocuments = true;
                CanEditDocuments = false;
                try
                {
                    using (_appHelperService.ShowWaitCursor(_configurationWindowViewModel))
                    {
                        using (IDisposable __ = await _LoadLock.LockAsync())
                        {
                            _documents.Clear();
                            _appHelperService.InvokeOnUIThread(
                                () =>
                                {
                                    Documents.Refresh();
                                },
                                false);

                            // Documents are fetched only when both a project and a collection are
                            // selected. Otherwise the list stays empty and the selection below
                            // becomes null.
                            if (_selectedProject != null && _selectedCollection != null)
                            {
                                IReadOnlyCollection<DocumentItem> documents =
                                    await _polarionDirect.GetDocumentsByCollectionAsync(_selectedCollection);
                                _documents.AddRange(documents);
                                _appHelperService.InvokeOnUIThread(
                                    () =>
                                    {
                                        Documents.Refresh();
                                    },
                                    false);
                            }
                        }
                    }

                    // Runs outside the lock. The remembered document is matched by name
                    // case-insensitively, with null if none matches. If nothing is remembered, the
                    // first document is chosen.
                    if (!string.IsNullOrEmpty(_previousSelectedDocumentName))
                    {
                        SelectedDocument = _documents?.FirstOrDefault(
                            a => a.Name.Equals(_previousSelectedDocumentName, StringComparison.InvariantCultureIgnoreCase));
                    }
                    else
                    {
                        SelectedDocument = _documents?.FirstOrDefault();
                    }
                }
                catch (Exception ex)
                {
                    await _dialogService.MessageBox.ShowErrorAsync(string.Format(Resources.ErrMsg_UnknownError, ex.Message), Resources.ErrMsgTitle_UnknownError);
                    _logger.Error(ex, "Error on 'LoadDocuments'.");
                }
                finally
                {
                    LoadingDocuments = false;
                    // Document editing is re-enabled only when the chosen collection returned at
                    // least one document.
                    CanEditDocuments = _documents.Count > 0;
                }
            }
            finally
            {
                EvaluateButtonStates();
            }
        }
    }
}
