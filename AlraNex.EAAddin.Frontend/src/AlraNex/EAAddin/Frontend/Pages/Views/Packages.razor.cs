/*
 * Drives the page that lists model components for publishing to, importing from or reverting
 * against repositories, with the context chosen by the route segment. Setting ContextTypeArg maps
 * the segment to a ContextType and reloads the package and repository lists in the background
 * through the backend controllers, after saving the model. PackageIds holds the check state of
 * each grid row: each load resets it so every package starts checked, and checking a row also
 * checks the packages it depends on. The action and show-changes buttons send the checked guids,
 * plus per-package repository or read-only overrides, as commands to PackagesController on a
 * background task. They then show the outcome in a modal or notification and reload on success,
 * pushing UI changes from background threads through InvokeAsync(StateHasChanged).
 */
using System.Collections.Concurrent;
using AlraNex.EAAddin.Backend.Controllers;
using AlraNex.EAAddin.Backend.DataContracts;
using AlraNex.EAAddin.Backend.DataContracts.Commands;
using AlraNex.EAAddin.Backend.DataContracts.ViewModels;
using AlraNex.EAAddin.Commons;
using AlraNex.EAAddin.Frontend.Pages.Components;
using AlraNex.EAAddin.Frontend.Pages.Models;
using AlraNex.EAAddin.Frontend.Services;
using AlraNex.EAAddin.Frontend.Shared;
using AlraNex.Packager;
using AlraNex.DiffAndMerge.DataContracts;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Telerik.Blazor.Components;
using static AlraNex.Packager.Metadata.PackageMetadata;

namespace AlraNex.EAAddin.Frontend.Pages.Views
{
	[Route("/packages")]
	[Route("/packages/{ContextTypeArg}")]
	public partial class Packages
	{
		/// <summary>
		/// Each page instance creates its own controllers from the app-wide logger factory; every
		/// backend call below goes through these two.
		/// </summary>
		private readonly PackagesController PackagesController = new PackagesController(App.LoggerFactory);
		private readonly RepositoriesController RepositoriesController = new RepositoriesController(App.LoggerFactory);
		
		/// <summary>
		/// Display texts set by SetFields from the context; ObjectType is singular and is fed to
		/// Util.Pluralize for the action tooltip.
		/// </summary>
		private string ObjectType;
		private string ObjectTypes;
		private string ElementName;
		private string ActionDone;
		private string _contextTypeArg;

		/// <summary>
		/// Replaced wholesale on each load; grid rows, SelectAll and guid lookups all read this
		/// list.
		/// </summary>
		private List<Package> PackageList;
		private List<Repository> Repositories;
		private ContextType ContextType;

		/// <summary>
		/// Loading drives the loader; it is often set from background tasks, so changes are
		/// followed by InvokeAsync(StateHasChanged).
		/// </summary>
		private bool Loading;
		private bool ActionInProgress;
		private bool ShowAllChecked;
		/// <summary>
		/// ShowAllChecked and ShowAllPackages keep separate show-all states for the import and
		/// export contexts; read and write them through ActualShowAllChecked.
		/// </summary>
		private bool ShowAllPackages;
		private bool ActionLoading;
		/// <summary>
		/// These two switch between the grid and the repository configuration panel and are set as
		/// a pair, one true and the other false.
		/// </summary>
		private bool PackagesTableVisible;
		private bool ConfigurationVisible;

		private TelerikNotification NotificationNoComponents;
		private TelerikNotification NotificationSuccess;
		private TelerikNotification Notification;
		private ModalComponent ModalComponent;
		private bool ModalVisible;

		/// <summary>
		/// Grid paging state; PageSizes lists the choices offered.
		/// </summary>
		private int PageSize = Util.GetDefaultPageSize();
		private int CurrentPage = 1;
		private List<int?> PageSizes = Util.PageSizes;

		// This Dictionary holds info if a package should be checked in the grid or not. Defaults to true on init
		private ConcurrentDictionary<Package, bool> PackageIds = new ConcurrentDictionary<Package, bool>();

		// This Dictionary holds info if a repository was overridden by a package in the grid
		private Dictionary<string, Repository> RepositoriesOverride = new Dictionary<string, Repository>();

		// This Dictionary holds info if a package is markes as read only and which package it is via guid
		private Dictionary<string, bool> ReadonlyClicked = new Dictionary<string, bool>();
		
		// When a package includes unresolved dependencies, they are listed in this list which is then displayed in the static notification panel
		private List<Tuple<string,string>> UnresolvedDependenciesNotification = new List<Tuple<string, string>>();

		// This object can config and control the modal popup
		private ModalOptions ModalOptions = new ModalOptions();

		/// <summary>
		/// The setter only reacts when the value differs, so rebinding the same segment starts no
		/// reload.
		/// </summary>
		[Parameter]
		public string ContextTypeArg
		{
			get => _contextTypeArg;
			set
			{
				if (_contextTypeArg != value)
				{
					_contextTypeArg = value;
					SetFields();

					// Show the loader only if loading takes longer than the delay
					var suppressLoading = false;
					// The flag is captured by both tasks: if the load finishes within 250 ms it is
					// set before this continuation runs, so the loader never flashes; e.g. a 100
					// ms load shows no loader, a 600 ms load shows it from 250 ms until
					// completion.
					Task.Delay(250).ContinueWith(t =>
					{
						if (!suppressLoading)
						{
							Loading = true;
							InvokeAsync(StateHasChanged);
						}
					});
					// Loads without hidden components and without a success notification, then
					// clears Loading and rerenders on the UI thread.
					Task.Run(async () => // reload packages in the background
					{
						await LoadPackagesAndRepositoriesAndBrandToolbarAsync(false, false);
						suppressLoading = true;
						Loading = false;
						await InvokeAsync(StateHasChanged);
					});
				}
				_contextTypeArg = value;
			}
		}

		// Show-all state of the current context.
		// Used for the checkbox and for retrieving packages from the backend
		private bool ActualShowAllChecked
		{
			// Revert has no show-all state: the getter returns false and the setter ignores the
			// value.
			get => ImportActionChosen ? ShowAllChecked : (ExportActionChosen && ShowAllPackages);
			set
			{
				if (ImportActionChosen)
				{
					ShowAllChecked = value;
				}
				else if (ExportActionChosen)
				{
					ShowAllPackages = value;
				}
			}
		}
		
		[CascadingParameter] private MainLayout Layout { get; set; }
		[Inject] private NavigationManager NavManager { get; set; }
		[Inject] private ILogger<Packages> Logger { get; set; }
		[Inject] private IJSRuntime JS { get; set; }

		/// <summary>
		/// ConnectedToName is the last segment of the connection string, e.g. C:\Models\demo.qea
		/// gives demo.qea; it labels the target in tooltips and notifications.
		/// </summary>
		private string ConnectionString => App.StartupConfiguration.ConnectionString;
		private string ConnectedToName => Path.GetFileName(ConnectionString);

		// Disables the show changes and actions button if no package is checked
		private bool IsActionViable()
		{
			return PackageIds.Any(v => v.Value == true);
		}

		// Returns how many packages are currently checked in the grid
		private int GetSelectedPackagesNumber()
		{
			return PackageIds.Where(v => v.Value == true).Count();
		}
		
		// Returns if a package is checked or not in the grid
		private bool IsCheckedPackage(Package package)
		{
			// The ContainsKey guard makes rows not yet in the dictionary read as unchecked instead
			// of throwing KeyNotFoundException.
			return PackageIds.ContainsKey(package) && PackageIds[package];
		}

		private bool ExportActionChosen => ContextType == ContextType.Export;
		private bool ImportActionChosen => ContextType == ContextType.Import;
		private bool RevertActionChosen => ContextType == ContextType.Revert;
		
		// Sets title and info values depending on context
		private void SetFields()
		{
			// Null or unknown segments fall back to Export, so /packages without a segment behaves
			// like publish but with the generic Component label.
			switch (ContextTypeArg?.ToLower())
			{
				case "publish":
					ContextType = ContextType.Export;
					ObjectType = "Unpublished Component";
					break;
				case "import":
					ContextType = ContextType.Import;
					ObjectType = "New Component";
					break;
				case "revert":
					ContextType = ContextType.Revert;
					ObjectType = "Change";
					break;
				default:
					ContextType = ContextType.Export;
					ObjectType = "Component";
					break;
			}

			// Builds the past tense from the enum name, e.g. Export gives exported and Revert
			// gives reverted; a name ending in e would only get d.
			ActionDone = ContextType.ToString().ToLower() + (ContextType.ToString().EndsWith('e') ? "d" : "ed");
			ObjectTypes = $"{ContextType} Components";
			ElementName = ConnectedToName;
		}

		// Builds a tree of guids that the selected (initial) package depends on. (guid -> has -> guid stuff)
		private List<Package> BuildDependenciesTree(List<Package> selectedPackages)
		{
			// Empty input returns early, skipping the backend call.
			if (!selectedPackages.Any()) return new List<Package>();

			var dependencyTreeTask = PackagesController.Dependencies(new DependenciesCommand()
			{
				PackageIds = selectedPackages.Select(v => v.Guid).ToArray(),
				ConnectionString = ConnectionString,
				ContextType = ContextType
			});
			
			// Runs the controller's task on the calling thread and blocks until it finishes, so
			// the tree is ready when SelectPackage continues.
			dependencyTreeTask.RunSynchronously();
			
			var packages = new List<Package>();
			if (dependencyTreeTask.IsCompletedSuccessfully)
			{
				// Each returned guid is mapped back to the loaded Package instance so it can key
				// PackageIds; guids missing from PackageList yield null entries, which UnSelectAll
				// filters out. On failure the list stays empty.
				foreach (var guid in dependencyTreeTask.Result)
				{
					packages.Add(PackageList.Find(v => v.Guid == guid));
				}
			}

			return packages;
		}
		
		// Reloads the page right away (fast reload)
		private Task OnReload()
		{
			return ReloadAsync();
		}

		/// <summary>
		/// Both branches open a modal; the selection check runs on the UI thread, while the backend
		/// call runs on a background task.
		/// </summary>
		private void OnShowChangesClicked()
		{
			if (!IsActionViable())
			{
				ModalOptions = ModalComponent.ShowError("Show Changes Error", "Please select a component first.", "Close");
				// Each button of this error modal just closes it and rerenders.
				foreach (var button in ModalOptions.Buttons)
				{
					button.OnClick = _ =>
					{
						ModalVisible = false;
						StateHasChanged();
					};
				}

				ModalVisible = true;
				return;
			}
			
			ActionInProgress = true;
			ModalOptions = ModalComponent.ShowLoader(ContextType.ToString(), "Showing Changes...", 0);
			ModalVisible = true;

			// The guids are read and the command run off the UI thread; changes made here reach
			// the screen only through InvokeAsync.
			Task.Run(() =>
			{
				var selectedPackages = new List<string>();
				foreach (var package in PackageIds)
				{
					if (package.Value)
					{
						selectedPackages.Add(package.Key.Guid);
					}
				}

				var task = PackagesController.ShowChanges(new ShowChangesCommand()
				{
					ContextType = ContextType,
					ConnectionString = ConnectionString,
					PackageIds = selectedPackages.ToArray()
				});

				task.RunSynchronously();

				// On failure the exception goes to the browser console and an error modal replaces
				// the loader; its buttons close it and also clear ActionInProgress.
				if (!task.IsCompletedSuccessfully)
				{
					JS.InvokeAsync<string>("console.error", task.Exception);
					ModalOptions = ModalComponent.ShowError("Show Changes Error", task.Exception.Message ?? "Something went wrong. Please check the log for details.", "Close");
					InvokeAsync(() =>
					{
						ModalVisible = true;
						StateHasChanged();
					});
					
					foreach (var button in ModalOptions.Buttons)
					{
						button.OnClick = _ =>
						{
							ModalVisible = false;
							ActionInProgress = false;
							StateHasChanged();
						};
					}

					ModalVisible = true;
				}
				else
				{
					// Success closes the loader and clears ActionInProgress.
					ModalVisible = false;
					ActionInProgress = false;
					InvokeAsync(StateHasChanged);
				}
			});
		}
		
		// Clicking on publish/import/revert button
		private void OnActionClicked()
		{
			LaunchAction();
		}

		// Gets the appropriate tooltip text for that button
		private string ActionButtonTooltipText()
		{
			return IsActionViable() ? $"Show Changes of the selected Components using AlraNex" : "Please select a Component first";
		}
		
		// Gets the appropriate tooltip text for that button
		private string GetActionButtonTooltipText()
		{
			// Example: export with two checked packages connected to demo.qea gives Export 2, then
			// the pluralized ObjectType, then from demo.qea to the configured Repository. Nothing
			// checked gives an empty string.
			if (IsActionViable())
			{
				var count = GetSelectedPackagesNumber();
				var singletonPlural = $"{ContextType} {count} {Util.Pluralize(ObjectType, count)}";

				switch (ContextType)
				{
					case ContextType.Export:
						if (!string.IsNullOrEmpty(ConnectedToName))
							singletonPlural += $" from {ConnectedToName}";
						singletonPlural += " to the configured Repository";
						break;
					case ContextType.Import:
						singletonPlural += " from the configured Repository";
						if (!string.IsNullOrEmpty(ConnectedToName))
							singletonPlural += $" into {ConnectedToName}";
						break;
					case ContextType.Revert:
						singletonPlural += $" made to {ConnectedToName}";
						break;
				}

				return singletonPlural;
			}

			return "";
		}

		// A simple button to clear the selection with currently checked rows
		private void OnClearSelectionClicked()
		{
			SelectAll(false);
		}

		// Button for going to the manage page
		private void OnGoToManageClick()
		{
			NavManager.NavigateTo("/specifications", false, false);
		}

		// Button for going to the import page
		private void OnGoToImportClick()
		{
			NavManager.NavigateTo("/packages/import", false, false);
		}

		private string GetRepositoryDropdownTooltip(Package package, Repository repository)
		{
			// Return tooltip explicitely if component is Read-only. Read-only components cannot be published
			if (package.IsReadOnly) return "Read-only components can't be published";

			return HandlePublishTarget(repository);
		}

		/// <summary>
		/// Shows Alias - Location when an alias is set, else only the location; a null repository
		/// gives an empty string.
		/// </summary>
		private string HandlePublishTarget(Repository repository)
		{
			if (repository != null)
			{
				return !string.IsNullOrEmpty(repository.Alias) ? repository.Alias + " - " + repository.Location :
					repository.Location;
			}
			
			return "";
		}

		// Gets the repo url from the guid for a given package
		private string GetRepositoryLocation(Package package)
		{
			// A per-package override picked in the grid takes precedence over the backend's
			// suggested repository.
			if (RepositoriesOverride.ContainsKey(package.Guid))
			{ 
				return RepositoriesOverride[package.Guid].Location;
			}
			
			return package.SuggestedRepository.Location;
		}

		/// <summary>
		/// Sets every loaded package to the same state; used both to clear the selection and to
		/// check all rows after a load.
		/// </summary>
		private void SelectAll(bool check)
		{
			foreach (var package in PackageList)
			{
				PackageIds[package] = check;
			}
		}
		
		// Selects or unselects a row on the grid
		private void SelectPackage(Package package, bool check)
		{
			PackageIds[package] = check;

			// Checking cascades: the package and every dependency the backend reports are marked
			// checked; unchecking touches only this package, so its dependencies keep their state.
			if (check)
			{
				var deps = new List<Package>() { package };
				UnSelectAll(deps);
				var tree = BuildDependenciesTree(new List<Package>() { package });
				UnSelectAll(tree);
			}
		}

		private void UnSelectAll(List<Package> packages)
		{
			// Nulls come from dependency guids missing in PackageList; each remaining package is
			// set to checked.
			packages = packages.Where(v => v != null).ToList();
			if (packages.Any())
			{
				foreach (var package in packages)
					PackageIds[package] = true;
			}
		}

		private bool IsIndeterminateSelect()
		{
			var countSelected = PackageIds.Values.ToList()
				.Where(v => v == true)
				.ToList().Count();

			// True only for a partial selection: e.g. 3 of 5 checked gives true, 0 or 5 gives
			// false. Counts come from PackageIds and are compared with PackageList.
			return countSelected >= 1 && countSelected < PackageList.Count();

		}

		private void OnOverrideRepository(string key, string repoValue)
		{
			// key is the package guid; the chosen location is matched back to a loaded Repository
			// and stored as that package's publish override, which LaunchAction sends with the
			// publish command.
			var repo = Repositories.Find(v => v.Location == repoValue);
			RepositoriesOverride[key] = repo;
		}

		private void OnReadOnlyChanged(string key, bool value)
		{
			// Sets the flag on the loaded package for the grid and records it by guid for the
			// import command.
			PackageList.Find(v => v.Guid == key).IsReadOnlyOverride = value;
			ReadonlyClicked[key] = value;
		}

		private async Task OnShowAllChanged(bool showAll)
		{
			// The flag must change before reloading because LoadPackages passes
			// ActualShowAllChecked to the backend.
			ActualShowAllChecked = showAll;
			await ReloadAsync();

			if (showAll && ImportActionChosen) // uncheck all the unmodified components when showing all in import context
			{
				foreach (var package in PackageList)
				{
					if (GetImportCondition(package) == "Unmodified")
					{
						SelectPackage(package, false);
					}
				}
			}
		}

		private string GetStateTooltip(Package package)
		{
			// Unreadable is checked first so it wins in every context.
			if (package.State == "Unreadable")
			{
				return "The source file of this component could not be read and is probably corrupted";
			}

			var isNew = IsNew(package);
			if (ExportActionChosen)
			{
				if (package.State == PackageStatus.Ok.ToString())
				{
					if (isNew)
					{
						return "This component doesn't exist yet in its selected publish target";
					}
					if (ExistsInPublishTarget(package))
					{
						return "This component already exists in its selected publish target";
					}
				}
			}
			else if (ImportActionChosen)
			{
				// In import, newness means the package is missing from the connected model.
				return isNew ? "This component doesn't exist yet in " + ConnectedToName : "This component already exists in " + ConnectedToName;
			}

			// Revert and non-Ok export states have no tooltip.
			return "";
		}

		private string GetStateIcon(string state)
		{
			// Maps state names to Bootstrap Icons classes; the four problem states share one
			// question-mark icon and unknown states get none.
			switch (state)
			{
				case "New":
					return "bi-plus";
				case "Modified":
					return "bi-circle-fill";
				case "Unmodified":
					return "bi-circle";
				case "Published":
					return "bi-check";
				case "Unreadable":
				case "Unresolved":
				case "Incomplete":
				case "Missing":
					return "bi-question-circle";
				default:
					return "";
			}
		}

		private string GetExportCondition(Package package)
		{
			// Only Ok packages get a derived condition. In export, IsNew means absent from the
			// publish target, so New comes first; a package present in the target shows Modified
			// if it also exists in the model and Published otherwise. Other states are shown as
			// they are.
			if (package.State == PackageStatus.Ok.ToString())
			{
				if (IsNew(package))
				{
					return "New";
				}
				if (package.ExistsInModel)
				{
					return "Modified";
				}
				if (ExistsInPublishTarget(package))
				{
					return "Published";
				}
			}

			return package.State;
		}

		private string GetImportCondition(Package package)
		{
			if (package.State == "Ok")
			{
				// An Ok package shows New when IsNew holds, otherwise the backend's DiffState,
				// whose Unmodified value OnShowAllChanged and OnRowRender react to.
				return IsNew(package) ? "New" : package.DiffState;
			}

			return package.State;
		}

		private bool ExistsInPublishTarget(Package package)
		{
			var location = GetRepositoryLocation(package);
			// True only when a target location is known and the package's repositories contain one
			// at that exact location.
			return !string.IsNullOrEmpty(location) && package.Repositories.Any(v => v.Location == location);
		}

		private bool IsNew(Package package)
		{
			// Newness depends on context: in export it means absent from the publish target, in
			// import absent from the model, and in revert it is always false.
			if (ExportActionChosen)
			{
				return !ExistsInPublishTarget(package);
			}

			return ImportActionChosen && !package.ExistsInModel;
		}

		private bool ExistsInModel(Package package)
		{
			return package.ExistsInModel;
		}

		// Action >>>>
		private async Task LoadPackagesAndRepositoriesAndBrandToolbarAsync(bool includeHidden = true, bool notifySuccess = false)
		{
			// The finally clears Loading whatever happens; the inner catch logs and shows any
			// error instead of letting it propagate.
			try
			{
				try
				{
					// includeHidden and the show-all state go to the backend; HasRepository
					// decides between the grid and the configuration panel.
					var packagerInfo = PackagesController.Info(ContextType, ConnectionString, includeHidden, ActualShowAllChecked);
					if (packagerInfo.HasRepository)
					{
						Services.Notification.HideAll();

						ConfigurationVisible = false;
						PackagesTableVisible = true;
						// The grid switch is rendered before loading, since saving the model and
						// loading the lists run synchronously in this call.
						await InvokeAsync(StateHasChanged);

						// Saves the model, then loads fresh lists; this also resets PackageIds so
						// every row starts checked.
						SaveAndLoadPackagesAndRepositories(false);

						// Outside import, a repository without any component shows the persistent
						// no-components notification.
						if (!ImportActionChosen && !packagerInfo.HasAnyComponent)
						{
							await JS.InvokeAsync<string>("console.warn", "Please Import or Manage components first");
							Services.Notification.ShowWarning(NotificationNoComponents, "", true);
						}

						if (notifySuccess)
						{
							Services.Notification.Notify(Notification, "success", ConnectedToName + " successfully configured", true);
						}
					}
					else
					{
						await JS.InvokeAsync<string>("console.warn", "Please add a repository first");
						// The warning goes to the list shown in the static notification panel.
						UnresolvedDependenciesNotification.Add(new Tuple<string, string>("warning", "Please add a repository first"));
						
						PackagesTableVisible = false;
						ConfigurationVisible = true;
						await InvokeAsync(StateHasChanged);
					}
				}
				catch (Exception ex)
				{
					Logger.LogWarning(ex.Message);
					Services.Notification.ShowError(Notification, ex.Message, false);
				}
			}
			finally
			{
				await InvokeAsync(() =>
				{
					Loading = false;
					StateHasChanged();
				});
			}
		}

		private List<string> GetSelectedPackageGuids()
		{
			var guids = new List<string>();
			foreach (var package in PackageIds)
			{
				if (package.Value)
				{
					guids.Add(package.Key.Guid);
				}
			}

			return guids;
		}

		private void OnConfigurationSaved()
		{
			// Not awaited: the panels switch at once while the reload continues.
			ReloadAsync();
			PackagesTableVisible = true;
			ConfigurationVisible = false;
		}

		/// <summary>
		/// force is passed as notifySuccess, so only forced reloads report success; includeHidden
		/// is always true here.
		/// </summary>
		private async Task ReloadAsync(bool force = false)
		{
			Loading = true;
			InvokeAsync(StateHasChanged);
			// The load runs on the thread pool; its UI updates go through InvokeAsync inside it.
			await Task.Run(async () => await LoadPackagesAndRepositoriesAndBrandToolbarAsync(true, force));
		}

		private void SaveAndLoadPackagesAndRepositories(bool invalidateCache = false)
		{
			SaveModel();
			LoadPackagesAndRepositories(invalidateCache);
		}

		private List<Package> LoadPackages(bool invalidateCache = false)
		{
			// The show-all state of the current context decides whether the backend returns all
			// packages.
			return PackagesController.Get(ContextType, ConnectionString, invalidateCache, ActualShowAllChecked).ToList();
		}

		private List<Repository> LoadRepositories(bool invalidateCache = false)
		{
			return RepositoriesController.Get(ConnectionString, invalidateCache).ToList();
		}
		// <<<< Action


		// Lifecycle >>>>
		protected override void OnInitialized()
		{
			SetFields();
		}

		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			base.OnAfterRender(firstRender);
			
			if(firstRender)
			{
				Layout.SetBranding(false);
				// The one-time flag on the shared app context is cleared after the reload
				// finishes, so only the first render following it reloads.
				if (App.Context.InvalidatePackagesOnFirstRender)
				{
					await ReloadAsync();
					App.Context.InvalidatePackagesOnFirstRender = false;
				}
			}
			
			// Runs on every render so the layout title follows changes of context.
			if (!Layout.Title.StartsWith(ContextType.ToString()))
				Layout.SetTitle(ContextType + " Components");
		}
		
		void OnRowRender(GridRowRenderEventArgs e)
		{
			// Rows get k-selected when checked, and grayed-out when unmodified, unreadable or, in
			// import, when the condition is Unmodified.
			if (e.Item is Package package)
			{
				if (IsCheckedPackage(package))
				{
					e.Class += " k-selected";
				}

				if (package.State == "Unmodified" || (ImportActionChosen && GetImportCondition(package) == "Unmodified")
					|| package.State == "Unreadable")
				{
					e.Class += " grayed-out";
				}
			}
		}

		private void LoadPackagesAndRepositories(bool invalidateCache = false)
		{
			// Packages honor invalidateCache, while repositories are always read with the cache
			// kept.
			PackageList = LoadPackages(invalidateCache).ToList();
			Repositories = LoadRepositories(false).ToList();

			// IMPORTANT: Fill the dictionary explicitly with the Package reference as key
			// In normal cases, when adding a Package as key, the default hashing method is to compute the hash code based on
			// the properties of the class. However this would cause duplication of packages in the grid
			PackageIds.Clear();

			// Every freshly loaded package starts checked.
			SelectAll(true);
		}
		// <<<< Lifecycle


		// This function is used when the action must be executed first, and then reloading components
		private void LaunchAction()
		{
			// Guids are captured on the UI thread before the background task starts.
			var selectedPackages = GetSelectedPackageGuids().ToArray();
			var action = RevertActionChosen ? "Starting AlraNex..." : ContextType.ToString() + " is in progress...";
			ModalOptions = ModalComponent.ShowLoader(ContextType.ToString(), action, 0);
			ModalVisible = true;
			
			Task.Run(() =>
			{
				var performTask = new Task<PackagesController.PackageResult>(() => null);
				string infoMessage = null;
				switch (ContextType)
				{
					case ContextType.Export:
						// Publish sends the per-package repository overrides and logs an info
						// message on success; import sends the read-only choices; revert sends
						// only the guids.
						performTask = PackagesController.Publish(new PublishComponentsCommand()
						{
							ConnectionString = ConnectionString,
							ComponentGuids = selectedPackages,
							RepositoryOverrides = RepositoriesOverride
						});
						infoMessage = "Publish action executed";
						break;
					case ContextType.Import:
						performTask = PackagesController.Import(new ImportComponentsCommand()
						{
							ConnectionString = ConnectionString,
							ComponentGuids = selectedPackages,
							ReadonlyOverrides = ReadonlyClicked
						});
						break;
					case ContextType.Revert:
						performTask = PackagesController.Revert(new RevertComponentsCommand()
						{
							ConnectionString = ConnectionString,
							ComponentGuids = selectedPackages
						});
						break;
					// Unknown contexts show an error modal and return before any backend call.
					default:
						ModalOptions = ModalComponent.ShowError("Error", "Could not perform unknown action. Please check the log for details", "Close");
						foreach (var button in ModalOptions.Buttons)
						{
							button.OnClick = _ =>
							{
								ModalVisible = false;
								StateHasChanged();
							};
						}
						InvokeAsync(() =>
						{
							ModalVisible = true;
							StateHasChanged();
						});
						return;
				}
				
				// Blocks the background thread until the command finishes; ModalVisible is cleared
				// right after, and the loader disappears on the next render.
				performTask.RunSynchronously();
				
				ModalVisible = false;
				
				if (performTask.IsCompletedSuccessfully)
				{
					// CONSOLE INFO: Publish action executed
					if (!string.IsNullOrEmpty(infoMessage))
					{
						JS.InvokeAsync<string>("console.info", infoMessage);
					}
					
					// UI FEEDBACK
					var operationResult = performTask.Result;
					// Only Failure gives a warning that stays open; Success uses the dedicated
					// success notification, and NothingToMerge and any other result show the
					// backend message as success.
					switch (operationResult.MergeResult)
					{
						case MergeResult.Success:
							Services.Notification.ShowSuccess(NotificationSuccess, "", true);
							break;
						case MergeResult.Failure:
							Services.Notification.ShowWarning(Notification, operationResult.Message, false);
							break;
						case MergeResult.NothingToMerge:
							Services.Notification.ShowSuccess(Notification, operationResult.Message, true);
							break;
						default:
							Services.Notification.ShowSuccess(Notification, operationResult.Message, true);
							break;
					}

					// Loading brackets the following reload, which saves the model and invalidates
					// the cache so the grid reflects the changes.
					InvokeAsync(() =>
					{
						Loading = true;
						StateHasChanged();
					});
					
					// RELOAD
					SaveAndLoadPackagesAndRepositories(true);

					InvokeAsync(() =>
					{
						Loading = false;
						StateHasChanged();
					});
				}
				else
				{
					Logger.LogError(performTask.Exception, "{Action} action failed", ContextType);
					JS.InvokeAsync<string>("console.error", performTask.Exception?.ToString());
					// Shows the inner exception's message when there is one, else a generic text.
					Services.Notification.ShowError(Notification, performTask.Exception?.InnerException?.Message ?? "Something went wrong. Please check the log for details.", false);
					InvokeAsync(StateHasChanged);
				}
			});
		}

		private void SaveModel()
		{
			// Failures to save are logged and swallowed, so loading continues with the model as it
			// is.
			try
			{
				Backend.Utils.EnterpriseArchitectUtils.SaveModel();
			}
			catch (Exception e)
			{
				Logger.LogWarning(e.Message);
			}
		}	
	}
}
