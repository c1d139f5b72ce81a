using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.DataContracts.Models.Configurations;
using AlraNex.Backend.DataContracts.Models.Responses;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.Implementation;
using AlraNex.Backend.Implementation.Configuration;
using AlraNex.Backend.Implementation.Controllers;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.Models;
using AlraNex.Backend.Implementation.UserSessions;
using AlraNex.Backend.Implementation.ViewModels;
using AlraNex.Blazor.Dialogs;
using AlraNex.Blazor.Models;
using AlraNex.Blazor.Models.Dialogs;
using AlraNex.Blazor.Models.TreeViewer;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Blazor.Services.DialogService;
#endif
using AlraNex.Blazor.Services;
using AlraNex.Blazor.Shared;
using AlraNex.Configuration;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.Components.Licensing.RLM;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor.Components;
using Branch = AlraNex.DiffAndMerge.DataContracts.Model.Branch;
using SessionState = AlraNex.Backend.DataContracts.Models.SessionState;

namespace AlraNex.Blazor.Menu
{
	public class Menu : ComponentBase, IDisposable
	{
		[Inject] private ILogger<Menu> logger { get; set; }
		[Inject] private IJSRuntime JS { get; set; }
		[Parameter] public BlazorAppContext BlazorAppContext { get; set; }
		[Parameter] public ProgressInfo Progress { get; set; }
		[Parameter] public Action AfterRender { get; set; }

		[CascadingParameter] private MainLayout mainLayout { get; set; }

		private DialogService.Dialog OpenedDialog { get; set; }
		private TelerikDialog DialogRef { get; set; }
		private DialogContext DialogContext { get; set; }
		private Context Context { get; set; }
		private NewSession NewSessionDialog { get; set; }
		private AlraNexConstants.Theme CurrentTheme { get; set; }
		private bool IsMergeInProgress { get; set; }
		private bool HasViolations { get; set; }
		private bool _isDialogVisible;
		private bool _showAllChanges;
		private bool CloseDialogOnOverlayClick { get; set; }

		private bool IsDialogVisible
		{
			get => _isDialogVisible;
			set
			{
				// Showing and closing are logged only when visibility actually changes. A logging
				// or JS failure only produces a warning, and the new value is stored either way.
				if (value != _isDialogVisible)
				{
					try
					{
						var message = value ? "Dialog shown: " + OpenedDialog : "Dialog closed.";
						_testLogger.LogInformation(message);
						JS.InvokeVoidAsync("AlraNex.Helper.consoleLog", message);
					}
					catch (Exception e) { logger.LogWarning(e.Message); }
				}

				_isDialogVisible = value;
			}
		}

		private bool ShowAllChanges
		{
			get { return _showAllChanges; }
			// Turning ShowAllChanges on clears both default filters. Turning it off restores the
			// context defaults. The filters are only reapplied when the value changes.
			set
			{
				if (value != _showAllChanges)
				{
					SetDefaultFilter(BlazorAppContext.ImpactedElements, value ? "" : BlazorAppContext.Context.DefaultFilterElements);
					SetDefaultFilter(BlazorAppContext.ImpactedDiagrams, value ? "" : BlazorAppContext.Context.DefaultFilterDiagrams);
					_showAllChanges = value;
				}
			}
		}

        private IAlraNexSession Session => BlazorAppContext.Context.GetActiveSessionContext();
        private PerspectiveEnum Perspective
        {
            get
            {
                if (Session == null || Session.UIConfiguration == null) return PerspectiveEnum.Merge;
                return Session.UIConfiguration.Perspective;
            }
            set
            {
                if (Session?.UIConfiguration != null) Session.UIConfiguration.Perspective = value;
            }
        }

        void IDisposable.Dispose()
		{
			AfterRender = null;
			DialogContext = null;
			UpdateInfo = null;
			ExpirationMessage = null;
			NewSessionDialog = null;
		}

		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			if (firstRender)
			{
				Context = BlazorAppContext.Context;

				_testLogger = BlazorAppContext.CreateTestLogger();
				
				// The handlers are attached once, on the first render, and stay attached. Dispose
				// only clears fields.
				BlazorAppContext.RefreshService.OnRefreshMenu += async (sender, args) => Refresh();
				BlazorAppContext.RefreshService.OnSessionFinishedLoading += async (sender, args) => SessionFinishedLoading();

				BlazorAppContext.DialogService.OnOpenDialog += async (sender, args) => await OpenDialog(args.dialog, args.context);
				BlazorAppContext.DialogService.OnCloseDialog += async (sender, args) => await CloseDialog();

				Refresh();
				// Update information is fetched off the render thread. The default UpdateResponse
				// keeps the update notice hidden until then.
				await Task.Run(() => UpdateInfo = UpdateManager.Get());
				
				await BlazorAppContext.FilterService.IgnoreInvalidPublicFilters();
				// The names of public filters, without '#', are offered as extra autocomplete
				// hints, with duplicates removed.
				var additionalAutoCompleteHints = BlazorAppContext.FilterService.PublicFilters.All.Select(filter => filter.Name.Replace("#", "")).Distinct().ToArray();
				BlazorAppContext.FilterService.SetAdditionalAutoCompleteHints(additionalAutoCompleteHints);

				try
				{
					var theme = BlazorAppContext.SettingsService.Get<string>("theme");
					if (!string.IsNullOrWhiteSpace(theme)) CurrentTheme = (AlraNexConstants.Theme)Enum.Parse(typeof(AlraNexConstants.Theme), theme.Trim(), true);
					else CurrentTheme = AlraNexConstants.Theme.System;

					await JS.InvokeVoidAsync("AlraNex.Helper.observeResizingFromNavbar");
					await JS.InvokeVoidAsync("AlraNex.Helper.observeResizingFromImpactedDiagramsList");
				}
				catch (Exception e) { logger.LogWarning(e.Message); }

				StateHasChanged();

				AfterRender?.Invoke();
			}

			await base.OnAfterRenderAsync(firstRender);
		}

		private void SessionFinishedLoading()
		{
			Task.Run(async () =>
			{
				// When filters are already applied, only the backing field is cleared, so the
				// user's filters are not overwritten by the default ones. Otherwise the setter
				// clears the defaults.
				if (BlazorAppContext.HasAnyFilterApplied())
				{
					_showAllChanges = false;
				}
				else
				{
					ShowAllChanges = true;
				}
				
				BlazorAppContext.LoadService.ReloadTreeViewer();
				
				// In benchmark mode, a merge starts automatically once the session has loaded.
				if (BlazorAppContext.Context.Benchmark)
					await StartMerge();

				var changedElementIds = new List<string>();
				foreach (var change in BlazorAppContext.Context.GetChangedElements().Union(BlazorAppContext.Context.GetChangedDiagrams()))
				{
					changedElementIds.AddRange(change.Elements);
				}

				await InvokeAsync(StateHasChanged);
			});
		}

		private void Refresh()
		{
			Task.Run(async () =>
			{
				await InvokeAsync(StateHasChanged);
				// The licence message is HTML and is rendered as MarkupString. The word "offline"
				// is added for roaming licences, and the day count is pluralised, for example "1
				// day" and "5 days".
				ExpirationMessage = $"Your {(License.IsRoaming ? "offline " : "") }license expires in <b>{License.DaysLeft}</b> {Utils.Pluralize("day", License.DaysLeft)}.";

				var items = Context.GetModelViolations();
				HasViolations = items != null && items.Any();

				await InvokeAsync(StateHasChanged);
			});
		}

		private bool IsSessionLoading()
		{
			if (Context == null) return false;
			var state = Context.UserSessionService.GetActiveSessionState();
			// These checks rely on the order of the SessionState values. Loading means anything
			// from Validating up to, but not including, Loaded. HasSessionLoaded covers Loaded
			// through Cleanup inclusive.
			return state >= SessionState.Validating && state < SessionState.Loaded;
		}

		private bool HasSessionLoaded()
		{
			if (Context == null) return false;
			var state = Context.UserSessionService.GetActiveSessionState();
			return state >= SessionState.Loaded && state <= SessionState.Cleanup;
		}

		private StartupConfiguration StartupConfiguration => StartupConfiguration.Instance;
		/// <summary>
		/// The edition is read once, when the component is created.
		/// </summary>
		private readonly bool _isAlraNexDesktop = UserSessionManager.CurrentEdition == Edition.Desktop;
		private UpdateResponse UpdateInfo { get; set; } = new();
        private string ExpirationMessage { get; set; } = "";
        private MergeTarget MergeTarget { get; set; } = new();

        private bool IsSessionDetailsMenuItemShown()
        {
            return HasValidLicense();
        }

        private bool IsNewSessionMenuItemShown()
        {
            return HasValidLicense() && StartupConfiguration != null && StartupConfiguration.Session != null && StartupConfiguration.Session.AllowNewSession && !BlazorAppContext.Context.SingleSessionOnly && !BlazorAppContext.Context.ShowOnlyBranchA;
        }

        private bool IsOpenSessionMenuItemShown()
        {
            return HasValidLicense() && _isAlraNexDesktop && StartupConfiguration != null && StartupConfiguration.Session != null && StartupConfiguration.Session.AllowNewSession && !BlazorAppContext.Context.SingleSessionOnly && !BlazorAppContext.Context.ShowOnlyBranchA;
        }

        private bool IsSaveSessionMenuItemShown()
        {
            return HasValidLicense() && _isAlraNexDesktop && StartupConfiguration != null && !BlazorAppContext.Context.ShowOnlyBranchA && StartupConfiguration.Session != null && StartupConfiguration.Session.AllowSessionSave;
        }

        private bool HasValidLicense()
        {
            return License != null && License.IsLicenseValid;
        }

        private bool IsUndoRootMenuItemDisabled()
        {
            var blazorAppContext = BlazorAppContext;
            // Undo is disabled only when there is neither a root history nor a current custom
            // root. It also stays enabled if BlazorAppContext is null.
            return blazorAppContext != null && !blazorAppContext.PreviousCustomRoots.Any() && !HasCustomRoot();
        }

        private bool IsSetAsRootMenuItemDisabled()
        {
            if (BlazorAppContext == null || !BlazorAppContext.Selected.HasTreeNode() || IsSetAsRoot(BlazorAppContext.Selected.TreeNode.Id))
                return true;

            return !CanSetAsRoot();
        }

        /// <summary>
        /// Only a package on the new branch that has children can become the root.
        /// </summary>
        private bool CanSetAsRoot()
        {
            if (BlazorAppContext != null && BlazorAppContext.Selected.HasTreeNode())
            {
                var treeNode = BlazorAppContext.Selected.TreeNode;
                var item = treeNode.Item[Branch.A];
                if (treeNode.HasChildren && item.EaType == MelteBex.DataModels.EaDb.AllEaTypes.Package)
                    return true;
            }
            
            return false;
        }

        private bool IsNewSessionMenuItemDisabled()
        {
            return IsSessionLoading() || IsMergeInProgress;
        }

        private bool IsOpenSessionMenuItemDisabled()
        {
            return IsSessionLoading() || IsMergeInProgress;
        }

        private bool IsSaveSessionMenuItemDisabled()
        {
            return IsSessionLoading() || !HasSessionLoaded();
        }

        private bool IsStartMergeMenuItemDisabled()
        {
            return !IsStartMergePossible() || !IsWriteAllowed();
		}

		private bool IsStartMergePossible()
		{
			return IsMergeMode() && HasSessionLoaded() && !IsSessionLoading() && !IsMergeInProgress;
		}

		private bool IsWriteAllowed()
		{
			return Session.Base.Type.IsWriteAllowed && Session.Mine.Type.IsWriteAllowed && Session.Theirs.Type.IsWriteAllowed;
		}

		private bool IsSwitchModeMenuItemShown()
        {
            return HasValidLicense() && StartupConfiguration != null && !BlazorAppContext.Context.ShowOnlyBranchA && StartupConfiguration.Session != null && StartupConfiguration.Session.AllowSwitchBetweenDiffAndMergeMode;
        }

        private bool IsSwitchDiffMenuItemShown()
        {
            return IsMergeMode() && StartupConfiguration != null && StartupConfiguration.Session != null && StartupConfiguration.Session.AllowSwitchBetweenDiffAndMergeMode;
        }
        
        private bool IsDiffMode()
        {
            return Perspective == PerspectiveEnum.Diff;
        }
        
        private bool IsMergeMode()
        {
            return !IsDiffMode();
        }

        private async Task CloseDialog()
		{
			try
			{
				IsDialogVisible = false;
				OpenedDialog = DialogService.Dialog.None;
				await InvokeAsync(StateHasChanged);
			}
			catch (Exception e) { logger.LogWarning(e, e.Message); }
		}

		private async Task OpenDialog(DialogService.Dialog dialog, DialogContext context = null)
		{
			// While a session is loading, asking for the dialog that is already open leaves the
			// current dialog and its context untouched. In every case the dialog is refreshed and
			// a re-render is requested.
			if (!IsSessionLoading() || OpenedDialog != dialog)
			{
				OpenedDialog = dialog;
				DialogContext = context ?? new DialogContext();
				// Modal contexts cannot be closed by clicking the overlay.
				CloseDialogOnOverlayClick = !DialogContext.IsModal;
				IsDialogVisible = true;
			}

			DialogRef.Refresh();

			await InvokeAsync(StateHasChanged);
		}

		private async Task ExportLogs()
		{
			await Task.Run(() =>
			{
				InvokeAsync(() =>
				{
					try
					{
						var path = BlazorAppContext.DialogService.SaveLogs();
						if (!string.IsNullOrWhiteSpace(path))
						{
							if (BlazorAppContext.LogsController.ExportLogsArchive(path).Success)
								BlazorAppContext.DialogService.ShowSuccess($"Successfully exported logs to {path}.", "Export Logs");
							else
								BlazorAppContext.DialogService.ShowError("An error occurred.", "Export Logs");
						}
					}
					catch (Exception e) { logger.LogWarning(e, e.Message); }
				});
			});
		}
		
		private void TogglePerspective()
		{
			Perspective = Perspective.Other();
			BlazorAppContext.RefreshService.RefreshTreeViewer();
			BlazorAppContext.RefreshService.RefreshDiagramViewer();
			BlazorAppContext.RefreshService.RefreshPropertyViewer();
		}

		private void QuitSession()
		{
		}

		private async Task SaveSessionFile(SessionSaveType sessionSaveType)
		{
			await Task.Run(() =>
			{
				InvokeAsync(async () =>
				{
					try
					{
						if(!IsSaveSessionMenuItemDisabled())
						{
							var session = Context.SessionFileManager.GetActiveSessionContext();
							if (session != null)
							{
								SetUIConfiguration(session);

								// The suggested file name is built from both aliases, for example
								// session_A_B.
								var fileName = $"session_{session.AliasA}_{session.AliasB}";
								var filePath = BlazorAppContext.DialogService.SaveSession(fileName, sessionSaveType);

								if (!string.IsNullOrWhiteSpace(filePath))
								{
									Progress.Reset();
									Progress.Start($"Saving to {Path.GetFileName(filePath)}...");
									BlazorAppContext.DialogService.OpenDialog(DialogService.Dialog.GenericProgress, new InformationDialogContext { IsModal = true, Title = "Save Session" });
									await Task.Run(() =>
									{
										try
										{
											var command = new SaveSessionCommand { FilePath = filePath, SessionSaveType = sessionSaveType, SessionXml = session.GetXml() };
											BlazorAppContext.SessionFileController.Save(command);
											// Success is reported from inside the worker task. Any
											// failure is logged and shown as a generic error.
											var message = "<b>Success</b> — Successfully saved the current session.<br><br>Please note that review comments are currently not exported to saved sessions.";
											if(sessionSaveType == SessionSaveType.SingleFileSession)
											{
												message += "<div class='alert alert-warning mt-3' role='alert'><b>Warning</b> — Merging is not possible with Single File sessions.</div>";
											}

											BlazorAppContext.DialogService.ShowSuccess(message, "Save Session");
										}
										catch (Exception e)
										{
											logger.LogWarning(e, e.Message);
											BlazorAppContext.DialogService.ShowError("An error occurred.", "Save Session");
										}
									});
								}
							}
						}
					}
					catch (Exception e) { logger.LogWarning(e, e.Message); }
				});
			});
		}

		private void SetUIConfiguration(IAlraNexSession session)
		{
			var blazorAppContext = BlazorAppContext;

			if (blazorAppContext.Selected.HasImpactedElement())
			{
				session.UIConfiguration.SelectedImpactedElement = new SelectedElement
				{
					Guid = blazorAppContext.Selected.ImpactedElement,
					IsExpanded = blazorAppContext.ImpactedElements.PropertiesDisplayedForGuid == blazorAppContext.Selected.ImpactedElement
				};
			}

			if (blazorAppContext.Selected.HasImpactedDiagram())
			{
				session.UIConfiguration.SelectedImpactedDiagram = new SelectedElement
				{
					Guid = blazorAppContext.Selected.ImpactedDiagram,
					IsExpanded = blazorAppContext.ImpactedDiagrams.PropertiesDisplayedForGuid == blazorAppContext.Selected.ImpactedDiagram
				};
			}

			if (blazorAppContext.Selected.HasSubElement())
			{
				session.UIConfiguration.SelectedSubElement = new SelectedElement
				{
					Guid = blazorAppContext.Selected.SubElement,
					IsExpanded = false
				};
			}

			session.UIConfiguration.ImpactedElementsFilter = blazorAppContext.ImpactedElements.FilterString;
			session.UIConfiguration.ImpactedDiagramsFilter = blazorAppContext.ImpactedDiagrams.FilterString;
		}

		private async Task OnSessionStart()
		{
			_showAllChanges = false;
			await InvokeAsync(StateHasChanged);
			await CloseDialog();
		}

        private async Task StartMerge()
        {
            // Write permission is checked before merge possibility, so a read-only session gets
            // the error toast rather than the warning.
            if (!IsWriteAllowed())
            {
                await BlazorAppContext.ToastService.ShowError("Merge is not allowed.", "Error");
                return;
            }

            if (!IsStartMergePossible())
            {
                await BlazorAppContext.ToastService.ShowWarning("Merge is currently not possible.", "Warning");
                return;
			}
			
			await Task.Run(() =>
			{
				InvokeAsync(async () =>
				{
					try
					{
						var session = Context.GetActiveSessionContext();
						if (session != null)
						{
							// When the session fixes its output, the merged model's connection
							// string is reused and no target is asked for.
							if (session.OutputFixed)
							{
								MergeTarget.ConnectionString = session.Merged.ConnectionString;
								await PerformMerge(MergeTarget);
								return;
							}

							var modelSources = SessionFileManager.GetAllowedModelSourcesForWrite();
							var allowedModelTypes = ModelSourceConfig.GetAllowedModelTypeConfigurations(modelSources, UserSessionManager.CurrentEdition);
							var hasDatabase = allowedModelTypes.Where(mt => mt.IsDatabase).Any();

							// If any writable model type is a database, the target is chosen in
							// the MergeTarget dialog. That dialog's OnStartMerge callback calls
							// PerformMerge, so this path returns here without merging.
							if(hasDatabase)
							{
								BlazorAppContext.DialogService.OpenDialog(DialogService.Dialog.MergeTarget);
								return;
							}

							// An empty or cancelled file choice ends the merge attempt without any
							// message.
							var filePath = BlazorAppContext.DialogService.GetOutputFileFromUser();
							if (string.IsNullOrWhiteSpace(filePath))
							{
								return;
							}

							MergeTarget.ConnectionString = filePath;

							await PerformMerge(MergeTarget);
						}
					}
					catch (Exception e) { logger.LogWarning(e, e.Message); }
				});
			});
		}

		private async Task PerformMerge(MergeTarget mergeTarget)
		{
			// A blank connection string is refused before IsMergeInProgress is set, so nothing
			// needs to be reset.
			if(string.IsNullOrWhiteSpace(mergeTarget.ConnectionString))
			{
				await BlazorAppContext.ToastService.ShowError("Please provide a valid connection string for the merge target.", "Error");
				return;
            }

			// The flag is set before the progress dialog opens and validation starts. It disables
			// New and Open Session and the Merge button, and it keeps both status pollers looping.
			IsMergeInProgress = true;
			Progress.Start("Starting up...");
			Progress.Value = 0;

			if (!BlazorAppContext.Context.UseCustomMergeDialog)
			{
                BlazorAppContext.DialogService.OpenDialog(DialogService.Dialog.SessionMergeProgress, new DialogContext { IsModal = true });
            }

			StateHasChanged();
			await Validate();
		}

		private readonly int _progressAfterValidation = 10;

		private async Task Validate()
		{
			// This polling task is started without being awaited, so it runs alongside the
			// Validate call below. It stops when the merge is no longer in progress, validation
			// completes, or it reports an error. Write is only reached through a completed
			// validation.
			Task.Run(async () =>
			{
				StatusResponse data;
				do
				{
					data = BlazorAppContext.MergeController.GetValidateStatus();

					await InvokeAsync(() =>
					{
						// Validation is shown as the first slice of the bar: its progress is
						// capped at _progressAfterValidation, which is 10, so a status of 40 still
						// shows 10.
						Progress.Value = Math.Min(data.Progress, _progressAfterValidation);
						Progress.Text = $"Validating...";
						Progress.NotifyObservers();
					});
					System.Threading.Thread.Sleep(150);
				} while (IsMergeInProgress && !data.IsCompleted && !data.HasError);

				if (data.HasError)
				{
					IsMergeInProgress = false;
					BlazorAppContext.DialogService.ShowError("Validation failed.", "Merge Error");
					await InvokeAsync(StateHasChanged);
				}
				else if (data.IsCompleted)
				{
					await Write();
				}
			});

			// The call that actually validates is awaited here, while the poller above keeps
			// reading its status every 150 ms. On an exception, IsMergeInProgress is cleared,
			// which also ends the poller's loop.
			await Task.Run(async () =>
			{
				try
				{
					BlazorAppContext.MergeController.Validate();
				}
				catch (Exception e)
				{
					logger.LogWarning(e, e.Message);
					Progress.Reset();
					IsMergeInProgress = false;
					BlazorAppContext.DialogService.ShowError(e.Message, "Merge Error");
				}
				finally
				{
					await InvokeAsync(StateHasChanged);
				}
			});
		}

		private async Task Write()
		{
			// This status poller is also not awaited. It runs until the merge flag is cleared, the
			// write completes or fails, or the context reports that the write was cancelled.
			Task.Run(async () =>
			{
				StatusResponse data;
				Progress.Value = _progressAfterValidation;
				// Before the first status poll, the active merge context is cleared and the shared
				// progress is reset to the post-validation value, so that writing starts at 10.
				Context.SetActiveMergeContext(null);
				Context.SetCurrentProgress(_progressAfterValidation);

				do
				{
					data = BlazorAppContext.MergeController.GetWriteStatus();

					await InvokeAsync(() =>
					{
						// Writing progress is held between 10 and 95. A status of 5 shows 10 and a
						// status of 100 shows 95. Only ShowSessionStatus sets 100, once BeginWrite
						// has returned.
						Progress.Value = Math.Max(Math.Min(data.Progress, 95), _progressAfterValidation);
						Progress.Text = $"Writing...";
						if (data.EntriesCount > 0) Progress.Text += $" ({data.EntriesCount} {Utils.Pluralize("element", data.EntriesCount)} processed)";
						Progress.NotifyObservers();
					});
					System.Threading.Thread.Sleep(150);
				} while (IsMergeInProgress && !data.IsCompleted && !data.HasError && !Context.IsWriteCancelled());
			});

			// BeginWrite runs on its own task. Its finally block always clears IsMergeInProgress,
			// which ends the poller above. The returned status, which is null if BeginWrite threw,
			// is then handed to ShowSessionStatus.
			await Task.Run(async () =>
			{
				StatusResponse status = null;
				try
				{
					status = BlazorAppContext.MergeController.BeginWrite(new ClientPostCommand { MergeTarget = MergeTarget });
					if (status.HasError)
					{
						Progress.Reset();

						// Only error entries that carry a thrown exception are rethrown, wrapped
						// in one ApplicationException. If HasError is set but there are no such
						// exceptions, the progress is reset and nothing is thrown.
						var exceptions = status.Information.OfType<InformationEntry>().Where(item => item.State == InformationState.Error).Select(item => item.ThrownException).ToList();
						if (exceptions.Any())
						{
							throw new ApplicationException("Merge Error", new AggregateException(exceptions));
						}
					}
				}
				catch (Exception e)
				{
					logger.LogWarning(e, e.Message);
					Progress.Reset();
					BlazorAppContext.NotificationService.ShowWarning(new DetailedNotificationModel(e));
				}
				finally
				{
					IsMergeInProgress = false;
					await InvokeAsync(StateHasChanged);
					Console.WriteLine("Merge finished");
				}
				return status;
			}).ContinueWith(async task => { await ShowSessionStatus(task.Result); });
		}

		private async Task ShowSessionStatus(StatusResponse data)
        {
            // A null status means BeginWrite threw. That case, like a status with HasError, takes
            // the error branch below.
            if (data != null && !data.HasError)
			{
				Progress.Value = 100;
				Progress.Text = $"Writing completed.";
				if(data.EntriesCount > 0) Progress.Text += $" ({data.EntriesCount} {Utils.Pluralize("element", data.EntriesCount)} processed)";
				
				if (UserSessionManager.CurrentEdition == Edition.Desktop)
				{
					// With CloseAfterMerge on the desktop edition, the window exits straight after
					// a successful merge. The link properties below are still set afterwards.
					if (BlazorAppContext.Context.CloseAfterMerge && BlazorAppContext.Context.WindowProvider != null)
					{
						BlazorAppContext.Context.WindowProvider.ExitNow();
					}

					Progress.LinkUrl = MergeTarget.ConnectionString;
					Progress.LinkText = $"Open the merged file";
				}

				await BlazorAppContext.NotifyParentWindow("merge-completed");
				Progress.NotifyObservers();
			}
            else
            {
				Progress.Value = 100;
				Progress.Text = "";
				Progress.HasError = true;
				if (UserSessionManager.CurrentEdition == Edition.Desktop) {
					Progress.LinkUrl = String.Empty;
					Progress.LinkText = $"Open the merged file";
				}

				await BlazorAppContext.NotifyParentWindow("merge-completed");
				Progress.NotifyObservers();
			}
		}

		private async Task OnLogoClicked()
		{
			try
			{
				await JS.InvokeVoidAsync("AlraNex.Helper.onLogoClicked");
			}
			catch (Exception e) { logger.LogWarning(e, e.Message); }
		}

		private void UndoRoot()
		{
			Task.Run(async () =>
			{
				// Popping the history restores the previous root, but only while a custom root
				// with an id is set. With an empty history, the custom root is cleared instead.
				if (BlazorAppContext.PreviousCustomRoots.Any() && BlazorAppContext.PreviousCustomRoots.TryPop(out var newRootNode))
				{
					if (!string.IsNullOrEmpty(BlazorAppContext.CurrentCustomRoot?.Id))
					{
						BlazorAppContext.CurrentCustomRoot = newRootNode;
						await ApplySessionFilter(GetFiltersFromString(newRootNode?.Id));
					}
				}
				else if (HasCustomRoot())
				{
					ClearRoot();
				}
			});
		}

		private void ClearRoot()
		{
			Task.Run(async () =>
			{
				// An empty filter list restarts the session unfiltered before the stored custom
				// root is dropped.
				await ApplySessionFilter(new List<Identifier>(0));
				BlazorAppContext.ClearCustomRoot();
			});
		}

		private void SetRoot()
		{
			Task.Run(async () =>
			{
				if (CanSetAsRoot() && BlazorAppContext.Selected.HasTreeNode())
				{
					var treeNode = BlazorAppContext.Selected.TreeNode;
					var item = treeNode.Item[Branch.A];
					if (treeNode.HasChildren && item.EaType == MelteBex.DataModels.EaDb.AllEaTypes.Package)
					{
						// The new root is adopted only when the filtered session still has
						// differences. ApplySessionFilter has already cleared the root otherwise.
						// The old root is pushed only if it has an id.
						var hasDifferences = await ApplySessionFilter(GetFiltersFromString(treeNode.Id));
						if (hasDifferences)
						{
							if (!string.IsNullOrEmpty(BlazorAppContext.CurrentCustomRoot?.Id))
							{
								BlazorAppContext.PreviousCustomRoots.Push(BlazorAppContext.CurrentCustomRoot);
							}

							BlazorAppContext.CurrentCustomRoot = treeNode;
						}
					}
				}
			});
		}

		/// <summary>
		/// The current selections and filter strings are copied into the session before it is
		/// reloaded and restarted with the given filter. This lets the restart restore the view.
		/// Returns false on no session, on an exception, or when no differences remain, in which
		/// last case the root is also cleared.
		/// </summary>
		private async Task<bool> ApplySessionFilter(List<Identifier> filter)
		{
			try
			{
				var session = Context.GetActiveSessionContext();
				if(session != null)
				{
					if (BlazorAppContext.Selected.HasImpactedElement())
					{
						session.UIConfiguration.SelectedImpactedElement = new SelectedElement
						{
							Guid = BlazorAppContext.Selected.ImpactedElement
						};
					}

					if (BlazorAppContext.Selected.HasImpactedDiagram())
					{
						session.UIConfiguration.SelectedImpactedDiagram = new SelectedElement
						{
							Guid = BlazorAppContext.Selected.ImpactedDiagram
						};
					}

					if (BlazorAppContext.Selected.HasSubElement())
					{
						session.UIConfiguration.SelectedSubElement = new SelectedElement
						{
							Guid = BlazorAppContext.Selected.SubElement,
						};
					}

					session.UIConfiguration.ImpactedElementsFilter = BlazorAppContext.ImpactedElements.FilterString;
					session.UIConfiguration.ImpactedDiagramsFilter = BlazorAppContext.ImpactedDiagrams.FilterString;

					await BlazorAppContext.SessionService.LoadSessionIntoStarter(session);

					var command = new SessionStartInfo
					{
						Filter = filter,
						IsThreeWay = session.IsThreeWaySession,
						Perspective = Perspective,
						ImpactedElementsFilter = BlazorAppContext.ImpactedElements.FilterString,
						ImpactedDiagramsFilter = BlazorAppContext.ImpactedDiagrams.FilterString,
						CheckForOutdatedSession = false
					};

					await BlazorAppContext.SessionService.StartSessionFromStarter(command, Progress);

					var hasDifferencesResponse = BlazorAppContext.DiffController.HasDifferences();
					if (hasDifferencesResponse.HasDifferences == false)
					{
						ClearRoot();
						return false;
					} else {
						return true;
					}
				}
			}
			catch (Exception e) { logger.LogWarning(e, e.Message); }
			return false;
		}

		private static List<Identifier> GetFiltersFromString(string filterString)
		{
			// Splits a comma-separated id list and drops empty parts. For example, "a,,b" gives
			// two identifiers, and null gives an empty list.
			return filterString?.Split(',').Where((i) => !string.IsNullOrEmpty(i)).Select(Identifier.Create).ToList() ?? new List<Identifier>();
		}

		private bool HasCustomRoot()
		{
			return Session != null && BlazorAppContext.CurrentCustomRoot != null;
		}

		private bool IsSetAsRoot(string guid)
		{
			if (!HasCustomRoot()) return false;
			// The id is compared against the active session's filter only while a custom root is
			// set.
			return Session.Filter.Where(id => id == guid).Any();
		}

		private void Exit()
		{
            // With CloseAfterMerge the window provider's Exit is used, and the menu text then
            // reads "Abort Merge and Exit". Otherwise the window exits at once.
            if (Context.CloseAfterMerge)
            {
                BlazorAppContext.Context.WindowProvider?.Exit();
            }
            else
            {
                BlazorAppContext.Context.WindowProvider?.ExitNow();
            }
		}

		private void SetTheme(AlraNexConstants.Theme theme)
		{
			try
            {
				mainLayout.SetTheme(theme);
				CurrentTheme = theme;
				// The theme is saved by its enum name. The first render parses it back
				// case-insensitively, and a blank value falls back to Default.
				BlazorAppContext.SettingsService.Put("theme", theme.ToString());
            }
			catch (Exception e) { logger.LogWarning(e.Message); }
		}

		private void ToggleShowChanges(MouseEventArgs e)
		{
			if (HasSessionLoaded())
			{
				ShowAllChanges = !ShowAllChanges;
				BlazorAppContext.LoadService.ReloadTreeViewer();
			}
		}

        private int CommentsCount => Session?.GetNumReviewComments() ?? 0;

        private string GetDropDownIcon(AlraNexConstants.Theme theme)
        {
            switch (theme)
            {
                case AlraNexConstants.Theme.Light: return "bi-brightness-high";
                case AlraNexConstants.Theme.Dark: return "bi-moon-stars";
                case AlraNexConstants.Theme.System: return "bi-display";
                default: return "bi-brightness-high";
            }
        }

		private void ScrollNavbar(bool scrollRight)
		{
			try
			{
				JS.InvokeVoidAsync("AlraNex.Helper.scrollElementHorizontal", "navbar-scrollable-parent", scrollRight);
			}
			catch (Exception e) { logger.LogWarning(e.Message); }
		}

        private void AlignDropdownInNavbar(string id)
        {
            try
            {
                JS.InvokeVoidAsync("AlraNex.Helper.alignDropdownInNavbar", id);
            }
            catch (Exception e) { logger.LogWarning(e.Message); }
        }

        private string GetMergeButtonTooltip()
        {
            if (!IsStartMergePossible()) return "Merging is not possible";

            // This cast assumes that the active session is a AlraNexSession.
            var session = (AlraNexSession)Context.GetActiveSessionContext();
            if (session.HasAnyRawUmM())
            {
                return "Merging is not possible using Single File sessions (.ltsfs)";
            }

            return "";
        }

        private async Task OpenSession()
        {
            await Task.Run(() =>
            {
                InvokeAsync(async () =>
                {
                    var filePath = BlazorAppContext.DialogService.BrowseForSessionFile();

                    if (!string.IsNullOrWhiteSpace(filePath))
                    {
                        // The reference is cleared first so the wait below can tell when the newly
                        // rendered NewSession dialog has registered itself through the reference
                        // capture.
                        NewSessionDialog = null;
                        await OpenNewSessionDialog();

                        await Task.Run(() =>
                        {
                            // Waits in steps of 50 ms for at most 15000 ms, so up to 300 checks,
                            // before giving up with a warning.
                            var maxWaitTime = TimeSpan.FromSeconds(15).TotalMilliseconds;
                            var intervalTime = 50;
                            double totalTimeSlept = 0;

                            while (NewSessionDialog == null && totalTimeSlept < maxWaitTime)
                            {
                                System.Threading.Thread.Sleep(intervalTime);
                                totalTimeSlept += intervalTime;
                            }

                            if(NewSessionDialog == null)
                            {
                                logger.LogWarning("Could not open New Session Dialog in time");
                                return;
                            }

                            // The file is handed to the dialog on the renderer's context.
                            InvokeAsync(async () => { NewSessionDialog.OpenSessionFile(filePath); });
                        });
                    }
                });
            });
        }

        private async Task OpenNewSessionDialog()
        {
            // When the connector provides its own dialog, the parent window is asked to open it,
            // and no NewSession reference is ever captured.
            if (BlazorAppContext.Context.UseNewSessionDialogFromConnector)
            {
                await BlazorAppContext.NotifyParentWindow("open-new-session-dialog");
            }
            else
            {
                await OpenDialog(DialogService.Dialog.NewSession);
            }
        }

        private LicenseResponse License => BlazorAppContext.GetLicense();

		private ILogger _testLogger;

		/// <summary>
		/// A non-empty default filter locks the filter box. An empty one, as when all changes are
		/// shown, unlocks it. The search then restarts at page 1.
		/// </summary>
		private void SetDefaultFilter(Models.Impacted.ImpactedVm impacted, string defaultFilter)
		{
			impacted.FilterString = defaultFilter;
			impacted.RefreshPendingChange();

			impacted.IsFilterDisabled = !string.IsNullOrEmpty(defaultFilter);
			impacted.PerformSearch(1);
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "nav");
			builder.AddAttribute(1, "class", "navbar navbar-expand navbar-light bg-light ps-2");
			builder.OpenElement(2, "ul");
			builder.AddAttribute(3, "class", "navbar-nav");

			// Hamburger menu
			builder.OpenElement(4, "li");
			builder.AddAttribute(5, "class", "dropdown me-3");
			builder.OpenElement(6, "div");
			builder.AddAttribute(7, "class", "dropdown");
			builder.AddMarkupContent(8, "<button class=\"btn btn-default\" type=\"button\" id=\"hamburger_menu_toggle\" data-bs-toggle=\"dropdown\"><i class=\"bi bi-list\"></i></button>\n");
			builder.OpenElement(9, "ul");
			builder.AddAttribute(10, "class", "dropdown-menu");

			if (IsNewSessionMenuItemShown())
			{
				builder.OpenElement(11, "li");
				builder.OpenElement(12, "a");
				builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenNewSessionDialog));
				builder.AddAttribute(14, "id", "hamburger_menu_session_new");
				builder.AddAttribute(15, "class", "dropdown-item " + (IsNewSessionMenuItemDisabled() ? "disabled" : ""));
				builder.AddAttribute(16, "disabled", IsNewSessionMenuItemDisabled());
				builder.AddAttribute(17, "title", IsSessionLoading() ? "Another session is currently loading" : IsMergeInProgress ? "A merge is currently in progress" : "");
				builder.AddMarkupContent(18, "<i class=\"bi bi-plus-lg\"></i> New Session...");
				builder.CloseElement();
				builder.CloseElement();
			}

			if (IsOpenSessionMenuItemShown())
			{
				builder.OpenElement(19, "li");
				builder.OpenElement(20, "a");
				builder.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenSession));
				builder.AddAttribute(22, "id", "hamburger_menu_session_open");
				builder.AddAttribute(23, "class", "dropdown-item " + (IsOpenSessionMenuItemDisabled() ? "disabled" : ""));
				builder.AddAttribute(24, "disabled", IsOpenSessionMenuItemDisabled());
				builder.AddAttribute(25, "title", IsSessionLoading() ? "Another session is currently loading" : IsMergeInProgress ? "A merge is currently in progress" : "");
				builder.AddMarkupContent(26, "<i class=\"bi bi-folder\"></i> Open Session...");
				builder.CloseElement();
				builder.CloseElement();
			}

			if (IsSaveSessionMenuItemShown())
			{
				builder.OpenElement(27, "li");
				builder.AddAttribute(28, "class", "dropdown-submenu");
				builder.OpenElement(29, "a");
				builder.AddAttribute(30, "id", "hamburger_menu_session_save_as");
				builder.AddAttribute(31, "class", "dropdown-item " + (IsSaveSessionMenuItemDisabled() ? "disabled" : ""));
				builder.AddAttribute(32, "disabled", IsSaveSessionMenuItemDisabled());
				builder.AddAttribute(33, "title", IsSessionLoading() ? "Session is still loading" : !HasSessionLoaded() ? "No session loaded" : "");
				builder.AddMarkupContent(34, "<i class=\"bi bi-file-earmark\"></i> Save Session As");
				builder.CloseElement();
				builder.AddMarkupContent(35, "\n");
				builder.OpenElement(36, "ul");
				builder.AddAttribute(37, "class", "dropdown-menu");

				builder.OpenElement(38, "li");
				builder.OpenElement(39, "a");
				builder.AddAttribute(40, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SaveSessionFile(SessionSaveType.CompleteExport)));
				builder.AddAttribute(41, "class", "dropdown-item " + (IsSaveSessionMenuItemDisabled() ? "disabled" : ""));
				builder.AddAttribute(42, "disabled", IsSaveSessionMenuItemDisabled());
				builder.AddAttribute(43, "id", "hamburger_menu_session_save_with_models");
				builder.AddMarkupContent(44, "<i class=\"bi bi-files\"></i> Session including Models...");
				builder.CloseElement();
				builder.CloseElement();
				builder.AddMarkupContent(45, "\n");

				builder.OpenElement(46, "li");
				builder.OpenElement(47, "a");
				builder.AddAttribute(48, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SaveSessionFile(SessionSaveType.OnlySessionFile)));
				builder.AddAttribute(49, "class", "dropdown-item " + (IsSaveSessionMenuItemDisabled() ? "disabled" : ""));
				builder.AddAttribute(50, "disabled", IsSaveSessionMenuItemDisabled());
				builder.AddAttribute(51, "id", "hamburger_menu_session_save_without_models");
				builder.AddMarkupContent(52, "<i class=\"bi bi-file-earmark-text\"></i> Session without Models...");
				builder.CloseElement();
				builder.CloseElement();
				builder.AddMarkupContent(53, "\n");

				builder.OpenElement(54, "li");
				builder.OpenElement(55, "a");
				builder.AddAttribute(56, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SaveSessionFile(SessionSaveType.SingleFileSession)));
				builder.AddAttribute(57, "class", "dropdown-item " + (IsSaveSessionMenuItemDisabled() ? "disabled" : ""));
				builder.AddAttribute(58, "disabled", IsSaveSessionMenuItemDisabled());
				builder.AddAttribute(59, "id", "hamburger_menu_session_save_without_models");
				builder.AddMarkupContent(60, "<i class=\"bi bi-file-earmark-zip\"></i> Single file Session including Models...");
				builder.CloseElement();
				builder.CloseElement();

				builder.CloseElement();
				builder.CloseElement();
			}

			if (IsSessionDetailsMenuItemShown())
			{
				builder.OpenElement(61, "li");
				builder.OpenElement(62, "a");
				builder.AddAttribute(63, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenDialog(DialogService.Dialog.SessionInformation)));
				builder.AddAttribute(64, "class", "dropdown-item " + (HasSessionLoaded() ? "" : "disabled"));
				builder.AddAttribute(65, "id", "hamburger_menu_session_information");
				builder.AddMarkupContent(66, "<i class=\"bi bi-info-circle\"></i> Session Details");
				builder.CloseElement();
				builder.CloseElement();
				builder.AddMarkupContent(67, "<li class=\"divider\"></li>");
			}

			if (HasValidLicense() && AlraNexConfigurationSection.Instance.UIBehavior.EnableMenuButtonChangeReport)
			{
				builder.OpenElement(68, "li");
				builder.OpenElement(69, "a");
				builder.AddAttribute(70, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenDialog(DialogService.Dialog.ChangeReport)));
				builder.AddAttribute(71, "class", "dropdown-item " + (IsSessionLoading() ? "disabled" : ""));
				builder.AddAttribute(72, "disabled", IsSessionLoading());
				builder.AddAttribute(73, "title", IsSessionLoading() ? "A session is currently loading" : "");
				builder.AddAttribute(74, "id", "hamburger_menu_generate_report");
				builder.AddMarkupContent(75, "\nGenerate Report...\n");
				builder.CloseElement();
				builder.CloseElement();
			}

			if (HasValidLicense() && BlazorAppContext.Context.WindowProvider != null)
			{
				builder.OpenElement(76, "li");
				builder.OpenElement(77, "a");
				builder.AddAttribute(78, "id", "hamburger_menu_export_logs");
				builder.AddAttribute(79, "class", "dropdown-item");
				builder.AddAttribute(80, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExportLogs));
				builder.AddMarkupContent(81, "<i class=\"bi bi-upload\"></i> Export Logs...");
				builder.CloseElement();
				builder.CloseElement();
				builder.AddMarkupContent(82, "<li class=\"divider\"></li>");
			}

			if (IsSwitchModeMenuItemShown())
			{
				builder.OpenElement(83, "li");
				if (IsSwitchDiffMenuItemShown())
				{
					builder.OpenElement(84, "a");
					builder.AddAttribute(85, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, TogglePerspective));
					builder.AddAttribute(86, "title", "Switch to Compare Perspective");
					builder.AddAttribute(87, "class", "dropdown-item");
					builder.AddAttribute(88, "id", "hamburger_menu_switch_to_diff");
					builder.AddMarkupContent(89, "<i class=\"bi\"></i> Switch to Compare Mode");
					builder.CloseElement();
				}
				else
				{
					builder.OpenElement(90, "a");
					builder.AddAttribute(91, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, TogglePerspective));
					builder.AddAttribute(92, "title", "Switch to Merge Mode");
					builder.AddAttribute(93, "class", "dropdown-item");
					builder.AddAttribute(94, "id", "hamburger_menu_switch_to_merge");
					builder.AddMarkupContent(95, "<i class=\"bi\"></i> Switch to Merge Mode");
					builder.CloseElement();
				}
				builder.CloseElement();
				builder.AddMarkupContent(96, "<li class=\"divider\"></li>");
			}

			// Help submenu
			builder.OpenElement(97, "li");
			builder.AddAttribute(98, "class", "dropdown-submenu");
			builder.AddMarkupContent(99, "<a id=\"hamburger_menu_help\" class=\"dropdown-item\"><i class=\"bi bi-question-circle\"></i> Help\n</a>\n");
			builder.OpenElement(100, "ul");
			builder.AddAttribute(101, "class", "dropdown-menu");

			builder.OpenElement(102, "li");
			builder.OpenElement(103, "a");
			builder.AddAttribute(104, "class", "dropdown-item");
			builder.AddAttribute(105, "id", "hamburger_menu_help_licence");
			builder.AddAttribute(106, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenDialog(DialogService.Dialog.License)));
			builder.AddMarkupContent(107, "<i class=\"bi bi-credit-card-2-front\"></i> License");
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(108, "\n");

			builder.OpenElement(109, "li");
			builder.OpenElement(110, "a");
			builder.AddAttribute(111, "href", "https://www.vendor.example/kontakt/");
			builder.AddAttribute(112, "class", "dropdown-item");
			builder.AddAttribute(113, "target", "_blank");
			builder.AddMarkupContent(114, "<i class=\"bi bi-chat\"></i> Contact");
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(115, "\n");

			builder.OpenElement(116, "li");
			builder.OpenElement(117, "a");
			builder.AddAttribute(118, "href", "https://help.vendor.example/AlraNex/index.html");
			builder.AddAttribute(119, "class", "dropdown-item");
			builder.AddAttribute(120, "target", "_blank");
			builder.AddAttribute(121, "id", "hamburger_menu_help_page");
			builder.AddMarkupContent(122, "<i class=\"bi bi-question-circle\"></i> Online Help");
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(123, "\n");

			builder.OpenElement(124, "li");
			builder.OpenElement(125, "a");
			builder.AddAttribute(126, "class", "dropdown-item");
			builder.AddAttribute(127, "id", "hamburger_menu_help_about");
			builder.AddAttribute(128, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenDialog(DialogService.Dialog.About)));
			builder.AddMarkupContent(129, "<i class=\"bi\"></i> About");
			builder.CloseElement();
			builder.CloseElement();

			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(130, "\n");

			// Theme submenu
			builder.OpenElement(131, "li");
			builder.AddAttribute(132, "class", "dropdown-submenu");
			builder.AddAttribute(133, "id", "change_theme_dropdown");
			builder.OpenElement(134, "a");
			builder.AddAttribute(135, "class", "dropdown-item");
			builder.AddAttribute(136, "title", "Click to change the current Theme");
			builder.OpenElement(137, "i");
			builder.AddAttribute(138, "class", "bi " + (mainLayout.IsDarkMode ? "bi-moon-stars" : "bi-brightness-high"));
			builder.CloseElement();
			builder.AddMarkupContent(139, " Change Theme");
			builder.CloseElement();
			builder.AddMarkupContent(140, "\n");
			builder.OpenElement(141, "ul");
			builder.AddAttribute(142, "class", "dropdown-menu");

			// The themes are listed in this fixed order. The active one is marked and given a
			// check icon.
			var themes = new[] { AlraNexConstants.Theme.Light, AlraNexConstants.Theme.Dark, AlraNexConstants.Theme.System };
			foreach (var theme in themes)
			{
				builder.OpenElement(143, "li");
				builder.OpenElement(144, "a");
				builder.AddAttribute(145, "class", "dropdown-item " + (CurrentTheme == theme ? "active" : ""));
				builder.AddAttribute(146, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SetTheme(theme)));
				builder.OpenElement(147, "i");
				builder.AddAttribute(148, "class", "bi " + GetDropDownIcon(theme));
				builder.CloseElement();
				builder.AddContent(149, " ");
				builder.AddContent(150, theme);
				if (CurrentTheme == theme)
				{
					builder.AddMarkupContent(151, "<i class=\"bi bi-check2\"></i>");
				}
				builder.CloseElement();
				builder.CloseElement();
			}

			builder.CloseElement();
			builder.CloseElement();

			if (BlazorAppContext.Context.WindowProvider != null)
			{
				builder.OpenElement(152, "li");
				builder.OpenElement(153, "a");
				builder.AddAttribute(154, "id", "hamburger_menu_exit");
				builder.AddAttribute(155, "class", "dropdown-item");
				builder.AddAttribute(156, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Exit));
				builder.AddMarkupContent(157, "<i class=\"bi bi-x-lg\"></i> ");
				builder.AddContent(158, Context != null && Context.CloseAfterMerge ? "Abort Merge and Exit" : "Exit");
				builder.CloseElement();
				builder.CloseElement();
			}

			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(159, "\n");

			// Session indicator
			builder.OpenElement(160, "li");
			builder.AddAttribute(161, "class", "nav-item session-information");
			builder.AddAttribute(162, "title", Session == null ? "" : (Session.IsThreeWaySession ? "Three-Way-" : "Two-Way-") + (Perspective == PerspectiveEnum.Diff ? "Comparison" : "Merge"));
			if (BlazorAppContext.Context.ShowOnlyBranchA)
			{
				builder.AddMarkupContent(163, "<span class=\"navbar-brand align-text-top\">Inspect <small class=\"text-muted\">Component</small></span>");
			}
			else
			{
				builder.OpenElement(164, "img");
				builder.AddAttribute(165, "src", "_content/AlraNex.Blazor/images/session-indicator/" + (Session == null ? "" : Session.IsThreeWaySession ? "three" : "two") + "-way-icon_" + (mainLayout.IsDarkMode ? "dark" : "light") + ".png");
				builder.AddAttribute(166, "class", "me-2");
				builder.AddAttribute(167, "width", "25px");
				builder.CloseElement();
				builder.AddMarkupContent(168, "\n");
				builder.OpenElement(169, "span");
				builder.AddAttribute(170, "class", "navbar-brand align-text-top p-0");
				builder.AddContent(171, Perspective == PerspectiveEnum.Diff ? "Compare" : "Merge");
				builder.CloseElement();
			}
			builder.CloseElement();
			builder.AddMarkupContent(172, "\n");

			// Scrollable navbar
			builder.OpenElement(173, "div");
			builder.AddAttribute(174, "id", "navbar-scrollable-parent");
			builder.AddAttribute(175, "class", "ms-2 ps-1");
			builder.OpenElement(176, "div");
			builder.AddAttribute(177, "id", "navbar-scrollable");

			builder.OpenElement(178, "li");
			builder.AddAttribute(179, "class", "nav-item me-3");
			builder.OpenElement(180, "div");
			builder.AddAttribute(181, "class", "btn-group");
			builder.AddAttribute(182, "role", "group");

			if (IsNewSessionMenuItemShown())
			{
				builder.OpenElement(183, "button");
				builder.AddAttribute(184, "id", "menubar_new_session");
				builder.AddAttribute(185, "class", "btn btn-default " + (IsNewSessionMenuItemDisabled() ? "disabled" : ""));
				builder.AddAttribute(186, "disabled", IsNewSessionMenuItemDisabled());
				builder.AddAttribute(187, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenNewSessionDialog));
				builder.AddMarkupContent(188, "<i class=\"bi bi-plus-lg\"></i>&nbsp;&nbsp;New Session");
				builder.CloseElement();
			}

			if (IsSessionDetailsMenuItemShown())
			{
				builder.OpenElement(189, "button");
				builder.AddAttribute(190, "id", "menubar_session_details");
				builder.AddAttribute(191, "class", "btn btn-default " + (HasSessionLoaded() ? "" : "disabled"));
				builder.AddAttribute(192, "disabled", !HasSessionLoaded());
				builder.AddAttribute(193, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenDialog(DialogService.Dialog.SessionInformation)));
				builder.AddMarkupContent(194, "<i class=\"bi bi-info-circle\"></i>&nbsp;&nbsp;Session Details");
				builder.CloseElement();
			}

			if (HasViolations)
			{
				builder.OpenElement(195, "button");
				builder.AddAttribute(196, "id", "menubar_show_violations");
				builder.AddAttribute(197, "class", "btn btn-default");
				builder.AddAttribute(198, "type", "button");
				builder.AddAttribute(199, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenDialog(DialogService.Dialog.ViolationsDetails)));
				builder.AddMarkupContent(200, "<i class=\"bi bi-exclamation-circle\"></i>&nbsp;&nbsp;Show Inconsistencies");
				builder.CloseElement();
			}

			builder.CloseElement();
			builder.CloseElement();

			if (IsMergeMode())
			{
				builder.OpenElement(201, "li");
				builder.AddAttribute(202, "class", "nav-item me-3 " + (IsStartMergeMenuItemDisabled() ? "disable" : ""));
				builder.AddAttribute(203, "title", GetMergeButtonTooltip());
				builder.OpenElement(204, "button");
				builder.AddAttribute(205, "id", "menubar_start_merge");
				builder.AddAttribute(206, "class", "btn btn-default " + (IsStartMergeMenuItemDisabled() ? "disabled" : ""));
				builder.AddAttribute(207, "disabled", IsStartMergeMenuItemDisabled());
				builder.AddAttribute(208, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, StartMerge));
				if (IsMergeInProgress)
				{
					builder.AddMarkupContent(209, "<img class=\"loading-spinner ajax-loader\" src=\"_content/AlraNex.Blazor/images/ajax-loader.gif\" alt>");
				}
				else
				{
					builder.AddMarkupContent(210, "<i class=\"bi bi-lightning-charge-fill\"></i>");
				}
				builder.AddMarkupContent(211, "&nbsp;");
				builder.AddContent(212, BlazorAppContext.Context.CloseAfterMerge ? "Merge and Exit AlraNex" : "Merge");
				builder.CloseElement();
				builder.CloseElement();
			}

			// Custom root dropdown
			builder.OpenElement(213, "li");
			builder.AddAttribute(214, "class", "nav-item me-3");
			builder.OpenElement(215, "div");
			builder.AddAttribute(216, "class", "dropdown");
			builder.AddAttribute(217, "id", "custom-root-dropdown");
			builder.OpenElement(218, "button");
			builder.AddAttribute(219, "class", "btn btn-default " + (HasSessionLoaded() ? "" : "disabled"));
			builder.AddAttribute(220, "type", "button");
			builder.AddAttribute(221, "data-bs-toggle", "dropdown");
			builder.AddAttribute(222, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AlignDropdownInNavbar("custom-root-dropdown")));
			builder.OpenElement(223, "i");
			builder.AddAttribute(224, "class", "bi " + (HasCustomRoot() ? "bi-pin-angle-fill" : "bi-pin"));
			builder.CloseElement();
			builder.AddMarkupContent(225, "&nbsp;\n");

			var currentRootItem = BlazorAppContext.CurrentCustomRoot?.Item[Branch.A];
			if (currentRootItem != null)
			{
				builder.AddMarkupContent(226, "<span>Current Root:&nbsp;</span>\n");
				builder.OpenElement(227, "img");
				builder.AddAttribute(228, "width", "16");
				builder.AddAttribute(229, "src", "_content/AlraNex.Blazor/images/" + currentRootItem.Icon);
				builder.AddAttribute(230, "class", currentRootItem.IsIconHorizontallyFlipped ? "flipped-horizontally" : "");
				builder.AddAttribute(231, "style", "vertical-align: sub;");
				builder.CloseElement();
				builder.AddMarkupContent(232, "\n");
				builder.OpenElement(233, "span");
				builder.AddContent(234, currentRootItem.Title);
				builder.CloseElement();
			}
			else
			{
				builder.AddMarkupContent(235, "<span>No Custom Root</span>");
			}
			builder.CloseElement();
			builder.AddMarkupContent(236, "\n");

			builder.OpenElement(237, "ul");
			builder.AddAttribute(238, "class", "dropdown-menu");
			builder.AddAttribute(239, "style", "min-width: 100%;");

			var selectedItem = BlazorAppContext.Selected.TreeNode?.Item[Branch.A];
			if (selectedItem != null && CanSetAsRoot())
			{
				builder.OpenElement(240, "li");
				builder.OpenElement(241, "a");
				builder.AddAttribute(242, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SetRoot));
				builder.AddAttribute(243, "class", "dropdown-item " + (IsSetAsRootMenuItemDisabled() ? "disabled" : ""));
				builder.AddAttribute(244, "disabled", IsSetAsRootMenuItemDisabled());
				builder.AddAttribute(245, "title", "Set the element currently selected in the Tree Viewer as root to show only itself and its sub-elements");
				builder.AddMarkupContent(246, "<i class=\"bi bi-pin\"></i>\n");
				builder.AddMarkupContent(247, "<span>Set As Root:&nbsp;</span>\n");
				builder.OpenElement(248, "img");
				builder.AddAttribute(249, "width", "16");
				builder.AddAttribute(250, "src", "_content/AlraNex.Blazor/images/" + selectedItem.Icon);
				builder.AddAttribute(251, "class", selectedItem.IsIconHorizontallyFlipped ? "flipped-horizontally" : "");
				builder.AddAttribute(252, "style", "vertical-align: sub;");
				builder.CloseElement();
				builder.AddMarkupContent(253, "\n");
				builder.OpenElement(254, "span");
				builder.AddContent(255, selectedItem.Title);
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
			}

			builder.OpenElement(256, "li");
			builder.OpenElement(257, "a");
			builder.AddAttribute(258, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, UndoRoot));
			builder.AddAttribute(259, "class", "dropdown-item " + (IsUndoRootMenuItemDisabled() ? "disabled" : ""));
			builder.AddAttribute(260, "disabled", IsUndoRootMenuItemDisabled());
			builder.AddAttribute(261, "title", "Go back to the previously selected root");
			builder.AddMarkupContent(262, "<i class=\"bi bi-arrow-left\"></i> Undo Root");
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(263, "\n");

			builder.OpenElement(264, "li");
			builder.OpenElement(265, "a");
			builder.AddAttribute(266, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ClearRoot));
			builder.AddAttribute(267, "class", "dropdown-item " + (!HasCustomRoot() ? "disabled" : ""));
			builder.AddAttribute(268, "disabled", !HasCustomRoot());
			builder.AddAttribute(269, "title", "Clear the custom root to show all elements again");
			builder.AddMarkupContent(270, "<i class=\"bi bi-x-lg\"></i> Clear Root");
			builder.CloseElement();
			builder.CloseElement();

			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();

			// Noise reduction toggle
			if (!BlazorAppContext.Context.ShowOnlyBranchA)
			{
				// The toggle is only offered when at least one default filter exists for it to
				// switch.
				if (!string.IsNullOrWhiteSpace(BlazorAppContext.Context.DefaultFilterElements) || !string.IsNullOrWhiteSpace(BlazorAppContext.Context.DefaultFilterDiagrams))
				{
					builder.OpenElement(271, "li");
					builder.AddAttribute(272, "class", "nav-item me-3");
					builder.OpenElement(273, "button");
					builder.AddAttribute(274, "id", "menubar_show_all_changes");
					builder.AddAttribute(275, "class", "btn btn-default " + (HasSessionLoaded() ? "" : "disabled"));
					builder.AddAttribute(276, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleShowChanges));
					builder.AddAttribute(277, "title", "Click to turn Noise Reduction " + (ShowAllChanges ? "on" : "off") + " to show " + (ShowAllChanges ? "fewer" : "all") + " changes");
					builder.OpenElement(278, "div");
					builder.AddAttribute(279, "class", "form-check py-0 my-0");
					builder.AddAttribute(280, "style", "display: inline-flex;");
					builder.OpenElement(281, "input");
					builder.AddAttribute(282, "class", "form-check-input");
					builder.AddAttribute(283, "type", "checkbox");
					builder.AddAttribute(284, "id", "flexSwitchCheckDefault");
					builder.AddAttribute(285, "checked", ShowAllChanges);
					builder.AddAttribute(286, "disabled", !HasSessionLoaded());
					builder.AddAttribute(287, "value", BindConverter.FormatValue(ShowAllChanges));
					builder.AddAttribute(288, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => { ShowAllChanges = value; }, ShowAllChanges));
					builder.SetUpdatesAttributeName("value");
					builder.CloseElement();
					builder.CloseElement();
					builder.AddMarkupContent(289, "\n");
					builder.AddMarkupContent(290, "<span style=\"vertical-align: text-bottom;\">Show All Changes</span>");
					builder.CloseElement();
					builder.CloseElement();
				}
			}

			// Update notice
			if (!BlazorAppContext.Context.HideNewVersionAvailableButton && UpdateInfo.UpdateAvailable)
			{
				builder.OpenElement(291, "li");
				builder.AddAttribute(292, "class", "nav-item new-version-available me-3");
				builder.OpenElement(293, "div");
				builder.AddAttribute(294, "class", "dropdown");
				builder.AddAttribute(295, "id", "new-version-available-dropdown");
				builder.OpenElement(296, "button");
				builder.AddAttribute(297, "id", "menubar_update");
				builder.AddAttribute(298, "class", "btn btn-default");
				builder.AddAttribute(299, "type", "button");
				builder.AddAttribute(300, "data-bs-toggle", "dropdown");
				builder.AddAttribute(301, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AlignDropdownInNavbar("new-version-available-dropdown")));
				builder.AddMarkupContent(302, "<i class=\"bi bi-arrow-clockwise\"></i>&nbsp;&nbsp;New Version Available");
				builder.CloseElement();
				builder.AddMarkupContent(303, "\n");
				builder.OpenElement(304, "div");
				builder.AddAttribute(305, "class", "dropdown-menu p-3");
				builder.AddAttribute(306, "style", "width: 100%;");
				builder.OpenElement(307, "a");
				builder.AddAttribute(308, "href", UpdateInfo.DownloadUrl);
				builder.AddAttribute(309, "title", "Download the latest version of AlraNex");
				builder.AddAttribute(310, "target", "_blank");
				builder.AddAttribute(311, "id", "update_popover_download");
				builder.AddMarkupContent(312, "<button type=\"button\" class=\"btn btn-primary mb-2\" style=\"width: 100%;padding: 10px;\"><i class=\"bi bi-download\"></i>\n<span>&nbsp;Download\n</span></button>");
				builder.CloseElement();
				builder.AddMarkupContent(313, "\n");
				builder.OpenElement(314, "a");
				builder.AddAttribute(315, "href", UpdateInfo.ReleaseNotesUrl);
				builder.AddAttribute(316, "target", "_blank");
				builder.AddAttribute(317, "title", "See what's new");
				builder.AddAttribute(318, "id", "update_popover_release_notes");
				builder.AddContent(319, "Release Notes");
				builder.CloseElement();
				builder.AddMarkupContent(320, "\n<div class=\"m-2\"></div>\n");
				builder.OpenElement(321, "span");
				builder.AddAttribute(322, "class", "text-muted");
				builder.AddMarkupContent(323, "\nInstalled: ");
				builder.AddContent(324, UpdateInfo.InstalledVersion ?? "?");
				builder.AddMarkupContent(325, "<br>\nAvailable: ");
				builder.AddContent(326, UpdateInfo.AvailableVersion ?? "?");
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
			}

			// License expiration notice
			if (HasValidLicense() && License.ShowExpireMessage)
			{
				builder.OpenElement(327, "li");
				builder.AddAttribute(328, "class", "nav-item me-3");
				builder.OpenElement(329, "a");
				builder.AddAttribute(330, "href", "mailto:sales@vendor.example");
				builder.AddAttribute(331, "class", "btn btn-default");
				builder.AddAttribute(332, "title", "Click to contact sales@vendor.example");
				builder.AddAttribute(333, "style", "z-index: 1;");
				builder.OpenElement(334, "span");
				builder.AddMarkupContent(335, "<i class=\"bi bi-bell\"></i> ");
				builder.AddContent(336, (MarkupString)ExpirationMessage);
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
			}

			// Scroll buttons
			builder.OpenElement(337, "li");
			builder.AddAttribute(338, "class", "nav-item scroll-button");
			builder.OpenElement(339, "i");
			builder.AddAttribute(340, "class", "bi bi-chevron-double-left " + (Perspective == PerspectiveEnum.Diff ? "compare-mode" : "merge-mode"));
			builder.AddAttribute(341, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ScrollNavbar(false)));
			builder.CloseElement();
			builder.AddMarkupContent(342, "\n");
			builder.OpenElement(343, "i");
			builder.AddAttribute(344, "class", "bi bi-chevron-double-right");
			builder.AddAttribute(345, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ScrollNavbar(true)));
			builder.CloseElement();
			builder.CloseElement();

			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(346, "\n");

			// Logo
			builder.OpenElement(347, "img");
			builder.AddAttribute(348, "id", "menubar_alranex_logo");
			builder.AddAttribute(349, "src", "_content/AlraNex.Blazor/images/logos/lemon.png");
			builder.AddAttribute(350, "alt", "AlraNex");
			builder.AddAttribute(351, "class", HasValidLicense() && License.ShowExpireMessage ? "faded" : "");
			builder.AddAttribute(352, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnLogoClicked));
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(353, "\n");

			// Dialog host
			builder.OpenComponent<TelerikDialog>(354);
			builder.AddComponentParameter(355, "CloseOnOverlayClick", CloseDialogOnOverlayClick);
			builder.AddComponentParameter(356, "ShowCloseButton", false);
			builder.AddComponentParameter(357, "Visible", IsDialogVisible);
			// Closing the dialog through Telerik goes through the logging setter but leaves
			// OpenedDialog as it was.
			builder.AddComponentParameter(358, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => { IsDialogVisible = value; }));
			builder.AddAttribute(359, "DialogContent", (RenderFragment)(content =>
			{
				content.OpenElement(360, "div");
				content.AddAttribute(361, "class", "modal-content");

				if (OpenedDialog == DialogService.Dialog.License)
				{
					content.OpenComponent<Dialogs.License>(362);
					content.AddComponentParameter(363, "BlazorAppContext", BlazorAppContext);
					content.CloseComponent();
				}
				else if (OpenedDialog == DialogService.Dialog.NewSession)
				{
					content.OpenComponent<Dialogs.NewSession>(364);
					content.AddComponentParameter(365, "BlazorAppContext", BlazorAppContext);
					content.AddComponentParameter(366, "Progress", Progress);
					content.AddComponentParameter(367, "OnSessionStart", (Action)(async () => await OnSessionStart()));
					// This capture is what OpenSession polls for.
					content.AddComponentReferenceCapture(368, value => NewSessionDialog = (Dialogs.NewSession)value);
					content.CloseComponent();
				}
				else if (OpenedDialog == DialogService.Dialog.SessionStartProgress || OpenedDialog == DialogService.Dialog.GenericProgress || OpenedDialog == DialogService.Dialog.SessionMergeProgress)
				{
					content.OpenComponent<Dialogs.Progress>(369);
					content.AddComponentParameter(370, "MergeTarget", MergeTarget);
					content.AddComponentParameter(371, "ProgressInfo", Progress);
					content.AddComponentParameter(372, "Type", OpenedDialog);
					content.AddComponentParameter(373, "BlazorAppContext", BlazorAppContext);
					content.AddComponentParameter(374, "Context", DialogContext);
					content.CloseComponent();
				}
				else if (OpenedDialog == DialogService.Dialog.SessionInformation)
				{
					content.OpenComponent<Dialogs.SessionInformation>(375);
					content.AddComponentParameter(376, "BlazorAppContext", BlazorAppContext);
					content.CloseComponent();
				}
				else if (OpenedDialog == DialogService.Dialog.About)
				{
					content.OpenComponent<Dialogs.AboutBox>(377);
					content.AddComponentParameter(378, "BlazorAppContext", BlazorAppContext);
					content.CloseComponent();
				}
				else if (OpenedDialog == DialogService.Dialog.ViolationsDetails)
				{
					content.OpenComponent<Dialogs.ViolationsDetails>(379);
					content.AddComponentParameter(380, "BlazorAppContext", BlazorAppContext);
					content.CloseComponent();
				}
				else if (OpenedDialog == DialogService.Dialog.Information)
				{
					content.OpenComponent<Dialogs.Information>(381);
					content.AddComponentParameter(382, "Context", (InformationDialogContext)DialogContext);
					content.AddComponentParameter(383, "BlazorAppContext", BlazorAppContext);
					content.CloseComponent();
				}
				else if (OpenedDialog == DialogService.Dialog.MergeTarget)
				{
					content.OpenComponent<Dialogs.MergeTargetSelection>(384);
					content.AddComponentParameter(385, "MergeTarget", MergeTarget);
					content.AddComponentParameter(386, "OnStartMerge", (Action<MergeTarget>)(async mergeTarget => await PerformMerge(mergeTarget)));
					content.AddComponentParameter(387, "BlazorAppContext", BlazorAppContext);
					content.CloseComponent();
				}
				else if (OpenedDialog == DialogService.Dialog.InspectFilter)
				{
					content.OpenComponent<Dialogs.InspectFilter>(388);
					content.AddComponentParameter(389, "BlazorAppContext", BlazorAppContext);
					content.AddComponentParameter(390, "Context", (FilterDialogContext)DialogContext);
					content.CloseComponent();
				}
				else if (OpenedDialog == DialogService.Dialog.NoDifferencesFound)
				{
					content.OpenComponent<Dialogs.NoDifferencesFound>(391);
					content.AddComponentParameter(392, "BlazorAppContext", BlazorAppContext);
					content.CloseComponent();
				}
				else if (OpenedDialog == DialogService.Dialog.ReviewComment)
				{
					content.OpenComponent<Dialogs.EditReviewComment>(393);
					content.AddComponentParameter(394, "BlazorAppContext", BlazorAppContext);
					content.AddComponentParameter(395, "Context", (ReviewCommentDialogContext)DialogContext);
					content.CloseComponent();
				}
				else if (OpenedDialog == DialogService.Dialog.ReviewCommentsSummary)
				{
					content.OpenComponent<Dialogs.ReviewCommentsSummary>(396);
					content.AddComponentParameter(397, "BlazorAppContext", BlazorAppContext);
					content.CloseComponent();
				}
				else if (OpenedDialog == DialogService.Dialog.SaveFilter)
				{
					content.OpenComponent<Dialogs.SaveFilter>(398);
					content.AddComponentParameter(399, "BlazorAppContext", BlazorAppContext);
					content.AddComponentParameter(400, "Context", (SaveFilterDialogContext)DialogContext);
					content.AddComponentParameter(401, "FilterQuery", "");
					content.CloseComponent();
				}
				else if (OpenedDialog == DialogService.Dialog.ChangeReport)
				{
					content.OpenComponent<Dialogs.ChangeReport>(403);
					content.AddComponentParameter(404, "BlazorAppContext", BlazorAppContext);
					content.CloseComponent();
				}

				content.CloseElement();
			}));
			builder.AddComponentReferenceCapture(402, value => DialogRef = (TelerikDialog)value);
			builder.CloseComponent();
		}
	}
}
