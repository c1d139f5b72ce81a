/*
 * View model for choosing a Polarion space and a document inside the selected project for an
 * Enterprise Architect package. The constructor reads the package's tagged values so an older
 * "space/document" setting can be selected again later. Loading project details fetches the spaces
 * and selects one. Setting SelectedSpace starts a document load. A version counter makes that load
 * drop results for a space that is no longer selected. Both loads are skipped in the same case
 * where HideDocumentAndSpaces is true. Their finally blocks reset the loading and edit flags and
 * refresh button states.
 */
using AlraNex.Connect.Common.Addin;
using AlraNex.Connect.Common.Addin.Configuration;
using AlraNex.Connect.Common.Addin.Extensions;
using AlraNex.Connect.Common.Addin.GUI;
using AlraNex.Connect.Common.Addin.GUI.ViewModels;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Polarion.Addin.Polarion;
using AlraNex.Connect.Polarion.Addin.Settings;
using AlraNex.Connect.Polarion.Components.RestApi.Documents;
using MelteBex.Components.EAAddinFramework.Contracts.Types;
using Nito.AsyncEx;
using Sharpnado.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace AlraNex.Connect.Polarion.Addin.GUI.ViewModels
{
	public class PolarionSpaceDocumentViewModel : PolarionProjectViewModel
	{
		private string _selectedDocumentId;
		private List<string> _spaces;
		private string _selectedSpace;
		private bool _loadReferencedItems = false;
		private bool _loadingSpaces;
		private bool _loadingDocuments;
		private bool _canEditSpaces;
		/// <summary>
		/// Raised on each document load so an older load that finishes late can tell it has been
		/// replaced.
		/// </summary>
		private int _documentsLoadVersion;

		public PolarionSpaceDocumentViewModel(Direction direction, Element selectedPackageElement, IPolarionDirect polarionDirect,
			ConfigurationSimpleViewModel configurationWindowViewModel, IAppHelperService appHelperService, IDialogService dialogService,
			ISettingsService<PolarionUserSettings, PolarionServerSetting> settingsService)
			: base(direction, selectedPackageElement, polarionDirect, configurationWindowViewModel, appHelperService, dialogService, settingsService)
		{
			TaggedValue spaceTag = EaTaggedValueHelper.GetTaggedValue(selectedPackageElement, EaConnectorTagName.collection);
			TaggedValue documentTag = EaTaggedValueHelper.GetTaggedValue(selectedPackageElement, EaConnectorTagName.document);
			// Only the older format, with a document tag and no collection tag, is read here.
			if (documentTag != null && spaceTag == null)
			{
				EaTaggedValueHelper.GetTaggedValue(selectedPackageElement, EaConnectorTagName.resolveParentRole);
				EaTaggedValueHelper.GetTaggedValue(selectedPackageElement, EaConnectorTagName.defaultParentRole);

				// Set status to "old settings, no values"
				_settingsStatus = PackageSettingStatus.Old;
				string fullSpaceDocumentName = EaTaggedValueHelper.GetStringFromTaggedValue(documentTag, null);
				// For example "Specs/Design" keeps "Specs" as the space to reselect and "Design"
				// as the document name. With more than one slash, the middle parts are ignored.
				if (fullSpaceDocumentName != null && fullSpaceDocumentName.Contains("/"))
				{
					string[] spaceDocumentName = fullSpaceDocumentName.Split('/');
					this._selectedDocumentId = spaceDocumentName.First();
					_previousSelectedDocumentName = spaceDocumentName.Last();
				}

				TaggedValue loadReferencedValue = EaTaggedValueHelper.GetTaggedValue(selectedPackageElement, EaConnectorTagName.loadReferenced);
				if (loadReferencedValue != null)
				{
					string loadReferencedString = EaTaggedValueHelper.GetStringFromTaggedValue(loadReferencedValue);
					// Strings that bool.TryParse rejects leave LoadReferencedItems at its default
					// of false.
					if (loadReferencedString != null && bool.TryParse(loadReferencedString, out bool load))
					{
						this.LoadReferencedItems = load;
					}
				}
			}
			// Both stay false until LoadProjectDetailsAsync has fetched spaces for a project.
			this.CanEditSpaces = false; //initially set it that way ... until the project was loaded.
			this.CanEditDocuments = false;
			UpdatePropertyChanged(nameof(HideDocumentAndSpaces));
			UpdatePropertyChanged(nameof(HideLoadReferences));
		}

		public List<string> Spaces { get => _spaces; set => SetProperty(ref _spaces, value, nameof(Spaces)); }

		public string SelectedSpace
		{
			get => _selectedSpace;
			set
			{
				if (SetProperty(ref _selectedSpace, value, nameof(SelectedSpace)))
				{
					// The document load starts without being awaited, and only when the value
					// really changed.
					TaskMonitor.Create(LoadModelItemsAsync);
					_selectedDocumentId = _selectedSpace; //fill this value too and leave document null
				}
			}
		}

		public bool LoadReferencedItems
		{
			get => _loadReferencedItems;
			set => SetProperty(ref _loadReferencedItems, value, nameof(LoadReferencedItems));
		}

		public bool LoadingSpaces
		{
			// Reports false while the controls are hidden, so no loading indicator appears for
			// hidden controls.
			get => _loadingSpaces && !HideDocumentAndSpaces;
			set => SetProperty(ref _loadingSpaces, value, nameof(LoadingSpaces));
		}

		public bool LoadingDocuments { get => _loadingDocuments && !HideDocumentAndSpaces; set => SetProperty(ref _loadingDocuments, value, nameof(LoadingDocuments)); }

		public bool HideLoadReferences => _packageDirection == Direction.ToAlraNex;

		/// <summary>
		/// Hidden only for the ToAlraNex direction with workflow disabled on the active server;
		/// the load methods skip loading in exactly this case.
		/// </summary>
		public bool HideDocumentAndSpaces => _packageDirection == Direction.ToAlraNex && _settingsService.Settings.ActiveServer.EnableWorkflow == false;

		public bool CanEditSpaces
		{
			get => _canEditSpaces;
			set
			{
				// Dependent properties are re-raised only on a real change, because the enabled
				// and hidden states derive from this flag.
				if (SetProperty(ref _canEditSpaces, value, nameof(CanEditSpaces)))
				{
					UpdatePropertyChanged(nameof(IsControlSelectSpacesEnabled));
					UpdatePropertyChanged(nameof(HideDocumentAndSpaces));
					UpdatePropertyChanged(nameof(HideLoadReferences));
				}
			}
		}


		public bool IsControlSelectSpacesEnabled => _configurationWindowViewModel.AllowChangeProjectValues && CanEditSpaces;

		protected override async Task LoadProjectDetailsAsync()
		{
			// This is the same test as HideDocumentAndSpaces, written out. When it holds, nothing
			// is fetched and only button states are refreshed.
			if (!(_packageDirection == Direction.ToAlraNex && _settingsService.Settings.ActiveServer.EnableWorkflow == false))
			{
				CanEditSpaces = false;
				LoadingSpaces = true;
				UpdatePropertyChanged(nameof(HideDocumentAndSpaces));
				UpdatePropertyChanged(nameof(HideLoadReferences));
			}
			else
			{
				EvaluateButtonStates();
				return;
			}

			try
			{
				string selectedProjectKey = _selectedProject?.Id;
				// With no project the list is emptied. The finally block then sets CanEditSpaces
				// to false.
				if (selectedProjectKey == null)
				{
					Spaces = new List<string>();
					CanEditDocuments = false;
					return;
				}
				else
				{
					using IWaitCursorScope waitCursor = _appHelperService.ShowWaitCursor(_configurationWindowViewModel);

					// The fetch runs under _LoadLock, so it cannot overlap other code that takes
					// the same async lock.
					using (IDisposable releaser = await _LoadLock.LockAsync())
					{
						Spaces = await _polarionDirect?.GetSpacesAsync(selectedProjectKey);
					}
					CanEditSpaces = Spaces.Count > 0;
					CanEditDocuments = false;
				}

				// RePopulate
				if ((_previousSelectedProject != null && selectedProjectKey.Equals(_previousSelectedProject, System.StringComparison.InvariantCultureIgnoreCase)) &&
				!string.IsNullOrEmpty(_selectedDocumentId))
				{
					// When the project matches the stored one, ignoring case, the stored space is
					// reselected. If that space is no longer in the list, the result is null. A
					// document load starts only if this changes SelectedSpace.
					SelectedSpace = Spaces.FirstOrDefault(m => m.Equals(_selectedDocumentId, System.StringComparison.InvariantCultureIgnoreCase));
				}
				else
				{
					// If Spaces is empty, this is null.
					SelectedSpace = Spaces.FirstOrDefault();
				}
			}
			catch (System.Exception exc)
			{
				//log exception
				await _dialogService.MessageBox.ShowErrorAsync(string.Format(AlraNex.Connect.Common.Addin.Properties.Resources.ErrMsg_UnknownError, exc.Message), AlraNex.Connect.Common.Addin.Properties.Resources.ErrMsgTitle_UnknownError);
				_logger.Error(exc, $"Error on '{nameof(LoadProjectDetailsAsync)}'.");
			}
			finally
			{
				LoadingSpaces = false;
				// Spaces may still be null if the fetch threw before the first assignment. The
				// null check then gives false.
				CanEditSpaces = Spaces?.Count > 0;
				EvaluateButtonStates();
			}
		}

		private async Task LoadModelItemsAsync()
		{
			// Example: selecting space A takes version 1, and selecting B before A answers takes
			// version 2. A's response sees 1 ≠ 2 and returns without adding documents. The finally
			// block still runs.
			int loadVersion = ++_documentsLoadVersion;
			if (!(_packageDirection == Direction.ToAlraNex && _settingsService.Settings.ActiveServer.EnableWorkflow == false))
			{
				LoadingDocuments = true;
				CanEditDocuments = false;
			}
			else
			{
				EvaluateButtonStates();
				return;
			}

			try
			{
				using (IWaitCursorScope waitCursor = _appHelperService.ShowWaitCursor(_configurationWindowViewModel))
				{
					// The list is emptied and refreshed on the UI thread first, so old documents
					// disappear before the fetch completes.
					_documents.Clear();

					_appHelperService.InvokeOnUIThread(() =>
					{
						Documents.Refresh();
					});

					if (_selectedProject != null && !string.IsNullOrEmpty(_selectedSpace) && !_selectedSpace.Equals(""))
					{
						IReadOnlyCollection<DocumentItem> response = await _polarionDirect.GetDocumentsBySpaceAsync(_selectedProject.Id, _selectedSpace, false);

						if (loadVersion != _documentsLoadVersion)
						{
							return;
						}

						_documents.AddRange(response);
						_appHelperService.InvokeOnUIThread(() =>
						{
							Documents.Refresh();
						});
					}
				}
				// The stored document is restored only when both the project and the space match
				// the stored values, ignoring case. Document names are also compared ignoring
				// case. Otherwise the first document is chosen, or null when none loaded.
				if ((_selectedProject != null && _selectedProject.Id.Equals(_previousSelectedProject, System.StringComparison.InvariantCultureIgnoreCase)) &&
					_selectedSpace != null && _selectedSpace.Equals(_selectedDocumentId, System.StringComparison.InvariantCultureIgnoreCase) &&
					!string.IsNullOrEmpty(_previousSelectedDocumentName))
				{
					SelectedDocument = _documents?.FirstOrDefault(m => m.Name.Equals(_previousSelectedDocumentName, System.StringComparison.InvariantCultureIgnoreCase));
				}
				else
				{
					SelectedDocument = _documents?.FirstOrDefault();
				}
			}
			catch (System.Exception exc)
			{
				//log exception
				await _dialogService.MessageBox.ShowErrorAsync(string.Format(AlraNex.Connect.Common.Addin.Properties.Resources.ErrMsg_UnknownError, exc.Message), AlraNex.Connect.Common.Addin.Properties.Resources.ErrMsgTitle_UnknownError);
				_logger.Error(exc, "Error on 'LoadDocuments'.");
			}
			finally
			{
				LoadingDocuments = false;
				// Editing documents is enabled only if the list ended up with at least one entry,
				// including after a failed or superseded load.
				CanEditDocuments = _documents.Count > 0;

				EvaluateButtonStates();
			}
		}

		/// <summary>
		/// Re-raises both hide properties before the configuration window re-evaluates its buttons,
		/// because both properties depend on the active server settings.
		/// </summary>
		protected override void EvaluateButtonStates()
		{
			UpdatePropertyChanged(nameof(HideDocumentAndSpaces));
			UpdatePropertyChanged(nameof(HideLoadReferences));

			_configurationWindowViewModel.EvaluateButtonStates();
		}

	}
}
