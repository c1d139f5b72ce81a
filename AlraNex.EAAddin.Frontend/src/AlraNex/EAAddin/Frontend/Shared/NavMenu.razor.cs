/*
 * Renders the sidebar as a hand-built Blazor render tree: a list of entries for the dashboard, Git
 * history, inconsistencies, the model file and the component pages. The component decides once, in
 * OnInitialized, whether the model's connection string lies in a Git repository and whether the
 * model is a .qea file. BuildRenderTree then uses those flags to disable or change entries on each
 * render. Page links go through NavLink or plain anchors. The one entry without a page calls
 * ShowInExplorer, which hands the connection string to Util.ShowItemInFolder.
 */
using AlraNex.EAAddin.Frontend.Services;
using AlraNex.GitIntegration;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace AlraNex.EAAddin.Frontend.Shared
{
	public class NavMenu : ComponentBase
	{
		/// <summary>
		/// Used as the title of each component-related list item when the model is a .qea file; see
		/// QeaTooltip.
		/// </summary>
		private const string QeaNotSupportedTooltip = "AlraNex Components is not supported with .qea files";
		/// <summary>
		/// Base classes for every sidebar link. Disabled variants append " disabled" to this
		/// string.
		/// </summary>
		private const string SidebarLinkClass = "nav-link sidebar-link btn btn-default tooltip-target";

		[CascadingParameter] public MainLayout Layout { get; set; }
		[Inject] private NavigationManager NavigationManager { get; set; }

		/// <summary>
		/// Both flags are set in OnInitialized and read during rendering; later renders do not
		/// refresh them.
		/// </summary>
		private bool isValidGitRepository;
		private bool isQEA;

		private void NavigateTo(string url)
		{
			// forceLoad true makes the browser load the page afresh instead of routing inside the
			// running app.
			NavigationManager.NavigateTo(url, true);
		}

		protected override void OnInitialized()
		{
			// Checks the startup configuration's connection string against Git through the
			// GitIntegration library, using the app's logger factory.
			isValidGitRepository =
				new AlraNex.GitIntegration.GitIntegration(App.LoggerFactory).IsValidGitRepository(App.StartupConfiguration.ConnectionString);
			isQEA = App.StartupConfiguration.IsQeaFile;
		}

		/// <summary>
		/// Empty when the model is not a .qea file, so the list item's title then carries no text.
		/// </summary>
		private string QeaTooltip => isQEA ? QeaNotSupportedTooltip : "";

		/// <summary>
		/// Builds the class for the component-page anchors. These are plain links rather than
		/// NavLink, so the active state is computed here by a substring test on the current URI.
		/// For example, the segment "publish" marks the Publish entry active on /packages/publish.
		/// "disabled" is added for .qea models.
		/// </summary>
		private string ComponentsLinkClass(string segment)
		{
			string disabled = isQEA ? "disabled" : "";
			string active = NavigationManager.Uri.Contains(segment) ? "active" : "";
			return $"nav-link sidebar-link btn btn-default {disabled} {active} tooltip-target";
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// Sequence numbers are fixed per call site so Blazor can diff successive renders. They
			// rise through the method, the two History branches use separate ranges, and the
			// ChildContent methods continue the numbering. Edits should therefore add new numbers
			// rather than reuse existing ones.
			builder.OpenElement(0, "ul");
			builder.AddAttribute(1, "class", "nav flex-column");

			// Without a connection string the menu renders as an empty list, because every entry
			// depends on a loaded model.
			if (!string.IsNullOrEmpty(App.StartupConfiguration?.ConnectionString))
			{
				// Dashboard
				builder.OpenElement(2, "li");
				builder.AddAttribute(3, "class", "nav-item sidebar-item px-2 pt-2");
				builder.OpenComponent<NavLink>(4);
				builder.AddComponentParameter(5, "class", SidebarLinkClass);
				builder.AddComponentParameter(6, "href", "/index");
				builder.AddComponentParameter(7, "title", "Show Dashboard");
				// NavLink takes its label as a ChildContent fragment, supplied by the static
				// methods at the end of the class.
				builder.AddAttribute(8, "ChildContent", (RenderFragment)RenderDashboardContent);
				builder.CloseComponent();
				builder.CloseElement();

				// Divider items split the menu into three groups: the dashboard, the model views
				// and the component pages.
				builder.AddMarkupContent(11, "<li class=\"divider\"><div></div></li>");

				// History
				if (isValidGitRepository)
				{
					builder.OpenElement(12, "li");
					builder.AddAttribute(13, "class", "nav-item sidebar-item px-2");
					builder.OpenComponent<NavLink>(14);
					builder.AddComponentParameter(15, "class", SidebarLinkClass);
					builder.AddComponentParameter(16, "href", "/revisions");
					builder.AddComponentParameter(17, "title", "Show History of your Git Branch and compare Commits pairwise");
					builder.AddAttribute(18, "ChildContent", (RenderFragment)RenderHistoryContent);
					builder.CloseComponent();
					builder.CloseElement();
				}
				else
				{
					// When the model is not in a Git repository, the History entry stays visible
					// but disabled and has no href. The list item's title explains why.
					builder.OpenElement(21, "li");
					builder.AddAttribute(22, "class", "nav-item sidebar-item px-2");
					builder.AddAttribute(23, "title", "Your model is not part of a Git repository");
					builder.OpenComponent<NavLink>(24);
					builder.AddComponentParameter(25, "class", SidebarLinkClass + " disabled");
					builder.AddComponentParameter(26, "disabled", true);
					builder.AddAttribute(27, "ChildContent", (RenderFragment)RenderDisabledHistoryContent);
					builder.CloseComponent();
					builder.CloseElement();
				}

				// Inconsistencies
				builder.OpenElement(30, "li");
				builder.AddAttribute(31, "class", "nav-item sidebar-item px-2");
				builder.OpenComponent<NavLink>(32);
				builder.AddComponentParameter(33, "class", SidebarLinkClass);
				builder.AddComponentParameter(34, "href", "/violations");
				builder.AddComponentParameter(35, "title", "Show and export Inconsistencies of your Model");
				builder.AddAttribute(36, "ChildContent", (RenderFragment)RenderInconsistenciesContent);
				builder.CloseComponent();
				builder.CloseElement();
				// These markup strings only add whitespace between the rendered items.
				builder.AddMarkupContent(39, "\r\n\t\t");

				// Navigate to the model file
				builder.OpenElement(40, "li");
				builder.AddAttribute(41, "class", "nav-item sidebar-item px-2");
				builder.OpenElement(42, "a");
				// The entry is disabled when the connection does not point to a file.
				builder.AddAttribute(43, "class", SidebarLinkClass + " " + (App.Context.ConnectionInfo.IsFile ? "" : "disabled"));
				builder.AddAttribute(44, "title", "Navigate to your Model in File Explorer");
				// Clicking calls ShowInExplorer, and the anchor's default action is suppressed so
				// no navigation happens.
				builder.AddAttribute(45, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowInExplorer));
				builder.AddEventPreventDefaultAttribute(46, "onclick", true);
				builder.AddMarkupContent(47, "<i class=\"bi bi-folder2-open\"></i>\r\n\t\t\t\t");
				builder.AddMarkupContent(48, "<span class=\"sidebar-label\">Navigate To</span>");
				builder.CloseElement();
				builder.CloseElement();

				builder.AddMarkupContent(49, "<li class=\"divider\"><div></div></li>");

				// Manage components
				builder.OpenElement(50, "li");
				builder.AddAttribute(51, "class", "nav-item sidebar-item px-2");
				builder.AddAttribute(52, "title", QeaTooltip);
				builder.OpenElement(53, "a");
				// The Manage entry and the four after it share one pattern: a plain anchor whose
				// class comes from ComponentsLinkClass with the page's URL segment, and the QEA
				// tooltip on the list item.
				builder.AddAttribute(54, "class", ComponentsLinkClass("specifications"));
				builder.AddAttribute(55, "id", "hamburger_menu_specify");
				builder.AddAttribute(56, "title", "Manage Components");
				builder.AddAttribute(57, "href", "/specifications");
				// A bool attribute value renders as a bare disabled attribute when true and is
				// left out when false.
				builder.AddAttribute(58, "disabled", isQEA);
				builder.AddMarkupContent(59, "<span class=\"alranex-icon\"><img src=\"favicon-sidebar.ico\" width=\"20px\" height=\"20px\" alt></span>\r\n\t\t\t\t");
				builder.AddMarkupContent(60, "<span class=\"sidebar-label\">Manage</span>");
				builder.CloseElement();
				builder.CloseElement();
				builder.AddMarkupContent(61, "\r\n\t\t");

				// Publish components
				builder.OpenElement(62, "li");
				builder.AddAttribute(63, "class", "nav-item sidebar-item px-2");
				builder.AddAttribute(64, "title", QeaTooltip);
				builder.OpenElement(65, "a");
				builder.AddAttribute(66, "class", ComponentsLinkClass("publish"));
				builder.AddAttribute(67, "id", "hamburger_menu_publish");
				builder.AddAttribute(68, "title", "Publish Components to a selected Repository");
				builder.AddAttribute(69, "href", "/packages/publish");
				builder.AddAttribute(70, "disabled", isQEA);
				builder.AddMarkupContent(71, "<i class=\"bi bi-upload\"></i>\r\n\t\t\t\t");
				builder.AddMarkupContent(72, "<span class=\"sidebar-label\">Publish</span>");
				builder.CloseElement();
				builder.CloseElement();
				builder.AddMarkupContent(73, "\r\n\t\t");

				// Import components
				builder.OpenElement(74, "li");
				builder.AddAttribute(75, "class", "nav-item sidebar-item px-2");
				builder.AddAttribute(76, "title", QeaTooltip);
				builder.OpenElement(77, "a");
				builder.AddAttribute(78, "class", ComponentsLinkClass("import"));
				builder.AddAttribute(79, "id", "hamburger_menu_import");
				builder.AddAttribute(80, "title", "Import Components from their Repository");
				builder.AddAttribute(81, "href", "/packages/import");
				builder.AddAttribute(82, "disabled", isQEA);
				builder.AddMarkupContent(83, "<i class=\"bi bi-download\"></i>\r\n\t\t\t\t");
				builder.AddMarkupContent(84, "<span class=\"sidebar-label\">Import</span>");
				builder.CloseElement();
				builder.CloseElement();
				builder.AddMarkupContent(85, "\r\n\t\t");

				// Revert components
				builder.OpenElement(86, "li");
				builder.AddAttribute(87, "class", "nav-item sidebar-item px-2");
				builder.AddAttribute(88, "title", QeaTooltip);
				builder.OpenElement(89, "a");
				builder.AddAttribute(90, "class", ComponentsLinkClass("revert"));
				builder.AddAttribute(91, "id", "hamburger_menu_revert");
				builder.AddAttribute(92, "title", "Revert local Modifications from Components");
				builder.AddAttribute(93, "href", "/packages/revert");
				builder.AddAttribute(94, "disabled", isQEA);
				builder.AddMarkupContent(95, "<i class=\"bi bi-arrow-counterclockwise\"></i>\r\n\t\t\t\t");
				builder.AddMarkupContent(96, "<span class=\"sidebar-label\">Revert</span>");
				builder.CloseElement();
				builder.CloseElement();
				builder.AddMarkupContent(97, "\r\n\t\t");

				// Configure repositories
				builder.OpenElement(98, "li");
				builder.AddAttribute(99, "class", "nav-item sidebar-item px-2");
				builder.AddAttribute(100, "title", QeaTooltip);
				builder.OpenElement(101, "a");
				builder.AddAttribute(102, "class", ComponentsLinkClass("configuration"));
				builder.AddAttribute(103, "href", "/configuration");
				builder.AddAttribute(104, "id", "hamburger_menu_configure");
				builder.AddAttribute(105, "title", "Configure Repositories");
				builder.AddAttribute(106, "disabled", isQEA);
				builder.AddMarkupContent(107, "<i class=\"bi bi-gear\"></i>\r\n\t\t\t\t");
				builder.AddMarkupContent(108, "<span class=\"sidebar-label\">Configure</span>");
				builder.CloseElement();
				builder.CloseElement();
			}

			builder.CloseElement();
		}

		/// <summary>
		/// Label content for the Dashboard NavLink. Its sequence numbers continue those of
		/// BuildRenderTree.
		/// </summary>
		private static void RenderDashboardContent(RenderTreeBuilder builder)
		{
			builder.AddMarkupContent(9, "<i class=\"bi bi-house\"></i>\r\n\t\t\t\t");
			builder.AddMarkupContent(10, "<span class=\"sidebar-label\">Dashboard</span>");
		}

		private static void RenderHistoryContent(RenderTreeBuilder builder)
		{
			builder.AddMarkupContent(19, "<i class=\"bi bi-clock-history\"></i>\r\n\t\t\t\t\t");
			builder.AddMarkupContent(20, "<span class=\"sidebar-label\">History</span>");
		}

		/// <summary>
		/// Same markup as RenderHistoryContent but with its own sequence numbers, matching the
		/// disabled branch.
		/// </summary>
		private static void RenderDisabledHistoryContent(RenderTreeBuilder builder)
		{
			builder.AddMarkupContent(28, "<i class=\"bi bi-clock-history\"></i>\r\n\t\t\t\t\t");
			builder.AddMarkupContent(29, "<span class=\"sidebar-label\">History</span>");
		}

		private static void RenderInconsistenciesContent(RenderTreeBuilder builder)
		{
			builder.AddMarkupContent(37, "<i class=\"bi bi-exclamation-circle\"></i>\r\n\t\t\t\t");
			builder.AddMarkupContent(38, "<span class=\"sidebar-label\">Inconsistencies</span>");
		}

		/// <summary>
		/// Passes the connection string as a file path. Util.ShowItemInFolder does nothing when no
		/// file exists at that path.
		/// </summary>
		private static void ShowInExplorer()
		{
			Util.ShowItemInFolder(App.StartupConfiguration.ConnectionString);
		}
	}
}
