/*
 * Holds the state and handlers of the revision history page. After the first render, FirstRefresh
 * runs on a worker thread and checks that the connection path is a git repository. RefreshPage
 * then saves the model, loads revisions through RevisionsController, and marshals back with
 * InvokeAsync to swap the list in and reset every checkbox. Compare needs exactly two checked
 * revisions and runs AlraNexController's diff on a worker, showing any error in the modal.
 */
using AlraNex.EAAddin.Backend.Controllers;
using AlraNex.EAAddin.Backend.DataContracts.ViewModels;
using AlraNex.EAAddin.Backend.Utils;
using AlraNex.EAAddin.Frontend.Pages.Components;
using AlraNex.EAAddin.Frontend.Pages.Models;
using AlraNex.EAAddin.Frontend.Services;
using AlraNex.EAAddin.Frontend.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using NLog;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;
using Util = AlraNex.EAAddin.Frontend.Services.Util;

namespace AlraNex.EAAddin.Frontend.Pages.Views;

using Telerik.Blazor.Components;

[Route("/revisions")]
public partial class Revisions : ComponentBase
{
	/// <summary>
	/// The connection string is read from App.StartupConfiguration on every access rather than
	/// cached.
	/// </summary>
	private string ConnectionString => App.StartupConfiguration.ConnectionString;

	private string pageTitle;
	private string branchName;
	private string branchTitle;
	private List<Revision> history;

	private RevisionsController revisionsController = new RevisionsController(App.LoggerFactory);
	private AlraNexController alraNexController = new AlraNexController(App.LoggerFactory);

	/// <summary>
	/// The page size starts at Util's default, and page numbers start at 1.
	/// </summary>
	private int pageSize = Util.GetDefaultPageSize();
	private int selectedPage = 1;

	[CascadingParameter] private MainLayout MainLayout { get; set; }

	[Inject] private ILogger<Revisions> Logger { get; set; }
	[Inject] private IJSRuntime IJSRuntime { get; set; }
	
	TelerikNotification notification;

	readonly List<int?> pageSizes = Util.PageSizes;

	void PageQueryChanged(int currentPage)
	{
		selectedPage = currentPage;
	}

	void PageSizeChanged(int newPageSize)
	{
		pageSize = newPageSize;
	}

	bool isAllSelected = false;

	/// <summary>
	/// The map is keyed by Revision with the checked state as its value. Each load clears it and
	/// refills it with false for every loaded revision.
	/// </summary>
	Dictionary<Revision, bool> checkboxSelection = new Dictionary<Revision, bool>();

	/// <summary>
	/// isLoading starts true so the loader covers the page until the first load finishes.
	/// </summary>
	bool isLoading = true;

	bool isRefreshing = false;

	ModalComponent modal;

	ModalOptions modalOptions = new ModalOptions();

	bool isModalVisible = false;

	/// <summary>
	/// Unless exactly two rows are checked, this shows an error modal whose buttons all close it.
	/// With two, one-shot timers (Timeout.Infinite period) turn the spinner on at 150 ms and off at
	/// 1500 ms, and the diff runs on the thread pool.
	/// </summary>
	void Compare()
	{
		if (GetSelectedCount() != 2)
		{
			modalOptions = modal.ShowError("Compare Error", "Please select exactly 2 revisions in order to compare them with AlraNex.", "Close");
			foreach (var button in modalOptions.Buttons)
			{
				button.OnClick = CloseModal;
			}

			isModalVisible = true;
			return;
		}

		new Timer(StartLoad, null, 150, Timeout.Infinite);

		new Timer(StopLoad, null, 1500, Timeout.Infinite);

		Task.Run(Internal_Compare);
	}

	/// <summary>
	/// Timer callbacks run off the renderer's thread, so the re-render goes through InvokeAsync.
	/// </summary>
	void StartLoad(object state)
	{
		isRefreshing = true;
		InvokeAsync(StateHasChanged);
	}

	void StopLoad(object state)
	{
		isRefreshing = false;
		InvokeAsync(StateHasChanged);
	}

	async void CloseModal(Button button)
	{
		isModalVisible = false;
		await InvokeAsync(StateHasChanged);
	}

	void Internal_Compare()
	{
		// Sorting by date, newest first, makes revision the newer and revision2 the older of the
		// two passed to the diff.
		var selected = checkboxSelection.Where(e => e.Value).OrderByDescending(e => e.Key.Date);
		var revision = selected.Where(e => e.Value).ElementAt(0).Key;
		var revision2 = selected.Where(e => e.Value).ElementAt(1).Key;
		// A null or empty returned string means the diff started without error.
		var error = alraNexController.Get(AlraNexController.AlraNexAction.Diff, ConnectionString, revision, revision2);

		// is there an error => show it
		if (!string.IsNullOrEmpty(error))
		{
			IJSRuntime.InvokeAsync<string>("console.error", error);

			modalOptions = modal.ShowError("Compare Error", ! string.IsNullOrEmpty(error) ? error : "Server is not available at this point.", "Close");
			foreach (var button in modalOptions.Buttons)
			{
				// Besides closing the modal, this handler also clears the compare spinner.
				button.OnClick = InternalIfError_OnModal_Ok_Clicked;
			}

			// This method runs inside Task.Run, so showing the modal has to go through
			// InvokeAsync.
			InvokeAsync(ShowModal_AndStopLoad);

		}
	}

	async void InternalIfError_OnModal_Ok_Clicked(Button button)
	{
		isModalVisible = false;
		isRefreshing = false;
		await InvokeAsync(StateHasChanged);
	}

	void ShowModal_AndStopLoad()
	{
		isModalVisible = true;
		isRefreshing = false;
		StateHasChanged();
	}

	private Revision GetRevision(object item)
	{
		return item as Revision;
	}

	string Format(object obj)
	{
		if (obj is null)
		{
			return "-";
		}

		if (obj is DateTimeOffset)
		{
			return ((DateTimeOffset)obj).LocalDateTime.ToString("yyyy-MM-dd HH:mm:ss");
		}
		return obj.ToString();
	}

	bool IsApplyDisabled()
	{
		return !(GetSelectedCount() == 2);
	}

	int GetSelectedCount()
	{
		return checkboxSelection.Where(e => e.Value).Count();
	}

	bool IsRowSelected(Revision item)
	{
		// The indexer needs item to be a key. UpdateRevisions adds every loaded revision before
		// the grid shows it.
		return checkboxSelection[item];
	}

	void Save()
	{
		try
		{
			// A failed save is only logged, so the history still loads afterwards.
			EnterpriseArchitectUtils.SaveModel();
		}
		catch (Exception ex)
		{
			Logger.LogWarning(ex.Message);
		}
	}

	/// <summary>
	/// Checked rows get k-selected and unchecked rows an empty class. A row with no entry in the
	/// map keeps the grid's default class.
	/// </summary>
	void RowRender(GridRowRenderEventArgs args)
	{
		var revision = args.Item as Revision;
		foreach (var selection in checkboxSelection)
		{
			if (selection.Key == revision)
			{
				if (selection.Value)
				{
					args.Class = "k-selected";
				}
				else
				{
					args.Class = "";
				}
			}
		}
	}

	void OnSelectedAll(bool selected)
	{
		isAllSelected = selected;
		foreach (var history_entry in history)
		{
			checkboxSelection[history_entry] = selected;
		}
	}

	void OnSelectedItem(bool selected, Revision item)
	{
		checkboxSelection[item] = selected;

		// All returns true for an empty map, so isAllSelected is also true when nothing is loaded.
		this.isAllSelected = checkboxSelection.All(e => e.Value);
	}

	void Refresh()
	{
		isLoading = true;
		Task.Run(() => RefreshPage(true));
	}

	protected override void OnInitialized()
	{
		pageTitle = "History";
		// A null or empty branch name is shown as "unknown".
		this.branchName = revisionsController.GetCurrentBranchName(ConnectionString);
		this.branchTitle = string.IsNullOrEmpty(this.branchName) ? "unknown" : this.branchName;
		MainLayout.SetTitle(pageTitle);
		MainLayout.SetBranding(false);
	}

	protected override void OnAfterRender(bool firstRender)
	{
		base.OnAfterRender(firstRender);
		if (firstRender)
		{
			isLoading = true;
			StateHasChanged();
			// The first load runs in the background and is not awaited, so this render returns
			// while the loader shows.
			_ = Task.Run(FirstRefresh);
		}
	}

	void FirstRefresh()
	{
		var isGitRepoTask = revisionsController.IsValidGitRepo(ConnectionString);
		// RunSynchronously runs the returned task on this worker thread, which requires
		// IsValidGitRepo to hand back a task that has not been started.
		isGitRepoTask.RunSynchronously();
		if (isGitRepoTask.IsCompletedSuccessfully)
		{
			if (isGitRepoTask.Result)
			{
				RefreshPage(false);
			}
			else
			{
				Notification.ShowError(
					notification,
					$"{ConnectionString} is not inside a valid git repository");
			}
		}
		else
		{
			InvokeAsync(() =>
			{
				Util.HandleTaskError(isGitRepoTask.Exception, MainLayout, IJSRuntime);
				StateHasChanged();
			});
		}
		
		// The loader is cleared whether the check succeeded, failed or threw. On success
		// RefreshPage has already queued the same reset.
		isLoading = false;
		InvokeAsync(StateHasChanged);
	}

	void RefreshPage(bool withReload = false)
	{
		this.Save();

		UpdateRevisions(withReload);

		InvokeAsync(() =>
		{
			isLoading = false;
			StateHasChanged();
		});
	}

	private void UpdateRevisions(bool withReload = false)
	{
		var newHistory = GetHistory(withReload);
		// The swap happens on the renderer's thread. Clearing and then calling
		// OnSelectedAll(false) drops old selections and adds an unchecked entry for each new
		// revision.
		InvokeAsync(() =>
		{
			this.history = newHistory;
			this.checkboxSelection.Clear();
			OnSelectedAll(false);
		});
	}

	private List<Revision> GetHistory(bool withReload = false)
	{
		return revisionsController.Get(ConnectionString).ToList();
	}
}
