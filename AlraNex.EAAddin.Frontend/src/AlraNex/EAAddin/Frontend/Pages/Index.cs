/*
 * Renders the add-in's start page as a hand-built Blazor render tree with three alert panels:
 * product links (theme, help, contact, update), the open model (history, inconsistencies, folder
 * navigation) and component operations. OnInitialized reads the startup configuration once. From
 * it, it decides whether the model sits in a Git repository, whether it is a .qea file and which
 * model icon to show, and these flags then decide which links are enabled on every render. On the
 * first render only, OnAfterRender fetches update information, shows the .qea warning through the
 * notification captured during that render, loads the configured theme and forces a re-render. The
 * two dropdown menus are plain booleans that their buttons toggle and that a click on the outer
 * container clears.
 */
using System;
using AlraNex.Backend.DataContracts.Models.Responses;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Configuration;
using AlraNex.EAAddin.Frontend.Services;
using AlraNex.EAAddin.Frontend.Shared;
using AlraNex.GitIntegration;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Telerik.Blazor.Components;

namespace AlraNex.EAAddin.Frontend.Pages
{
	[Route("/")]
	[Route("/index")]
	public class Index : ComponentBase
	{
		/// <summary>
		/// Backing field for Layout; OnAfterRender and SetTheme use it directly, so both rely on
		/// the cascading MainLayout having been supplied before they run.
		/// </summary>
		private MainLayout _layout;

		/// <summary>
		/// File name appended to the model-types image folder in the Model section; OnInitialized
		/// replaces it with the result of Util.GetIcon for the current connection string.
		/// </summary>
		private string _modelTypeIcon = "file.png";
		
		/// <summary>
		/// Created up front so BuildRenderTree can read UpdateAvailable on the first render, before
		/// OnAfterRender has fetched a real response; if UpdateManager.Get throws, this default
		/// instance is kept.
		/// </summary>
		private UpdateResponse _updateResponse = new();

		/// <summary>
		/// Computed once in OnInitialized; chooses between the working History link and the
		/// disabled one that carries the explanatory tooltip.
		/// </summary>
		private bool _urlValidationIsValidGitRepository;
		/// <summary>
		/// True only when the startup configuration marks the model as a .qea file; adds the
		/// disabled class to every Components link, sets that panel's tooltip and makes
		/// OnAfterRender show the warning notification.
		/// </summary>
		private bool _qeaFilesAreUnsupported;

		/// <summary>
		/// Open state of the theme dropdown; while true, both its button and its menu get the
		/// 'show' class.
		/// </summary>
		private bool _themeMenuVisible;
		private bool _updateMenuVisible;

		/// <summary>
		/// Entry marked active and checked in the theme dropdown; it holds the enum default until
		/// OnAfterRender loads the configured theme, and changes later only after
		/// MainLayout.SetTheme succeeds.
		/// </summary>
		private AlraNexConstants.Theme _currentTheme;

		/// <summary>
		/// Assigned by the component reference capture at the end of BuildRenderTree, so it is only
		/// set once a render has completed; this is why the warning is shown from OnAfterRender and
		/// not from OnInitialized.
		/// </summary>
		private TelerikNotification _notification;

		[Inject] private ILogger<Index> Logger { get; set; }

		/// <summary>
		/// Cascaded from the enclosing MainLayout; OnInitialized calls it straight away, so this
		/// page has to be rendered inside that layout.
		/// </summary>
		[CascadingParameter]
		public MainLayout Layout
		{
			get => _layout;
			set => _layout = value;
		}

		protected override void OnInitialized()
		{
			Layout.SetTitle("");
			Layout.SetBranding(true);

			// Evaluated once per component instance, so a repository created or removed later
			// shows up only when the page is initialized again.
			_urlValidationIsValidGitRepository = new GitIntegration.GitIntegration(App.LoggerFactory).IsValidGitRepository(ConnectionString);
			// Like ConnectionString, this tolerates a missing StartupConfiguration and then treats
			// the model as not being a .qea file.
			_qeaFilesAreUnsupported = App.StartupConfiguration?.IsQeaFile == true;

			_modelTypeIcon = Util.GetIcon(ConnectionString);
		}
		
		/// <summary>
		/// Null when no StartupConfiguration exists; BuildRenderTree treats null and whitespace
		/// alike, showing 'Your Model' and a missing-connection-string message.
		/// </summary>
		private string ConnectionString => App.StartupConfiguration?.ConnectionString;

		private void OpenHelp()
		{
			Util.OpenURL(Constants.HelpPage);
		}

		private void OpenContact()
		{
			Util.OpenURL("https://www.toolmaker.example/contact/");
		}

		private void NavigateToModel()
		{
			// The Navigate To button that calls this is disabled unless the current connection
			// reports that it is a file.
			Util.ShowItemInFolder(ConnectionString);
		}
		
		/// <summary>
		/// Bound to the outer container's click; the two dropdown buttons stop propagation, so
		/// clicks on them toggle their menu instead of reaching this handler.
		/// </summary>
		private void HideMenus()
		{
			_themeMenuVisible = false;
			_updateMenuVisible = false;
		}

		private void ThemeMenuButtonClicked()
		{
			// Toggles rather than opens, so a second click on the button closes the menu again.
			SetThemeMenuVisibility(!_themeMenuVisible);
		}
		
		private void SetThemeMenuVisibility(bool visible)
		{
			_themeMenuVisible = visible; 
		}
		
		/// <summary>
		/// Same toggle as the theme button; the two flags are independent, so both menus can be
		/// open at once until a click on the page background clears them.
		/// </summary>
		private void UpdateMenuButtonClicked()
		{
			SetUpdateMenuVisibility(!_updateMenuVisible);
		}

		private void SetUpdateMenuVisibility(bool visible)
		{
			_updateMenuVisible = visible;
		}

		protected override void OnAfterRender(bool firstRender)
		{
			base.OnAfterRender(firstRender);
			// Runs only after the first render, so the update lookup, warning and theme load
			// happen once per page instance; renders caused by later StateHasChanged calls or
			// clicks skip this block.
			if (firstRender)
			{
				try
				{
					// The first render has already been built with the default response; any
					// exception from the lookup is logged as a warning and the page carries on
					// without update data.
					_updateResponse = UpdateManager.Get();
				}
				catch (Exception e)
				{
					Logger.LogWarning(e.Message);
				}

				// _notification was captured by the render that just finished, so it is available
				// here; the visible text comes from the Template registered in BuildRenderTree,
				// and autoHide false keeps the notification from closing on its own.
				if (_qeaFilesAreUnsupported)
				{
					Notification.ShowWarning(_notification, "", autoHide: false);
				}

				_currentTheme = _layout.GetConfiguredThemeOrDefault();
				// The theme and the update response changed after rendering, and Blazor does not
				// re-render on its own after OnAfterRender, so without this call the active theme
				// and any update item would not appear until some later render.
				StateHasChanged();
			}
		}

		private void SetTheme(AlraNexConstants.Theme theme)
		{
			// _currentTheme is assigned only after the layout accepts the theme, so if the layout
			// throws, the dropdown keeps marking the previous theme as active and the error is
			// only logged.
			try
			{
				_layout.SetTheme(theme);
				_currentTheme = theme;
			}
			catch (Exception e)
			{
				Logger.LogWarning(e.Message);
			}
		}

		/// <summary>
		/// Maps each theme to the icon class for its dropdown entry; any value not listed falls
		/// back to the same icon as Light.
		/// </summary>
		private string GetIconClassName(AlraNexConstants.Theme theme)
		{
			switch (theme)
			{
				case AlraNexConstants.Theme.Light:
					return "bi-brightness-high";
				case AlraNexConstants.Theme.Dark:
					return "bi-moon-stars";
				case AlraNexConstants.Theme.System:
					return "bi-display";
				default:
					return "bi-brightness-high";
			}
		}

		/// <summary>
		/// Builds the markup by hand: each builder call has a fixed sequence number that Blazor
		/// uses to diff one render against the next, so the numbers must stay constant for each
		/// call site, and every OpenElement needs its matching CloseElement in nesting order.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "p-3");
			builder.AddAttribute(2, "style", "width: 100%; height:100%; border-top: 1px solid rgba(0,0,0,0.08); border-left: 1px solid rgba(0,0,0,0.08);");
			// A plain Action on the outermost div, so any click on the page whose propagation is
			// not stopped closes both dropdowns.
			builder.AddAttribute(3, "onclick", new Action(HideMenus));

			// Product section
			builder.OpenElement(4, "div");
			builder.AddAttribute(5, "class", "alert");
			builder.AddAttribute(6, "role", "alert");
			builder.AddMarkupContent(7, "<h4 class=\"alert-heading\">AlraNex Addin <small class=\"text-muted\">for Enterprise Architect</small></h4>\n\t\t");
			builder.AddMarkupContent(8, "<p>One tool to work with all your models.</p>\n\t\t");
			builder.OpenElement(9, "ul");
			builder.AddAttribute(10, "class", "nav flex-row");

			builder.OpenElement(11, "li");
			builder.AddAttribute(12, "class", "nav-item index-page-item me-2");
			builder.AddAttribute(13, "id", "changeTheme");
			builder.OpenElement(14, "div");
			builder.AddAttribute(15, "class", "dropdown");
			builder.OpenElement(16, "button");
			// While the menu is open the button gets 'show' in place of 'tooltip-target', so its
			// tooltip class is dropped for as long as the menu is shown.
			builder.AddAttribute(17, "class", "nav-link index-page-link btn btn-default " + (_themeMenuVisible ? "show" : "tooltip-target"));
			builder.AddAttribute(18, "title", "Change the current Theme");
			builder.AddAttribute(19, "type", "button");
			builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ThemeMenuButtonClicked));
			// Stopping propagation keeps this click from reaching HideMenus on the outer div,
			// which would otherwise close the menu in the same click that opened it.
			builder.AddEventStopPropagationAttribute(21, "onclick", true);
			builder.AddEventPreventDefaultAttribute(22, "onclick", true);
			builder.OpenElement(23, "i");
			// Follows Layout.IsDarkMode rather than _currentTheme, so with the System entry
			// selected it shows the moon or the sun icon according to what the layout reports.
			builder.AddAttribute(24, "class", "bi " + (Layout.IsDarkMode ? "bi-moon-stars" : "bi-brightness-high"));
			builder.CloseElement();
			builder.AddMarkupContent(25, "\n\t\t\t\t\t\t");
			builder.AddMarkupContent(26, "<span class=\"index-page-label\">Change Theme</span>\n\t\t\t\t\t\t<i class=\"bi bi-caret-down-fill\"></i>");
			builder.CloseElement();
			builder.AddMarkupContent(27, "\n\t\t\t\t\t");
			builder.OpenElement(28, "div");
			builder.AddAttribute(29, "class", "dropdown-menu " + (_themeMenuVisible ? "show" : ""));
			// Fixed order of the three entries; every iteration reuses sequence numbers 30 to 36,
			// which Blazor accepts for content repeated in a loop.
			var themes = new[] { AlraNexConstants.Theme.Light, AlraNexConstants.Theme.Dark, AlraNexConstants.Theme.System };
			foreach (var theme in themes)
			{
				builder.OpenElement(30, "a");
				builder.AddAttribute(31, "class", "btn btn-default " + (_currentTheme == theme ? "active" : ""));
				// foreach gives each iteration its own theme variable, so each lambda sets the
				// entry it was built for; for example, the third entry calls SetTheme(System).
				builder.AddAttribute(32, "onclick", new Action(() => SetTheme(theme)));
				builder.OpenElement(33, "i");
				builder.AddAttribute(34, "class", "bi " + GetIconClassName(theme) + " me-1");
				builder.CloseElement();
				// The enum value is rendered through its string form, so the entries read Light,
				// Dark and System.
				builder.AddContent(35, theme);
				if (_currentTheme == theme)
				{
					builder.AddMarkupContent(36, "<i class=\"bi bi-check2\"></i>");
				}
				builder.CloseElement();
			}
			// Closes the menu div, the dropdown wrapper and the theme list item, in that order.
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();

			builder.AddMarkupContent(37, "\n\t\t\t");
			builder.OpenElement(38, "li");
			builder.AddAttribute(39, "class", "nav-item index-page-item me-2");
			builder.OpenElement(40, "button");
			builder.AddAttribute(41, "class", "nav-link index-page-link btn btn-default tooltip-target");
			builder.AddAttribute(42, "title", "Show Online Help");
			builder.AddAttribute(43, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenHelp));
			builder.AddMarkupContent(44, "<i class=\"bi bi-question-circle\"></i>\n\t\t\t\t\t");
			builder.AddMarkupContent(45, "<span class=\"index-page-label\">Help</span>");
			builder.CloseElement();
			builder.CloseElement();

			builder.AddMarkupContent(46, "\n\t\t\t");
			builder.OpenElement(47, "li");
			// The Contact item gets a right margin only when another item follows it, which
			// happens only when an update is reported.
			builder.AddAttribute(48, "class", "nav-item index-page-item " + (_updateResponse.UpdateAvailable ? "me-2" : ""));
			builder.OpenElement(49, "button");
			builder.AddAttribute(50, "class", "nav-link index-page-link btn btn-default tooltip-target");
			builder.AddAttribute(51, "title", "Contact MelteBex");
			builder.AddAttribute(52, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenContact));
			builder.AddMarkupContent(53, "<i class=\"bi bi-envelope\"></i>\n\t\t\t\t\t");
			builder.AddMarkupContent(54, "<span class=\"index-page-label\">Contact</span>");
			builder.CloseElement();
			builder.CloseElement();

			if (_updateResponse.UpdateAvailable)
			{
				builder.OpenElement(55, "li");
				builder.AddAttribute(56, "class", "nav-item index-page-item");
				builder.OpenElement(57, "div");
				builder.AddAttribute(58, "class", "dropdown");
				builder.OpenElement(59, "button");
				builder.AddAttribute(60, "class", "nav-link index-page-link btn btn-default " + (_updateMenuVisible ? "show" : "tooltip-target"));
				builder.AddAttribute(61, "title", "New Version Available");
				builder.AddAttribute(62, "type", "button");
				builder.AddAttribute(63, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, UpdateMenuButtonClicked));
				builder.AddEventStopPropagationAttribute(64, "onclick", true);
				builder.AddEventPreventDefaultAttribute(65, "onclick", true);
				builder.AddMarkupContent(66, "<i class=\"bi bi-arrow-clockwise\"></i>\n\t\t\t\t\t\t\t");
				builder.AddMarkupContent(67, "<span class=\"index-page-label\">Check Update</span>\n\t\t\t\t\t\t\t<i class=\"bi bi-caret-down-fill\"></i>");
				builder.CloseElement();
				builder.AddMarkupContent(68, "\n\t\t\t\t\t\t");
				builder.OpenElement(69, "div");
				builder.AddAttribute(70, "class", "dropdown-menu p-3 " + (_updateMenuVisible ? "show" : ""));
				builder.AddAttribute(71, "style", "width: 220px;");
				builder.OpenElement(72, "a");
				builder.AddAttribute(73, "href", _updateResponse.DownloadUrl);
				builder.AddAttribute(74, "title", "Download the latest version of AlraNex");
				builder.AddAttribute(75, "target", "_blank");
				builder.AddAttribute(76, "id", "update_popover_download");
				builder.OpenElement(77, "button");
				builder.AddAttribute(78, "type", "button");
				builder.AddAttribute(79, "class", "btn btn-primary mb-2");
				builder.AddAttribute(80, "style", "width: 100%;padding: 10px;");
				builder.AddMarkupContent(81, "<i class=\"bi bi-download\"></i>\n\t\t\t\t\t\t\t\t\t");
				builder.OpenElement(82, "span");
				builder.AddMarkupContent(83, "\n\t\t\t\t\t\t\t\t\t\t&nbsp;Download\n");
				// The bold version label is added only when a version string is present; the
				// versions line further down falls back to '?' instead.
				if (_updateResponse.AvailableVersion != null)
				{
					builder.OpenElement(84, "span");
					builder.AddContent(85, "Version ");
					builder.OpenElement(86, "b");
					builder.AddContent(87, _updateResponse.AvailableVersion);
					builder.CloseElement();
					builder.CloseElement();
				}
				// Closes the inner span, the button and the download link.
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
				builder.AddMarkupContent(88, "\n\t\t\t\t\t\t\t");
				builder.OpenElement(89, "a");
				builder.AddAttribute(90, "href", _updateResponse.ReleaseNotesUrl);
				builder.AddAttribute(91, "target", "_blank");
				builder.AddAttribute(92, "title", "See what's new");
				builder.AddAttribute(93, "id", "update_popover_release_notes");
				builder.AddContent(94, "Release Notes");
				builder.CloseElement();
				builder.AddMarkupContent(95, "\n\t\t\t\t\t\t\t<div class=\"m-2\"></div>\n\t\t\t\t\t\t\t");
				builder.OpenElement(96, "span");
				builder.AddAttribute(97, "id", "versions");
				builder.AddAttribute(98, "class", "text-muted");
				builder.OpenElement(99, "span");
				builder.AddContent(100, "Installed: ");
				// '?' is shown when the response carries no installed version; the available
				// version below is handled the same way.
				builder.AddContent(101, _updateResponse.InstalledVersion ?? "?");
				builder.CloseElement();
				builder.AddMarkupContent(102, "\n\t\t\t\t\t\t\t\t");
				builder.OpenElement(103, "span");
				builder.AddContent(104, "Available: ");
				builder.AddContent(105, _updateResponse.AvailableVersion ?? "?");
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
			}
			// Closes the product ul and its alert div, matching the opens at sequence numbers 9
			// and 4.
			builder.CloseElement();
			builder.CloseElement();

			// Model section
			builder.AddMarkupContent(106, "\n\n\t");
			builder.OpenElement(107, "div");
			builder.AddAttribute(108, "class", "alert");
			builder.AddAttribute(109, "role", "alert");
			builder.OpenElement(110, "h4");
			builder.AddAttribute(111, "class", "alert-heading");
			builder.OpenElement(112, "img");
			builder.AddAttribute(113, "src", "_content/AlraNex.EAAddin.Frontend/img/model-types/" + _modelTypeIcon);
			builder.AddAttribute(114, "height", "20px");
			builder.AddAttribute(115, "style", "vertical-align: baseline;");
			builder.CloseElement();
			builder.AddMarkupContent(116, "\n\t\t\t");
			// A blank or missing connection string gives the generic heading; otherwise the
			// context's display form is used, so App.Context is read here only when a connection
			// string exists.
			builder.AddContent(117, string.IsNullOrWhiteSpace(ConnectionString) ? "Your Model" : App.Context.DisplayedConnectionString);
			builder.CloseElement();
			builder.AddMarkupContent(118, "\n\t\t");
			builder.AddMarkupContent(119, "<p>The model you currently have opened in Enterprise Architect.</p>\n\n\t\t");
			builder.OpenElement(120, "ul");
			builder.AddAttribute(121, "class", "nav flex-row");
			// Uses the flag computed in OnInitialized; the disabled variant keeps the link's
			// styling but has no href.
			if (_urlValidationIsValidGitRepository)
			{
				builder.AddMarkupContent(122, "<li class=\"nav-item index-page-item me-2\"><a class=\"nav-link index-page-link btn btn-default tooltip-target\" href=\"/revisions\" title=\"Show History of your Git Branch and compare Commits pairwise\"><i class=\"bi bi-clock-history\"></i>\n\t\t\t\t\t\t<span class=\"index-page-label\">History</span></a></li>");
			}
			else
			{
				builder.AddMarkupContent(123, "<li class=\"nav-item index-page-item me-2\"><span title=\"Your model is not part of a Git repository\"><a class=\"nav-link index-page-link btn btn-default disabled tooltip-target\"><i class=\"bi bi-clock-history\"></i>\n\t\t\t\t\t\t\t<span class=\"index-page-label\">History</span></a></span></li>");
			}
			builder.AddMarkupContent(124, "<li class=\"nav-item index-page-item me-2\"><a class=\"nav-link index-page-link btn btn-default tooltip-target\" href=\"/violations\" title=\"Show and export Inconsistencies of your Model\"><i class=\"bi bi-exclamation-circle\"></i>\n\t\t\t\t\t<span class=\"index-page-label\">Inconsistencies</span></a></li>\n\t\t\t");
			builder.OpenElement(125, "li");
			builder.AddAttribute(126, "class", "nav-item index-page-item");
			builder.OpenElement(127, "button");
			// The button is enabled only when a context exists and reports a file connection; a
			// null context falls back to false and so disables it.
			builder.AddAttribute(128, "disabled", !(App.Context?.ConnectionInfo.IsFile ?? false));
			builder.AddAttribute(129, "class", "nav-link index-page-link btn btn-default tooltip-target");
			builder.AddAttribute(130, "title", "Navigate to your Model in File Explorer");
			builder.AddAttribute(131, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NavigateToModel));
			builder.AddMarkupContent(132, "<i class=\"bi bi-folder2-open\"></i>\n\t\t\t\t\t");
			builder.AddMarkupContent(133, "<span class=\"index-page-label\">Navigate To</span>");
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();

			// Components section
			builder.AddMarkupContent(134, "\n\n\t");
			builder.OpenElement(135, "div");
			builder.AddAttribute(136, "class", "alert");
			builder.AddAttribute(137, "role", "alert");
			// The tooltip explaining why the Components links are disabled is set only for .qea
			// models.
			builder.AddAttribute(138, "title", _qeaFilesAreUnsupported ? "AlraNex Components is not supported with .qea files" : "");
			builder.AddMarkupContent(139, "<h4 class=\"alert-heading\">Components</h4>\n\t\t");
			builder.AddMarkupContent(140, "<p>Split your model into reusable Components that can be imported by your consumers.</p>\n\n\t\t");
			builder.OpenElement(141, "ul");
			builder.AddAttribute(142, "class", "nav flex-row");

			builder.OpenElement(143, "li");
			builder.AddAttribute(144, "class", "nav-item index-page-item me-2");
			builder.OpenElement(145, "a");
			// In .qea mode each Components link gets the 'disabled' class while keeping its href.
			builder.AddAttribute(146, "class", "nav-link index-page-link btn btn-default " + (_qeaFilesAreUnsupported ? "disabled" : "") + " tooltip-target");
			builder.AddAttribute(147, "href", "/specifications");
			builder.AddAttribute(148, "title", "Manage Components");
			builder.AddAttribute(149, "disabled");
			builder.AddMarkupContent(150, "<span class=\"alranex-icon\"><img src=\"favicon-sidebar.ico\" width=\"16px\" height=\"16px\" alt style=\"filter: grayscale(1);\"></span>\n\t\t\t\t\t");
			builder.AddMarkupContent(151, "<span class=\"index-page-label\">Manage</span>");
			builder.CloseElement();
			builder.CloseElement();

			builder.AddMarkupContent(152, "\n\t\t\t");
			builder.OpenElement(153, "li");
			builder.AddAttribute(154, "class", "nav-item index-page-item me-2");
			builder.OpenElement(155, "a");
			builder.AddAttribute(156, "class", "nav-link index-page-link btn btn-default " + (_qeaFilesAreUnsupported ? "disabled" : "") + " tooltip-target");
			builder.AddAttribute(157, "id", "hamburger_menu_publish");
			builder.AddAttribute(158, "title", "Publish Components to a selected Repository");
			builder.AddAttribute(159, "href", "/packages/publish");
			builder.AddMarkupContent(160, "<i class=\"bi bi-upload\"></i>\n\t\t\t\t\t");
			builder.AddMarkupContent(161, "<span class=\"index-page-label\">Publish</span>");
			builder.CloseElement();
			builder.CloseElement();

			builder.AddMarkupContent(162, "\n\t\t\t");
			builder.OpenElement(163, "li");
			builder.AddAttribute(164, "class", "nav-item index-page-item me-2");
			builder.OpenElement(165, "a");
			builder.AddAttribute(166, "class", "nav-link index-page-link btn btn-default " + (_qeaFilesAreUnsupported ? "disabled" : "") + " tooltip-target");
			builder.AddAttribute(167, "id", "hamburger_menu_import");
			builder.AddAttribute(168, "title", "Import Components from their Repository");
			builder.AddAttribute(169, "href", "/packages/import");
			builder.AddMarkupContent(170, "<i class=\"bi bi-download\"></i>\n\t\t\t\t\t");
			builder.AddMarkupContent(171, "<span class=\"index-page-label\">Import</span>");
			builder.CloseElement();
			builder.CloseElement();

			builder.AddMarkupContent(172, "\n\t\t\t");
			builder.OpenElement(173, "li");
			builder.AddAttribute(174, "class", "nav-item index-page-item me-2");
			builder.OpenElement(175, "a");
			builder.AddAttribute(176, "class", "nav-link index-page-link btn btn-default " + (_qeaFilesAreUnsupported ? "disabled" : "") + " tooltip-target");
			builder.AddAttribute(177, "title", "Revert local Modifications from Components");
			builder.AddAttribute(178, "href", "/packages/revert");
			builder.AddMarkupContent(179, "<i class=\"bi bi-arrow-counterclockwise\"></i>\n\t\t\t\t\t");
			builder.AddMarkupContent(180, "<span class=\"index-page-label\">Revert</span>");
			builder.CloseElement();
			builder.CloseElement();

			builder.AddMarkupContent(181, "\n\t\t\t");
			builder.OpenElement(182, "li");
			builder.AddAttribute(183, "class", "nav-item index-page-item");
			builder.OpenElement(184, "a");
			builder.AddAttribute(185, "class", "nav-link index-page-link btn btn-default " + (_qeaFilesAreUnsupported ? "disabled" : "") + " tooltip-target");
			builder.AddAttribute(186, "href", "/configuration");
			builder.AddAttribute(187, "id", "hamburger_menu_configure");
			builder.AddAttribute(188, "title", "Configure Repositories");
			builder.AddMarkupContent(189, "<i class=\"bi bi-gear\"></i>\n\t\t\t\t\t");
			builder.AddMarkupContent(190, "<span class=\"index-page-label\">Configure</span>");
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();

			// Checked in order: a missing configuration is reported on its own, and an empty
			// connection string is reported only when a configuration is present.
			if (App.StartupConfiguration is null)
			{
				builder.AddMarkupContent(191, "<p>No StartupConfiguration provided!</p>");
			}
			else if (string.IsNullOrWhiteSpace(ConnectionString))
			{
				builder.AddMarkupContent(192, "<p>No ConnectionString provided!</p>");
			}

			// The template ignores the NotificationModel and always renders BuildQeaWarning, so
			// every notification shown through this component displays the .qea text.
			RenderFragment<NotificationModel> notificationTemplate = _ => BuildQeaWarning;
			builder.OpenComponent<TelerikNotification>(193);
			builder.AddAttribute(194, "Template", notificationTemplate);
			// Stores the created TelerikNotification in _notification so that OnAfterRender can
			// call ShowWarning on it after the first render.
			builder.AddComponentReferenceCapture(205, component => _notification = (TelerikNotification)component);
			builder.CloseComponent();
		}

		/// <summary>
		/// Body of the notification template, built with its own sequence numbers; its Online Help
		/// link opens the help page through OpenHelp.
		/// </summary>
		private void BuildQeaWarning(RenderTreeBuilder builder)
		{
			builder.AddMarkupContent(195, "<span>AlraNex Components is not supported with .qea files.</span><br>\n\t\t");
			builder.OpenElement(196, "span");
			builder.AddAttribute(197, "class", "notification-secondary");
			builder.AddMarkupContent(198, "\n\t\t\tSome operations are not available for your model.<br>\n\t\t\tPlease refer to our ");
			builder.OpenElement(199, "a");
			builder.AddAttribute(200, "href", "");
			builder.AddAttribute(201, "Title", "Open the Online Help");
			builder.AddAttribute(202, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenHelp));
			builder.AddContent(203, "Online Help");
			builder.CloseElement();
			builder.AddMarkupContent(204, " for possible solutions.\n\t\t");
			builder.CloseElement();
		}
	}
}
