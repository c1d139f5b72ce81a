using AlraNex.Backend.Implementation.Models;
using AlraNex.Backend.Implementation.UserSessions;
using AlraNex.Blazor.Models.License;
#if OTHER_VERSION // namespaces exist nowhere; the services are in AlraNex.Blazor.Services
using AlraNex.Blazor.Services.DialogService;
using AlraNex.Blazor.Services.RefreshService;
#else
using AlraNex.Blazor.Services;
#endif
using AlraNex.Configuration;
using MelteBex.Components.Licensing.RLM;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace AlraNex.Blazor.Dialogs
{
	public partial class License : IDisposable
	{
		[Parameter]
		public BlazorAppContext BlazorAppContext { get; set; }

		/// <summary>
		/// Each entry maps one or more license error codes, matched as "(code)" in the error text,
		/// to a friendlier message. Order matters because the first match is used.
		/// </summary>
		private static readonly CustomErrorMessage[] _customErrorMessages =
		{
			new CustomErrorMessage(-2, -6) { Message = "Your license is not compatible with this AlraNex version. Please contact support@vendor.example" },
			new CustomErrorMessage(-1) { Message = "No valid license has been applied yet." },
			new CustomErrorMessage(-49) { Message = "Your trial period has expired. Please contact welcome@vendor.example" },
			new CustomErrorMessage(-17, -43) { Message = "Failed to connect to the license server. Please check your network connection and try again." },
			new CustomErrorMessage(-22) { Message = "All your licenses are currently in use. Please contact your license administrator for further information." },
		};

		private enum Tab
		{
			CurrentLicence,
			ApplyNewLicense
		}

		private Tab selectedTab;
		private bool showTrialAvailable;
		private bool isTestingConnectionString;
		private bool isTogglingOfflineFloating;
		private bool isOfflineFloatingAvailable;
		private bool isRefreshing;
		private string clientHostId;
		private bool hadValidLicenseOnDialogOpen;

		private LicenseResponse license = new LicenseResponse();
		private ApplyNewLicense newLicense = new ApplyNewLicense();

		[Inject] private ILogger<License> logger { get; set; }
		[Inject] private IJSRuntime JS { get; set; }
		[Inject] private NavigationManager NavigationManager { get; set; }
		void IDisposable.Dispose()
		{
			BlazorAppContext = null;
			newLicense = null;
			license = null;
			clientHostId = null;
		}

		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			if (firstRender)
			{
				await RefreshLicenseInfo();
				// Taken after the first refresh, so Close can tell whether this dialog turned an
				// unlicensed start into a licensed one.
				hadValidLicenseOnDialogOpen = license.IsLicenseValid;
				// Fixes the dialog height so switching tabs does not resize the modal.
				await BlazorAppContext.JS.InvokeVoidAsync("AlraNex.Dialogs.keepDialogHeight", DialogService.Dialog.License.ToString());
			}
			await base.OnAfterRenderAsync(firstRender);
		}

		private string ToAbsoluteUrl(string url)
		{
			return NavigationManager.BaseUri + url;
		}

		private void OnLicenseTypeChanged(ChangeEventArgs e)
		{
			if (Enum.TryParse(e.Value as string, out LicenseType licenseType))
			{
				newLicense.Type = licenseType;
			}
		}

		/// <summary>
		/// Runs the server probe in the background so the dialog stays responsive. A second call
		/// while a probe is running acts as Cancel and only clears the flag.
		/// </summary>
		private void StartOrAbortFloatingUrlTest(bool isUserTriggered, Action onSuccess = null)
		{
			if (isTestingConnectionString)
			{
				isTestingConnectionString = false;
				return;
			}

			// The cancel flag is read only after TestConnection returns, so Cancel clears the flag
			// and hides the spinner but does not stop the probe. A cancelled result shows no
			// toast, animation or onSuccess.
			_ = Task.Run(async () =>
			{
				isTestingConnectionString = true;
				await InvokeAsync(StateHasChanged);

				bool isReachable = BlazorAppContext.GetLicenseController().TestConnection(newLicense.ServerAddress);
				if (isTestingConnectionString)
				{
					// don't show toasts when cancelled

					if (isReachable)
					{
						if (isUserTriggered)
						{
							await BlazorAppContext.ToastService.ShowSuccess($"Connection to <b>{newLicense.ServerAddress}</b> is establishable.", "Connection Test");
						}
					}
					else
					{
						await BlazorAppContext.ToastService.ShowError("Failed to connect to the License Server. Please check your network connection and try again.", "Connection Test");
					}

					try
					{	
						await JS.InvokeVoidAsync("AlraNex.Helper.animateControl", "#input_floating", isReachable ? "success" : "error");
					}
					catch (Exception ex)
					{
						logger.LogWarning(ex, ex.Message);
					}

					if (isReachable)
					{
						onSuccess?.Invoke();
					}
					else
					{
						try
						{
							await JS.InvokeVoidAsync("AlraNex.Helper.shakeControl", ".modal");
						}
						catch (Exception ex)
						{
							logger.LogWarning(ex, ex.Message);
						}
					}
				}

				isTestingConnectionString = false;
				await InvokeAsync(StateHasChanged);
			});
		}

		private void ToggleOfflineFloating(MouseEventArgs e)
		{
			// The guard blocks a second request or return while one is in flight. The button is
			// also disabled, but events can race.
			if (!isTogglingOfflineFloating && isOfflineFloatingAvailable)
			{
				isTogglingOfflineFloating = true;

				_ = Task.Run(async () =>
				{
					try
					{
						// The response is not used. The dialog state comes from the refresh that
						// follows.
						LicenseResponse response = license.IsRequestOfflineAvailable
							? BlazorAppContext.GetLicenseController().RequestOfflineFloating()
							: BlazorAppContext.GetLicenseController().ReturnOfflineFloating();
						await RefreshLicenseInfo();
					}
					catch (Exception ex)
					{
						logger.LogWarning(ex, ex.Message);
					}
					finally
					{
						isTogglingOfflineFloating = false;
						// Reset again here because an exception thrown before RefreshLicenseInfo
						// runs would leave no finally of its own to clear the spinner.
						isRefreshing = false;
						await InvokeAsync(StateHasChanged);
					}
				});
			}
		}

		private async void CopyHostId()
		{
			try
			{
				await JS.InvokeVoidAsync("AlraNex.Helper.copyTextToClipboard", clientHostId);
				await JS.InvokeVoidAsync("AlraNex.Helper.animateControl", "#inputMachineHostId", "success");
			}
			catch (Exception ex)
			{
				logger.LogWarning(ex, ex.Message);
			}
			// The success toast is shown even when the clipboard call failed, because it sits
			// outside the try.
			await BlazorAppContext.ToastService.ShowSuccess($"Successfully copied <b>Client Host Id</b> to clipboard.", "Copy Success");
		}

		private async Task OnStartTrial(object e)
		{
			// CheckLicense runs after StartDemo so the refresh reads the status of the new trial.
			BlazorAppContext.GetLicenseController().StartDemo();
			BlazorAppContext.GetLicenseController().CheckLicense(null);
			await RefreshLicenseInfo();
		}

		/// <summary>
		/// Shows the refreshing panel, reloads the license and derives the trial and offline-borrow
		/// flags. A failure is logged, the previous values stay, and the spinner is always cleared.
		/// </summary>
		private async Task RefreshLicenseInfo()
		{
			isRefreshing = true;
			await InvokeAsync(StateHasChanged);

			try
			{
				license = BlazorAppContext.GetLicense();
				clientHostId = license.HostId;

				bool isUserEdition = UserSessionManager.CurrentEdition == Backend.DataContracts.Models.Edition.DesktopFull;
				// Trial start and offline borrowing are offered only in the User edition.
				showTrialAvailable = license.IsDemoAvailable && isUserEdition;
				isOfflineFloatingAvailable = isUserEdition && (license.IsRequestOfflineAvailable || license.IsReturnOfflineAvailable);

				try
				{
					// A failure to set the window title must not block the refresh, so it is
					// logged apart.
					BlazorAppContext.SetWindowTitleByLicense(license);
				}
				catch (Exception ex)
				{
					logger.LogWarning(ex, ex.Message);
				}

				await InvokeAsync(StateHasChanged);
				BlazorAppContext.RefreshService.RefreshMenu();
			}
			catch (Exception ex)
			{
				logger.LogWarning(ex, ex.Message);
			}
			finally
			{
				isRefreshing = false;
				await InvokeAsync(StateHasChanged);
			}
		}

		private async Task ApplyNewLicense()
		{
			if (newLicense.Type == LicenseType.Floating)
			{
				// A floating license is applied only after the connection test succeeds.
				// isUserTriggered is false here, so a reachable server gives no "establishable"
				// toast, only the apply result.
				StartOrAbortFloatingUrlTest(false, async () =>
				{
					LicenseInfo response = BlazorAppContext.GetLicenseController().ApplyFloatingLicense(newLicense.ServerAddress);
					if (response.IsValid)
					{
						await RefreshLicenseInfo();
						await BlazorAppContext.ToastService.ShowSuccess("Valid license is in use.", "Apply New License");
					}
					else
					{
						// On failure, only the status and error are copied into the displayed
						// license, so the error alert appears without a full refresh of the other
						// fields.
						license.Status = response.Status;
						license.LastErrorMessage = response.LastErrorMessage;
						await BlazorAppContext.ToastService.ShowError(response.LastErrorMessage, "Apply New License");
					}
				});
			}
			else if (newLicense.Type == LicenseType.UserFromPlaintext)
			{
				await ApplyLicenseKey();
			}
			else if (newLicense.Type == LicenseType.UserFromFile)
			{
				try
				{
					// The file input's JavaScript handler puts the file text into the hidden
					// "output" element, which is read here at apply time.
					newLicense.LicenseText = await JS.InvokeAsync<string>("AlraNex.Helper.getTextContent", "output");
					await ApplyLicenseKey();
				}
				catch (Exception ex)
				{
					logger.LogWarning(ex, ex.Message);
				}
			}
			else
			{
				await BlazorAppContext.ToastService.ShowError("Unknown license source provided.", "Apply New License");
			}
		}

		private void OnPlaintextInput(ChangeEventArgs e)
		{
			newLicense.LicenseText = e.Value.ToString();
		}

		private async Task ApplyLicenseKey()
		{
			// Blank or whitespace text is rejected before the controller is called.
			if (!string.IsNullOrWhiteSpace(newLicense.LicenseText))
			{
				StatusMessage statusMessage = BlazorAppContext.GetLicenseController().ApplyLicenseKey(newLicense.LicenseText);
				if (statusMessage.Success)
				{
					await RefreshLicenseInfo();
					await BlazorAppContext.ToastService.ShowSuccess(statusMessage.Message, "Apply New License");
				}
				else
				{
					await BlazorAppContext.ToastService.ShowError(statusMessage.Message, "Apply New License");

					try
					{
						await JS.InvokeVoidAsync("AlraNex.Helper.shakeControl", ".modal");
					}
					catch (Exception ex)
					{
						logger.LogWarning(ex, ex.Message);
					}

					if (newLicense.Type == LicenseType.UserFromPlaintext)
					{
						try
						{
							await JS.InvokeVoidAsync("AlraNex.Helper.animateControl", "#input_from_plaintext", "error");
						}
						catch (Exception ex)
						{
							logger.LogWarning(ex, ex.Message);
						}
					}

					if (newLicense.Type == LicenseType.UserFromFile)
					{
						try
						{
							await JS.InvokeVoidAsync("AlraNex.Helper.animateControl", "#filename", "error");
						}
						catch (Exception ex)
						{
							logger.LogWarning(ex, ex.Message);
						}
					}
				}
			}
			else
			{
				await BlazorAppContext.ToastService.ShowError("No license provided.", "Apply New License");
			}
		}

		private string HumanifyErrorMessage(string message)
		{
			// The first entry whose code appears in parentheses in the message wins. For example,
			// a message holding "(-43)" maps to the connection text. Without a match, the raw
			// message is shown as is.
			CustomErrorMessage errorMessage = _customErrorMessages.Where(m => m.ErrorCodes.Any(errorCode => message.Contains($"({errorCode})"))).FirstOrDefault();
			return errorMessage?.Message ?? message;
		}

		private async Task Close()
		{
			// With a valid license that was missing when the dialog opened, the next step is the
			// New Session dialog. With no valid license, Close exits the application.
			if (license.IsLicenseValid)
			{
				if (!hadValidLicenseOnDialogOpen)
				{
					BlazorAppContext.DialogService.OpenDialog(DialogService.Dialog.NewSession);
				}
				else
				{
					BlazorAppContext.DialogService.CloseDialog();
				}
			}
			else
			{
				try
				{
					IWindowProvider windowProvider = BlazorAppContext.Context.WindowProvider;
					// The desktop host exits through the window provider with a license exit code.
					// Otherwise the exit goes through JavaScript.
					if (windowProvider != null)
					{
						windowProvider.ExitNow(AlraNexConstants.ExitCode.Desktop.LicenseExitNow);
					}
					else
					{
						await JS.InvokeVoidAsync("AlraNex.Helper.exit");
					}
				}
				catch (Exception ex)
				{
					logger.LogWarning(ex, ex.Message);
				}
			}
		}

		private async Task OnServerAddressKeyDown(KeyboardEventArgs e)
		{
			// Enter in the server box applies the license, which tests the connection first.
			if (e.Key == "Enter")
			{
				await ApplyNewLicense();
			}
		}

		private void SwitchTab(Tab tab)
		{
			selectedTab = tab;
			try
			{
				// Not awaited, so the try catches only synchronous failures from starting the
				// call.
				BlazorAppContext.JS.InvokeVoidAsync("AlraNex.Dialogs.keepDialogHeight", DialogService.Dialog.License.ToString());
			}
			catch (Exception ex)
			{
				logger.LogWarning(ex, ex.Message);
			}
		}
	}
}
