/*
 * Backs a dialog with two choices: Continue opens the new-session dialog through the shared dialog
 * service, and Exit ends the app, through the window provider when one exists or else through a
 * browser-side script call.
 */
using System;
using System.Threading.Tasks;
using AlraNex.Backend.Implementation.Utils;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;

namespace AlraNex.Blazor.Dialogs;

public partial class NoDifferencesFound : ComponentBase, IDisposable
{
	[Parameter]
	public BlazorAppContext BlazorAppContext { get; set; }

	void IDisposable.Dispose()
	{
		BlazorAppContext = null;
	}

	private void Continue()
	{
		BlazorAppContext.DialogService.OpenDialog(Services.DialogService.Dialog.NewSession);
	}

	private async Task Exit()
	{
		try
		{
			var backend = BlazorAppContext.Context.WindowProvider;
			if (backend != null)
			{
				backend.ExitNow(Configuration.AlraNexConstants.ExitCode.Desktop.Cancelled);
			}
			else
			{
				await JS.InvokeVoidAsync("AlraNex.Helper.exit");
			}
		}
		catch (Exception e)
		{
			// Failures from either exit path are logged as warnings and not rethrown.
			logger.LogWarning(e, e.Message);
		}
	}

	[Inject]
	private ILogger<NoDifferencesFound> logger { get; set; }
	[Inject]
	private IJSRuntime JS { get; set; }
}
