/*
 * Wraps each page in a main element that holds a Telerik root component, and cascades the layout
 * instance itself so descendants can read IsDarkMode and call SetTheme. SetTheme turns the Light,
 * Dark or System choice into that flag. It passes the flag to a page script function and to the
 * window provider when one exists, then re-renders.
 */
using AlraNex.Backend.Implementation;
using Microsoft.Win32;
using Telerik.Blazor.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using System;
using System.Runtime.InteropServices;
using AlraNex.Configuration;

namespace AlraNex.Blazor.Shared
{
	public class MainLayout : LayoutComponentBase
	{
		[Inject]
		private IConfiguration _config { get; set; }

		[Inject]
		private ILogger<MainLayout> _logger { get; set; }

		[Inject]
		private IJSRuntime _jsRuntime { get; set; }

		public bool IsDarkMode { get; private set; }

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<CascadingValue<MainLayout>>(0);
			builder.AddComponentParameter(1, "Value", this);
			builder.AddAttribute(2, "ChildContent", (RenderFragment)(contentBuilder =>
			{
				contentBuilder.OpenElement(3, "main");
				contentBuilder.AddAttribute(4, "b-y0nj80l85m");
				contentBuilder.OpenComponent<TelerikRootComponent>(5);
				contentBuilder.AddAttribute(6, "ChildContent", (RenderFragment)(rootBuilder =>
				{
					rootBuilder.AddContent(7, Body);
				}));
				contentBuilder.CloseComponent();
				contentBuilder.CloseElement();
			}));
			builder.CloseComponent();
		}

		public void SetTheme(AlraNexConstants.Theme theme)
		{
			try
			{
				// A theme outside the three cases leaves IsDarkMode unchanged, yet the old value
				// is still passed on below.
				switch (theme)
				{
					case AlraNexConstants.Theme.Light:
						{
							IsDarkMode = false;

							break;
						}
					case AlraNexConstants.Theme.Dark:
						{
							IsDarkMode = true;

							break;
						}
					case AlraNexConstants.Theme.System:
						{
							IsDarkMode = IsSystemSettingDark();

							break;
						}
				}

				// The script call is started without being awaited, so SetTheme stays synchronous;
				// the window provider is skipped when it is null.
				_jsRuntime.InvokeVoidAsync("AlraNex.Helper.changeToDarkMode", IsDarkMode);

				StartupConfiguration.WindowProvider?.ChangeTheme(IsDarkMode);

				StateHasChanged();
			}
			catch (Exception ex)
			{
				// An exception thrown while switching is only logged as a warning and does not
				// reach the caller.
				_logger.LogWarning(ex.Message);
			}
		}
		private bool IsSystemSettingDark()
		{
			string regKey = "HKEY_CURRENT_USER\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Themes\\Personalize";
			// Returns dark only on Windows when AppsUseLightTheme reads "0". A missing value or
			// key yields an empty string, so the result falls back to light.
			return (RuntimeInformation.IsOSPlatform(OSPlatform.Windows) && Convert.ToString(Registry.GetValue(regKey, "AppsUseLightTheme", string.Empty)) == "0");
		}

		private StartupConfiguration StartupConfiguration { get { return StartupConfiguration.Instance; } }
	}
}
