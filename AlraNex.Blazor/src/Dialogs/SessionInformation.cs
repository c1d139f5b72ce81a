using System;
using System.Linq;
using System.Threading.Tasks;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Blazor.Base;
#endif
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models.Database;
using Telerik.Blazor.Components;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Blazor.Components.Base;
#endif
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using System.Collections.Concurrent;

namespace AlraNex.Blazor.Dialogs
{
	/// <summary>
	/// Dialog body for the active session: one tab per model version plus read-only fields for the
	/// selected version. Tab clicks and the Copy button trigger a re-render through EventCallback.
	/// </summary>
	public class SessionInformation : ComponentBase, IDisposable
	{
		[Parameter] 
		public BlazorAppContext? BlazorAppContext { get; set; }

		private IConfigurationItem? _currentItem;
		[Inject] 
		private ILogger<SessionInformation>? logger { get; set; }
		[Inject] 
		private IJSRuntime? JS { get; set; }
		
		/// <summary>
		/// Falls back to the first entry of ConfigurationList until a tab is clicked. The fallback
		/// is not stored, so it follows whatever list is current at each render. That list is
		/// unordered, so the default tab may not be the leftmost one, since the tabs are sorted.
		/// </summary>
		private IConfigurationItem? CurrentItem
		{
			get
			{
				if (_currentItem == null && Session != null)
				{
					return Session?.ConfigurationList.FirstOrDefault();
				}
				return _currentItem;
			}
			set
			{
				_currentItem = value;
			}
		}
		
		/// <summary>
		/// Drops the references so the dialog does not keep the context or the selected item alive.
		/// Any render or click handled after this would hit the null BlazorAppContext.
		/// </summary>
		void IDisposable.Dispose()
		{
			BlazorAppContext = null;
			_currentItem = null;
		}
		/// <summary>
		/// Re-queried on every access rather than cached, so the dialog follows a change of active
		/// session. It dereferences BlazorAppContext without a check, so the parameter must be set
		/// before rendering. It throws after Dispose has cleared it.
		/// </summary>
		private IAlraNexSession? Session
		{
			get { return BlazorAppContext.Context.SessionFileManager.GetActiveSessionContext(); }
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "id", "session_info");
			builder.AddAttribute(2, "style", "width: 650px;");

			RenderHeader(builder);
			RenderBody(builder);
			RenderFooter(builder);

			builder.CloseElement();
		}

		private void RenderHeader(RenderTreeBuilder builder)
		{
			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "modal-header position-relative with-tabs");

			builder.OpenElement(5, "ul");
			builder.AddAttribute(6, "class", "nav nav-tabs card-header-tabs position-absolute");
			if (Session != null)
			{
				// Tabs are sorted by DiffAndMergeVersion. The Merged version never gets a tab.
				// With ShowOnlyBranchA only version A gets one.
				foreach (var configItem in Session.ConfigurationList.OrderBy(config => config.DiffAndMergeVersion))
				{
					if (configItem.DiffAndMergeVersion == DiffAndMergeVersion.Output)
					{
						continue;
					}
					if (BlazorAppContext.Context.ShowOnlyBranchA && configItem.DiffAndMergeVersion != DiffAndMergeVersion.BranchA)
					{
						continue;
					}
					RenderTab(builder, configItem);
				}
			}
			builder.CloseElement();

			builder.AddMarkupContent(17, "<h4 class=\"dialog-title\" id=\"session_info_header\"><i class=\"bi bi-info\"></i> Session Details</h4>");

			builder.OpenElement(18, "button");
			builder.AddAttribute(19, "id", "session_info_close");
			builder.AddAttribute(20, "type", "button");
			builder.AddAttribute(21, "class", "btn-close");
			builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { BlazorAppContext.DialogService.CloseDialog(); }));
			builder.CloseElement();

			builder.CloseElement();
		}

		/// <summary>
		/// Called once per tab with the same sequence numbers 7–15. Blazor then matches the
		/// repeated tab elements by their order within the loop.
		/// </summary>
		private void RenderTab(RenderTreeBuilder builder, IConfigurationItem configItem)
		{
			string branch = DiffAndMergeVersionHelper.ToBranch(configItem.DiffAndMergeVersion).ToString();
			// Reference comparison: the tab is highlighted only when it is the same object
			// CurrentItem returns. Before any click, that is the ConfigurationList fallback.
			string active = CurrentItem == configItem ? "active" : "";

			builder.OpenElement(7, "li");
			builder.AddAttribute(8, "class", "nav-item");

			builder.OpenElement(9, "a");
			// The switch-to-<branch> class and the session_info_<branch> id use the lower-cased
			// branch name, so each visible tab gets a distinct id.
			builder.AddAttribute(10, "class", $"nav-link border-bottom-0 {active} switch-to-{branch.ToLower()}");
			builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { CurrentItem = configItem; }));
			builder.AddAttribute(12, "id", "session_info_" + branch.ToLower());

			builder.OpenElement(13, "span");
			builder.AddContent(14, "Version ");
			builder.AddContent(15, configItem.Alias ?? branch);
			builder.CloseElement();

			builder.CloseElement();
			builder.CloseElement();
		}

		private void RenderBody(RenderTreeBuilder builder)
		{
			builder.OpenElement(24, "div");
			builder.AddAttribute(25, "class", "modal-body p-4 pt-1");

			// Every field below reads CurrentItem without a null check. They rely on the active
			// session having at least one configuration.
			if (Session != null)
			{
				// Title with alias
				builder.OpenElement(26, "div");
				builder.AddAttribute(27, "class", "row my-3 mt-4");
				builder.OpenElement(28, "div");
				builder.AddAttribute(29, "class", "col");
				builder.AddMarkupContent(30, "<label for=\"session_info_title\" class=\"form-label\">Title</label>");
				builder.OpenElement(31, "div");
				builder.AddAttribute(32, "class", "input-group");
				builder.OpenElement(33, "span");
				builder.AddAttribute(34, "class", "input-group-text");
				builder.AddAttribute(35, "title", "Alias");
				builder.AddAttribute(36, "id", "session_info_alias");
				builder.OpenElement(37, "b");
				// A blank or whitespace alias shows the branch name instead, so the badge is never
				// empty.
				builder.AddContent(38, string.IsNullOrWhiteSpace(CurrentItem.Alias)
					? DiffAndMergeVersionHelper.ToBranch(CurrentItem.DiffAndMergeVersion).ToString()
					: CurrentItem.Alias);
				builder.CloseElement();
				builder.CloseElement();
				builder.OpenElement(40, "input");
				builder.AddAttribute(41, "id", "session_info_title");
				builder.AddAttribute(42, "title", "Title");
				builder.AddAttribute(43, "type", "text");
				builder.AddAttribute(44, "readonly", "readonly");
				builder.AddAttribute(45, "disabled");
				builder.AddAttribute(46, "class", "form-control");
				builder.AddAttribute(47, "value", string.IsNullOrWhiteSpace(CurrentItem.Title) ? "Unknown" : CurrentItem.Title);
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();

				// Model type
				builder.OpenElement(48, "div");
				builder.AddAttribute(49, "class", "row my-3 mt-4");
				builder.OpenElement(50, "div");
				builder.AddAttribute(51, "class", "col");
				builder.AddMarkupContent(52, "<label for=\"session_info_connection_type\" class=\"form-label\">Type</label>");
				builder.OpenElement(53, "div");
				builder.AddAttribute(54, "class", "input-group");
				builder.OpenElement(55, "span");
				builder.AddAttribute(56, "class", "input-group-text");
				builder.AddAttribute(57, "id", "basic-addon1");
				builder.OpenElement(58, "img");
				builder.AddAttribute(59, "src", "_content/AlraNex.Blazor/images/model-types/" + Utils.GetIcon(CurrentItem.Type?.Id));
				builder.AddAttribute(60, "width", "16");
				builder.CloseElement();
				builder.CloseElement();
				builder.OpenElement(62, "input");
				builder.AddAttribute(63, "id", "session_info_connection_type");
				builder.AddAttribute(64, "type", "text");
				builder.AddAttribute(65, "readonly", "readonly");
				builder.AddAttribute(66, "disabled");
				builder.AddAttribute(67, "class", "form-control");
				builder.AddAttribute(68, "value", string.IsNullOrWhiteSpace(CurrentItem.Type?.Title) ? "Unknown" : CurrentItem.Type.Title);
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();

				// Connection string with copy button
				builder.OpenElement(69, "div");
				builder.AddAttribute(70, "class", "row my-3 mt-4");
				builder.OpenElement(71, "div");
				builder.AddAttribute(72, "class", "col");
				builder.AddMarkupContent(73, "<label for=\"session_info_connection_string\" class=\"form-label\">Connection String</label>");
				builder.OpenElement(74, "div");
				builder.AddAttribute(75, "class", "input-group");
				builder.OpenElement(76, "input");
				builder.AddAttribute(77, "id", "session_info_connection_string");
				builder.AddAttribute(78, "type", "text");
				builder.AddAttribute(79, "class", "form-control animated");
				builder.AddAttribute(80, "readonly", "readonly");
				builder.AddAttribute(81, "disabled");
				builder.AddAttribute(82, "position-cursor-rightmost");
				builder.AddAttribute(83, "value", string.IsNullOrWhiteSpace(CurrentItem.DisplayedConnectionString) ? "Unknown" : CurrentItem.DisplayedConnectionString);
				builder.CloseElement();
				builder.OpenElement(85, "button");
				builder.AddAttribute(86, "class", "btn btn-default");
				builder.AddAttribute(87, "type", "button");
				builder.AddAttribute(88, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CopyConnectionString));
				builder.AddMarkupContent(89, "<i class=\"bi bi-clipboard\"></i>&nbsp;&nbsp;Copy");
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();

				// Details
				if (!string.IsNullOrEmpty(CurrentItem.Details?.Tooltip))
				{
					builder.OpenElement(90, "div");
					builder.AddAttribute(91, "class", "row my-3 mt-4");
					builder.OpenElement(92, "div");
					builder.AddAttribute(93, "class", "col");
					builder.AddMarkupContent(94, "<label for=\"session_info_details\" class=\"form-label\">Details</label>");
					builder.OpenElement(95, "div");
					builder.AddAttribute(96, "class", "input-group");
					builder.OpenElement(97, "textarea");
					builder.AddAttribute(98, "rows", "3");
					builder.AddAttribute(99, "id", "session_info_details");
					builder.AddAttribute(100, "type", "text");
					builder.AddAttribute(101, "class", "form-control animated");
					builder.AddAttribute(102, "readonly", "readonly");
					builder.AddAttribute(103, "disabled");
					builder.AddContent(104, CurrentItem.Details.Tooltip);
					builder.CloseElement();
					builder.CloseElement();
					builder.CloseElement();
					builder.CloseElement();
				}

				// With ShowOnlyBranchA set, the additional information and the session type are
				// hidden along with the other tabs.
				if (!BlazorAppContext.Context.ShowOnlyBranchA)
				{
					// Additional information
					if (!string.IsNullOrWhiteSpace(CurrentItem?.Details?.AdditionalInformation))
					{
						builder.OpenElement(105, "div");
						builder.AddAttribute(106, "class", "row my-3 mt-4");
						builder.OpenElement(107, "div");
						builder.AddAttribute(108, "class", "col");
						builder.AddMarkupContent(109, "<label for=\"session_info_additional_info\" class=\"form-label\">Details</label>");
						builder.OpenElement(110, "div");
						builder.AddAttribute(111, "class", "input-group");
						builder.OpenElement(112, "textarea");
						builder.AddAttribute(113, "id", "session_info_additional_info");
						// The row count is derived from the same text shown here, so the box grows
						// to at most three lines.
						builder.AddAttribute(114, "rows", GetRows());
						builder.AddAttribute(115, "class", "form-control animated");
						builder.AddAttribute(116, "readonly", "readonly");
						builder.AddAttribute(117, "disabled");
						// Trimmed so leading or trailing blank lines do not add empty rows to the
						// box.
						builder.AddContent(118, CurrentItem.Details.AdditionalInformation.Trim());
						builder.CloseElement();
						builder.CloseElement();
						builder.CloseElement();
						builder.CloseElement();
					}

					// Session type
					bool isThreeWay = Session != null && Session.IsThreeWaySession;
					builder.OpenElement(119, "div");
					builder.AddAttribute(120, "class", "row my-3 mt-4");
					builder.OpenElement(121, "div");
					builder.AddAttribute(122, "class", "col");
					builder.AddMarkupContent(123, "<label for=\"session_info_three_way\" class=\"form-label\">Session Type</label>");
					builder.OpenElement(124, "div");
					builder.AddAttribute(125, "class", "input-group");
					builder.OpenElement(126, "span");
					builder.AddAttribute(127, "class", "input-group-text");
					builder.OpenElement(128, "i");
					builder.AddAttribute(129, "class", "bi " + (isThreeWay ? "bi-3-circle" : "bi-2-circle"));
					builder.CloseElement();
					builder.CloseElement();
					builder.OpenElement(131, "input");
					builder.AddAttribute(132, "id", "session_info_three_way");
					builder.AddAttribute(133, "type", "text");
					builder.AddAttribute(134, "readonly", "readonly");
					builder.AddAttribute(135, "disabled");
					builder.AddAttribute(136, "class", "form-control");
					builder.AddAttribute(137, "value", isThreeWay ? "Three-Way" : "Two-Way");
					builder.CloseElement();
					builder.CloseElement();
					builder.CloseElement();
					builder.CloseElement();
				}
			}

			builder.CloseElement();
		}

		private void RenderFooter(RenderTreeBuilder builder)
		{
			builder.OpenElement(139, "div");
			builder.AddAttribute(140, "class", "modal-footer");
			builder.OpenElement(141, "button");
			builder.AddAttribute(142, "type", "button");
			builder.AddAttribute(143, "class", "btn btn-default m-0 ms-auto close");
			builder.AddAttribute(144, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { BlazorAppContext.DialogService.CloseDialog(); }));
			builder.AddContent(145, "Close");
			builder.CloseElement();
			builder.CloseElement();
		}
		
		/// <summary>
		/// Copy and animation are in separate try blocks, so a failed clipboard call still runs the
		/// animation. The success toast is shown even when either JS call has thrown and only been
		/// logged.
		/// </summary>
		private async Task CopyConnectionString() {
			try {
				// Copy connection string
				await JS.InvokeVoidAsync("AlraNex.Helper.copyTextToClipboard", CurrentItem.DisplayedConnectionString);
			}
			catch (Exception e) {
				logger.LogWarning(e, e.Message);
			}
			
			try {
				// Animate the element
				await JS.InvokeVoidAsync("AlraNex.Helper.animateControl", "#session_info_connection_string", "success");
			}
			catch (Exception e) {
				logger.LogWarning(e, e.Message);
			}
			await BlazorAppContext.ToastService.ShowSuccess("Successfully copied to clipboard.", "Success", true);
		}
		
		private const int MinimumRowCount = 3;
		/// <summary>
		/// Returns the line count capped at MinimumRowCount. For example, "a\nb" gives 2 rows and
		/// five lines give 3. Empty or whitespace text gives 3.
		/// </summary>
		private int GetRows()
		{
			if (!string.IsNullOrWhiteSpace(CurrentItem?.Details?.AdditionalInformation))
			{
				try
				{
					// Counts '\n' only, so "\r\n" line endings give the same count as "\n".
					return Math.Min(MinimumRowCount, CurrentItem.Details.AdditionalInformation.Split('\n').Count());
				}
				catch (Exception e)
				{
					logger.LogWarning(e, e.Message);
				}
			}
			return MinimumRowCount;
		}
	}
}
