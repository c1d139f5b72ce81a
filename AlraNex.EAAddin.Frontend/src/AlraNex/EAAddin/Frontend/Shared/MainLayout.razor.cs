/*
 * Wraps every page in a layout with a loading overlay, the NavMenu sidebar and a Telerik root that
 * holds a shared tooltip, the page body and a notification. It cascades itself so pages can set
 * the window title, branding and theme, toggle the overlay and show notifications. After the first
 * render it applies the theme from App.StartupConfiguration, and SetTitle and SetTheme read the
 * static Context and StartupConfiguration of App. Failures in the title and theme steps are logged
 * as warnings rather than thrown.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using NLog;
using Telerik.Blazor.Components;
using AlraNex.EAAddin.Backend.Utils;
using System.Collections.Generic;
using Microsoft.JSInterop;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using AlraNex.Configuration;

namespace AlraNex.EAAddin.Frontend.Shared
{
	public class MainLayout : LayoutComponentBase
	{
		protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
		{
			// Passing this as a cascading value lets any descendant receive this layout instance
			// through a cascading parameter of type MainLayout.
			__builder.OpenComponent<CascadingValue<MainLayout>>(0);
			__builder.AddComponentParameter(1, "Value", this);
			__builder.AddAttribute(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
				__builder2.OpenElement(3, "div");
				__builder2.AddAttribute(4, "id", "global_loader");
				__builder2.AddAttribute(5, "class", "center-v");
				// The overlay is always in the markup and only hidden; ShowGlobalLoader flips the
				// flag.
				__builder2.AddAttribute(6, "hidden", !_globalLoaderShown);
				__builder2.AddMarkupContent(7, "<div class=\"center-h\"><span class=\"k-loading-image\"></span></div>");
				__builder2.CloseElement();
				__builder2.AddMarkupContent(8, "\r\n\r\n\t");
				__builder2.OpenElement(9, "div");
				__builder2.AddAttribute(10, "id", "root");
				__builder2.OpenElement(11, "div");
				__builder2.AddAttribute(12, "class", "sidebar navbar-light bg-light");
				__builder2.OpenComponent<AlraNex.EAAddin.Frontend.Shared.NavMenu>(13);
				__builder2.CloseComponent();
				__builder2.CloseElement();
				__builder2.AddMarkupContent(14, "\r\n\r\n\t\t");
				__builder2.OpenElement(15, "div");
				// Gives "main branding" when Branding is set and "main " otherwise.
				__builder2.AddAttribute(16, "class", "main " + (Branding ? "branding" : ""));
				__builder2.OpenElement(17, "div");
				__builder2.AddAttribute(18, "class", "content");
				__builder2.AddAttribute(19, "style", "display: block");
				__builder2.OpenComponent<Telerik.Blazor.Components.TelerikRootComponent>(20);
				__builder2.AddAttribute(21, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
					// One tooltip serves every element with the class tooltip-target, opening to
					// its right.
					__builder3.OpenComponent<Telerik.Blazor.Components.TelerikTooltip>(22);
					__builder3.AddComponentParameter(23, "TargetSelector", ".tooltip-target");
					__builder3.AddComponentParameter(24, "Class", "tooltip-nav-menu");
					__builder3.AddComponentParameter(25, "Position", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Telerik.Blazor.TooltipPosition>(Telerik.Blazor.TooltipPosition.Right));
					__builder3.CloseComponent();
					__builder3.AddMarkupContent(26, "\r\n\r\n\t\t\t\t\t");
					__builder3.AddContent(27, Body);
					__builder3.AddMarkupContent(28, "\r\n\r\n\t\t\t\t\t");
					__builder3.OpenComponent<Telerik.Blazor.Components.TelerikNotification>(29);
					__builder3.AddAttribute(30, "Template", (Microsoft.AspNetCore.Components.RenderFragment<NotificationModel>)((data) => (__builder4) => {
						__builder4.OpenElement(31, "span");
						__builder4.AddContent(32, data.Text);
						__builder4.CloseElement();
					}
					));
					// Notification is filled by this capture after the component renders, so it is
					// null until the first render completes.
					__builder3.AddComponentReferenceCapture(33, (__value) => {
						Notification = (TelerikNotification)__value;
					}
					);
					__builder3.CloseComponent();
				}
				));
				__builder2.CloseComponent();
				__builder2.CloseElement();
				__builder2.CloseElement();
				__builder2.CloseElement();
			}
			));
			__builder.CloseComponent();
		}

		public string Title { get; private set; } = "Home";
		private bool _globalLoaderShown = false;

		public bool Branding { get; private set; } = false;
		public bool IsDarkMode { get; private set; } = false;

		public TelerikNotification Notification { get; set; }

		[Inject]
		private IConfiguration Configuration { get; set; }

		[Inject]
		private ILogger<MainLayout> Logger { get; set; }


		[Inject]
		private NavigationManager NavigationManager { get; set; }

		[Inject]
		private IJSRuntime JSRuntime { get; set; }

		/// <summary>
		/// Joins the non-blank parts with " - ", e.g. "Diff" and "C:\m.qea" give "Diff - C:\m.qea -
		/// AlraNex"; with a blank title only the model and "AlraNex" remain.
		/// </summary>
		public void SetTitle(string title)
		{
			var titles = new List<string>();
			if (!string.IsNullOrWhiteSpace(title))
			{
				titles.Add(title);
			}
			// App.Context stays null when no model was given (or it could not be resolved); then
			// only the title and "AlraNex" remain.
			if (!string.IsNullOrWhiteSpace(App.Context?.DisplayedConnectionString))
			{
				titles.Add(App.Context.DisplayedConnectionString);
			}
			titles.Add("AlraNex");
			Title = string.Join(" - ", titles);

			try
			{
				// A failure here is logged while Title keeps the new text.
				EnterpriseArchitectUtils.SetTitle(Title);
			}
			catch (Exception ex)
			{
				Logger.LogWarning(ex.Message);
			}

			// All changes will be applied to the component (including those in child components)
			StateHasChanged();
		}

		public void SetBranding(bool branding)
		{
			this.Branding = branding;
			// All changes will be applied to the component (including those in child components)
			StateHasChanged();
		}

		public void SetTheme(AlraNexConstants.Theme theme)
		{
			try
			{
				// A value outside the three cases leaves IsDarkMode as it was and still pushes it
				// to the page and the window.
				switch (theme)
				{
					case AlraNexConstants.Theme.Light:
						IsDarkMode = false;
						break;
					case AlraNexConstants.Theme.Dark:
						IsDarkMode = true;
						break;
					case AlraNexConstants.Theme.System:
						IsDarkMode = IsSystemInDarkMode();
						break;
					default:
						break;
				}
				// The call is started without awaiting, so the method goes on before the script
				// has run.
				JSRuntime.InvokeVoidAsync("AlraNex.Main.changeToDarkMode", IsDarkMode);

				// WindowProvider may be null, in which case only the page is switched.
				var window = App.StartupConfiguration.WindowProvider;
				window?.SetTheme(theme);
				window?.SetDarkMode(IsDarkMode);

				StateHasChanged();
			}
			catch (Exception ex)
			{
				Logger.LogWarning(ex.Message);
			}
		}

		private bool IsSystemInDarkMode()
		{
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				var key = "HKEY_CURRENT_USER\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Themes\\Personalize";
				// A missing key gives null and a missing value gives the empty default;
				// Convert.ToString turns both into an empty string, so only a stored 0 counts as
				// dark, while 1 or nothing means light.
				var result = Convert.ToString(Registry.GetValue(key, "AppsUseLightTheme", string.Empty));
				return (result ?? string.Empty) == "0";
			}
			// On any platform other than Windows, the system choice falls back to light.
			Logger.LogWarning("Could not read system setting for dark mode.");
			return false;
		}

		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			// Only on the first render, since script calls need the rendered page; later renders
			// leave the theme as last set.
			if (firstRender)
			{
				ApplyConfiguredTheme();
			}
			await base.OnAfterRenderAsync(firstRender);
		}

		private void ApplyConfiguredTheme()
		{
			try
			{
				SetTheme(GetConfiguredThemeOrDefault());
				StateHasChanged();
			}
			catch (Exception ex)
			{
				Logger.LogWarning(ex.Message);
			}
		}

		public AlraNexConstants.Theme GetConfiguredThemeOrDefault()
		{
			try
			{
				// A null StartupConfiguration throws here, and the method falls back to System.
				return App.StartupConfiguration.Theme;
			}
			catch (Exception ex)
			{
				Logger.LogWarning(ex.Message);
			}
			return AlraNexConstants.Theme.System;
		}


		public void ShowGlobalLoader(bool globalLoaderShown)
		{
			this._globalLoaderShown = globalLoaderShown;

			// InvokeAsync runs the re-render on the component's dispatcher, so callers on other
			// threads can toggle the overlay.
			this.InvokeAsync(StateHasChanged);
		}

		private void Help()
		{
			// forceLoad is true, so the browser loads the page fresh instead of routing inside the
			// app.
			NavigationManager.NavigateTo(Constants.HelpPage, true);
		}

		#region Page Version
		private string PageVersion
		{
			get
			{
				return "Version to be defined";
			}
		}
		#endregion
	}
}
