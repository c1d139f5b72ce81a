/*
 * Drives a progress dialog whose display follows a shared ProgressInfo. After the first render it
 * subscribes to its change event and re-renders on each change. It closes itself once
 * session-start progress reaches 100 with no error while no session is still starting. It also
 * offers abort, exit and opening the merged result, plus checks for model violations, fixed output
 * and a resolve hint. Dispose unsubscribes, then drops its references.
 */
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.Implementation;
using AlraNex.Backend.Implementation.Configuration;
using AlraNex.Backend.Implementation.UserSessions;
using AlraNex.Backend.Implementation.Utils;
using AlraNex.Blazor.Services;
using AlraNex.Configuration;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace AlraNex.Blazor.Dialogs;

public partial class Progress : ComponentBase, IDisposable
{
	[Parameter]
	public BlazorAppContext BlazorAppContext { get; set; }
	[Parameter]
	public Models.ProgressInfo ProgressInfo { get; set; }
	[Parameter]
	public DialogService.Dialog Type { get; set; }
	[Parameter]
	public Models.Dialogs.DialogContext Context { get; set; }
	[Parameter]
	public MergeTarget MergeTarget { get; set; }
	
	private bool isAborting;
	private bool isAutoClosing;
	private bool areFatals;

	public void Dispose()
	{
		ProgressInfo.OnValueChanged -= OnValueChanged;
		BlazorAppContext = null;
		ProgressInfo = null;
		Context = null;
		MergeTarget = null;
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		if (firstRender)
		{
			// Removing before adding keeps a single handler attached even if this runs again.
			ProgressInfo.OnValueChanged -= OnValueChanged;
			ProgressInfo.OnValueChanged += OnValueChanged;
			isAutoClosing = false;
		}
		await base.OnAfterRenderAsync(firstRender);
	}

	private void OnValueChanged(object sender, EventArgs args)
	{
		InvokeAsync(StateHasChanged);

		// isAutoClosing stops Close from running twice when more change events arrive after
		// completion.
		if (ShouldAutoClose() && !isAutoClosing)
		{
			isAutoClosing = true;
			Close();
		}
	}

	private bool ShouldAutoClose()
	{
		return Type == DialogService.Dialog.SessionStartProgress
			&& ProgressInfo.Value >= 100.0f
			&& !ProgressInfo.HasError
			&& !BlazorAppContext.IsStartingSession;
	}

	private void OpenMergedFile()
	{
		BlazorAppContext.MergeController.OpenEap();
	}

	private void Close()
	{
		// Null-conditional access lets Close run after the references have been cleared.
		ProgressInfo?.Reset();
		BlazorAppContext?.DialogService.CloseDialog();
	}

	private async Task Exit()
	{
		var backend = BlazorAppContext.Context.WindowProvider;
		if (backend != null)
		{
			backend.ExitNow();
		}
		else
		{
			await BlazorAppContext.ToastService.ShowError("Could not exit AlraNex.", "Error", true);
		}
	}

	private void Abort()
	{
		if (Type == DialogService.Dialog.SessionStartProgress)
		{
			if (ProgressInfo.IsAbortAllowed)
			{
				isAborting = true;
				ProgressInfo.Text = "Aborting...";
				BlazorAppContext.SessionService.Abort();
			}
			else
			{
				logger.LogInformation("Can't abort session since it is not allowed to abort anymore.");
			}
		}
	}

	public bool HasViolations()
	{
		var violations = BlazorAppContext.Context.GetModelViolations();
		// areFatals is set here as a side effect, so it is current only after HasViolations has
		// run.
		areFatals = ViolationsUtils.ContainsFatals(violations);
		return violations != null && violations.Any();
	}

	private bool IsOutputFixed()
	{
		var session = BlazorAppContext.Context.GetActiveSessionContext();
		return session is { OutputFixed: true };
	}

	private bool ShowResolveHint()
	{
		if (StartupConfiguration.Instance.Edition == Edition.Enterprise)
		{
			var session = BlazorAppContext.Context.GetActiveSessionContext();
			// In Enterprise this is true unless neither base nor theirs opens with EA, and then
			// mine decides. For example, base and theirs not openable with mine openable gives
			// true.
			if (!ModelSourceConfig.IsOpenableWithEA(session?.Base)
			    && !ModelSourceConfig.IsOpenableWithEA(session?.Theirs))
				return ModelSourceConfig.IsOpenableWithEA(session?.Mine);
			return true;
		}
		return false;
	}

	[Inject]
	private ILogger<Progress> logger { get; set; }
}
