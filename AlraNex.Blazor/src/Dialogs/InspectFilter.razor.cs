/*
 * Shows one saved filter in a modal dialog and, for private filters, lets the user edit its query.
 * OnInitializedAsync picks the elements or diagrams view model from Context.QueryMode. The first
 * OnAfterRenderAsync derives the filter target and calls Refresh, which reads
 * BlazorAppContext.InspectedFilter and fills every displayed field, including the resolved query
 * and the "Used By" list. Refresh then re-renders through the hand-built render tree. Links in the
 * "Used By" list and SaveQuery both end in Refresh, so all displayed state is always rebuilt from
 * BlazorAppContext rather than patched in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using AlraNex.Backend.DataContracts.Models.UserSavedFilters;
using AlraNex.Blazor.Models.Dialogs;
using AlraNex.Blazor.Models.Impacted;
using AlraNex.Blazor.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Telerik.Blazor.Components;

namespace AlraNex.Blazor.Dialogs;

public class InspectFilter : ComponentBase, IDisposable
{
	[Parameter]
	public BlazorAppContext BlazorAppContext { get; set; } = null!;

	[Parameter]
	public FilterDialogContext? Context { get; set; }

	[Inject]
	private ILogger<InspectFilter> logger { get; set; } = null!;

	[Inject]
	private IJSRuntime JS { get; set; } = null!;

	/// <summary>
	/// Elements or diagrams view model chosen in OnInitializedAsync; read on first render to derive
	/// _filterTarget, and used by SaveQuery to rerun the search.
	/// </summary>
	private ImpactedVm? _impacted;

	/// <summary>
	/// Set once on first render: Element mode maps to ImpactedElements, and any other mode maps to
	/// ImpactedDiagrams; passed to every FilterService delete and save call.
	/// </summary>
	private UserSavedFilter.FilterTarget _filterTarget;

	/// <summary>
	/// Assigned by the component reference capture in BuildRenderTree, so it stays null until the
	/// text area has rendered once; EditQuery focuses it.
	/// </summary>
	private TelerikTextArea? TextAreaQuery { get; set; } = null!;

	private bool IsPrivateFilter { get; set; }

	private bool IsPublicFilter { get; set; }

	/// <summary>
	/// True only when the whitespace-normalized resolved text differs from the raw stored query, so
	/// a query that differs only in spacing also shows the resolved section.
	/// </summary>
	private bool ShowResolvedQuery { get; set; }

	private UserSavedFilter? Filter { get; set; } = null!;

	private string ResolvedQuery { get; set; } = null!;

	private bool IsEditMode { get; set; } = false;

	/// <summary>
	/// Two-way bound to the query text area; it holds unsaved edits until SaveQuery or
	/// CancelQueryEditing resets it to Filter.Query.
	/// </summary>
	private string FilterQuery { get; set; } = null!;

	private Dependencies dependencies = new();

	/// <summary>
	/// The integer sequence numbers mark source positions for Blazor's diffing and must stay fixed
	/// literals; the loop can reuse 117 to 124 for every item because they mark the same position.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "id", "filter_dialog");
		builder.AddAttribute(2, "class", "filter");
		builder.AddAttribute(3, "style", "width: 650px;");

		// Header
		builder.OpenElement(4, "div");
		builder.AddAttribute(5, "class", "modal-header position-relative");
		builder.OpenElement(6, "h4");
		builder.AddAttribute(7, "class", "dialog-title");
		builder.AddAttribute(8, "id", "session_info_header");
		builder.AddMarkupContent(9, "<i class=\"bi bi-funnel\"></i>\n\t\t\t");
		builder.OpenElement(10, "span");
		builder.AddContent(11, "Inspect ");
		// Private takes precedence over Public; a filter that is neither gives "Inspect  Filter"
		// with an empty middle word.
		builder.AddContent(12, IsPrivateFilter ? "Private" : IsPublicFilter ? "Public" : "");
		builder.AddContent(13, " Filter");
		builder.CloseElement();
		builder.CloseElement();
		builder.AddMarkupContent(14, "\n\n\t\t\n\t\t");
		builder.OpenElement(15, "button");
		builder.AddAttribute(16, "type", "button");
		builder.AddAttribute(17, "class", "btn-close");
		builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BlazorAppContext.DialogService.CloseDialog()));
		builder.CloseElement();
		builder.CloseElement();
		builder.AddMarkupContent(19, "\n\n\t");

		// Body
		builder.OpenElement(20, "div");
		builder.AddAttribute(21, "class", "modal-body p-4 pt-1");
		// Filter is null until the first Refresh, so the first render draws only the header and
		// footer, with an empty body.
		if (Filter != null)
		{
			if (!string.IsNullOrWhiteSpace(Filter.Name))
			{
				builder.OpenElement(22, "div");
				builder.AddAttribute(23, "class", "row mt-4");
				builder.OpenElement(24, "div");
				builder.AddAttribute(25, "class", "col");
				builder.AddMarkupContent(26, "<label for=\"filter_name\" class=\"form-label\" title=\"The id used to reference this filter in the search box\">Filter Id</label>\n\t\t\t\t\t\t");
				builder.OpenElement(27, "input");
				builder.AddAttribute(28, "id", "filter_name");
				builder.AddAttribute(29, "type", "text");
				builder.AddAttribute(30, "class", "form-control");
				builder.AddAttribute(31, "placeholder", "Name");
				builder.AddAttribute(32, "value", Filter.Name);
				builder.AddAttribute(33, "title", "The id used to reference this filter in the search box");
				builder.AddAttribute(34, "readonly", "readonly");
				builder.AddAttribute(35, "disabled");
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
			}

			builder.OpenElement(36, "div");
			// Bottom margin is added only when no edit-button row follows beneath the query.
			builder.AddAttribute(37, "class", "row mt-4 " + (IsPrivateFilter ? "" : "mb-3"));
			builder.OpenElement(38, "div");
			builder.AddAttribute(39, "class", "col");
			builder.AddMarkupContent(40, "<label for=\"filter_query\" class=\"form-label\" title=\"The query of this filter\">Filter Query</label>\n\t\t\t\t\t");
			builder.OpenElement(41, "div");
			builder.AddAttribute(42, "class", "input-group");
			builder.OpenComponent<TelerikTextArea>(43);
			builder.AddComponentParameter(44, "Id", "filter_query");
			builder.AddComponentParameter(45, "Class", "form-control");
			builder.AddComponentParameter(46, "Title", "The query of this filter");
			builder.AddComponentParameter(47, "Placeholder", "Query");
			builder.AddComponentParameter(48, "Cols", (int?)40);
			builder.AddComponentParameter(49, "Rows", (int?)5);
			// ReadOnly and Enabled both follow IsEditMode, so the area is editable only between
			// EditQuery and Save or Cancel.
			builder.AddComponentParameter(50, "ReadOnly", !IsEditMode);
			builder.AddComponentParameter(51, "Enabled", IsEditMode);
			builder.AddComponentParameter(52, "Value", FilterQuery);
			builder.AddComponentParameter(53, "ValueChanged", EventCallback.Factory.Create<string>(this, value => FilterQuery = value));
			builder.AddComponentParameter(54, "ValueExpression", (Expression<Func<string>>)(() => FilterQuery));
			builder.AddComponentReferenceCapture(55, component => TextAreaQuery = (TelerikTextArea)component);
			builder.CloseComponent();
			builder.AddMarkupContent(56, "\n\t\t\t\t\t\t");
			builder.OpenElement(57, "button");
			builder.AddAttribute(58, "type", "button");
			builder.AddAttribute(59, "class", "btn btn-default");
			// Copies the stored Filter.Query, not the possibly edited FilterQuery text.
			builder.AddAttribute(60, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CopyQuery(Filter.Query, "#filter_query")));
			builder.AddMarkupContent(61, "<i class=\"bi bi-clipboard\"></i>&nbsp;Copy");
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();

			// Edit controls appear only for private filters; SaveQuery goes through the private
			// delete and save calls.
			if (IsPrivateFilter)
			{
				builder.OpenElement(62, "div");
				builder.AddAttribute(63, "class", "row mt-1 mb-3");
				builder.OpenElement(64, "div");
				builder.AddAttribute(65, "class", "col");
				builder.OpenElement(66, "div");
				builder.AddAttribute(67, "class", "input-group");
				// Outside edit mode a single Edit button is shown; inside it, a Save and Cancel
				// pair replaces it.
				if (!IsEditMode)
				{
					builder.OpenElement(68, "button");
					builder.AddAttribute(69, "type", "button");
					builder.AddAttribute(70, "class", "btn btn-default");
					builder.AddAttribute(71, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, EditQuery));
					builder.AddMarkupContent(72, "<i class=\"bi bi-pen\"></i>&nbsp;Edit Query");
					builder.CloseElement();
				}
				else
				{
					builder.OpenElement(73, "button");
					builder.AddAttribute(74, "type", "button");
					builder.AddAttribute(75, "class", "btn btn-default");
					builder.AddAttribute(76, "title", "Save Query");
					builder.AddAttribute(77, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SaveQuery));
					builder.AddMarkupContent(78, "<i class=\"bi bi-check-lg\"></i>");
					builder.CloseElement();
					builder.AddMarkupContent(79, "\n\t\t\t\t\t\t\t\t");
					builder.OpenElement(80, "button");
					builder.AddAttribute(81, "type", "button");
					builder.AddAttribute(82, "class", "btn btn-default");
					builder.AddAttribute(83, "title", "Cancel");
					builder.AddAttribute(84, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CancelQueryEditing));
					builder.AddMarkupContent(85, "<i class=\"bi bi-x-lg\"></i>");
					builder.CloseElement();
				}
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
			}

			if (ShowResolvedQuery)
			{
				builder.OpenElement(86, "div");
				builder.AddAttribute(87, "class", "row mt-4 mb-3");
				builder.OpenElement(88, "div");
				builder.AddAttribute(89, "class", "col");
				builder.AddMarkupContent(90, "<label for=\"resolved_filter_query\" class=\"form-label\" title=\"The effective query used when applying this filter\">Resolved Query</label>\n\t\t\t\t\t\t");
				builder.OpenElement(91, "div");
				builder.AddAttribute(92, "class", "input-group");
				builder.OpenElement(93, "textarea");
				builder.AddAttribute(94, "id", "resolved_filter_query");
				builder.AddAttribute(95, "class", "form-control");
				builder.AddAttribute(96, "title", "The effective query used when applying this filter");
				builder.AddAttribute(97, "placeholder", "Resolved Query");
				builder.AddAttribute(98, "cols", "40");
				builder.AddAttribute(99, "rows", "5");
				builder.AddAttribute(100, "spellcheck", "false");
				builder.AddAttribute(101, "readonly", "readonly");
				builder.AddAttribute(102, "disabled");
				builder.AddContent(103, ResolvedQuery);
				builder.CloseElement();
				builder.AddMarkupContent(104, "\n\t\t\t\t\t\t\t");
				builder.OpenElement(105, "button");
				builder.AddAttribute(106, "type", "button");
				builder.AddAttribute(107, "class", "btn btn-default");
				builder.AddAttribute(108, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CopyQuery(ResolvedQuery, "#resolved_filter_query")));
				builder.AddMarkupContent(109, "<i class=\"bi bi-clipboard\"></i>&nbsp;Copy");
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
			}

			// The "Used By" section renders only when RefreshDependencies found at least one
			// filter referencing this one.
			if (dependencies != null && dependencies.All != null && dependencies.All.Any())
			{
				builder.OpenElement(110, "div");
				builder.AddAttribute(111, "class", "row mt-4 mb-3");
				builder.OpenElement(112, "div");
				builder.AddAttribute(113, "class", "col");
				builder.AddMarkupContent(114, "<label for=\"resolved_filter_query\" class=\"form-label\" title=\"Other filters using this filter\">Used By</label>\n\t\t\t\t\t\t");
				builder.OpenElement(115, "ul");
				builder.AddAttribute(116, "id", "filter_dependencies");
				// Entries are grouped by visibility in enum declaration order, and each visibility
				// label is printed with its entry.
				foreach (FilterService.Visibility visibility in Enum.GetValues(typeof(FilterService.Visibility)))
				{
					foreach (var dependency in dependencies.Get(visibility)!)
					{
						builder.OpenElement(117, "li");
						builder.OpenElement(118, "a");
						builder.AddAttribute(119, "title", "Inspect");
						// foreach gives each iteration its own variable, so each link inspects its
						// own dependent filter.
						builder.AddAttribute(120, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ShowFilter(dependency)));
						builder.AddContent(121, dependency.Name);
						builder.AddContent(122, " (");
						builder.AddContent(123, visibility.ToString());
						builder.AddContent(124, " Filter)");
						builder.CloseElement();
						builder.CloseElement();
					}
				}
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
			}
		}
		builder.CloseElement();
		builder.AddMarkupContent(125, "\n\n\t");

		// Footer
		builder.OpenElement(126, "div");
		builder.AddAttribute(127, "class", "modal-footer");
		// Shown only for named filters. The copied text is "Name;Query", so name "open" with query
		// "status:open" becomes "open;status:open".
		if (!string.IsNullOrWhiteSpace(Filter?.Name))
		{
			builder.OpenElement(128, "button");
			builder.AddAttribute(129, "type", "button");
			builder.AddAttribute(130, "class", "btn btn-default btn-lg m-0 me-auto");
			builder.AddAttribute(131, "id", "copy_id_query");
			builder.AddAttribute(132, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CopyIdAndQuery));
			builder.AddAttribute(133, "title", "Copies '" + Filter!.Name + ";" + Filter.Query + "'' to the clipboard for usage in the .csv file");
			builder.AddMarkupContent(134, "<i class=\"bi bi-clipboard\"></i>&nbsp;&nbsp;Copy Id + Query\n\t\t\t");
			builder.CloseElement();
		}
		builder.OpenElement(135, "button");
		builder.AddAttribute(136, "type", "button");
		builder.AddAttribute(137, "class", "btn btn-default right");
		builder.AddAttribute(138, "id", "edit_filter_close");
		builder.AddAttribute(139, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Close));
		builder.AddContent(140, "Close");
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();
	}

	/// <summary>
	/// Drops references to the context, view model and filter data when the component is disposed.
	/// </summary>
	void IDisposable.Dispose()
	{
		BlazorAppContext = null!;
		_impacted = null;
		Filter = null;
		ResolvedQuery = null!;
		dependencies = null!;
	}

	/// <summary>
	/// OnInitializedAsync has already set _impacted by now; Refresh ends with StateHasChanged,
	/// which triggers a second render that shows the filter.
	/// </summary>
	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		if (firstRender)
		{
			_filterTarget = _impacted!.Mode == AlraNex.Backend.DataContracts.Models.QueryMode.Element
				? UserSavedFilter.FilterTarget.ImpactedElements
				: UserSavedFilter.FilterTarget.ImpactedDiagrams;
			Refresh();
		}

		await base.OnAfterRenderAsync(firstRender);
	}

	/// <summary>
	/// Context must be set by the caller. Element mode uses ImpactedElements, and any other mode
	/// uses ImpactedDiagrams.
	/// </summary>
	protected override async Task OnInitializedAsync()
	{
		_impacted = Context!.QueryMode == AlraNex.Backend.DataContracts.Models.QueryMode.Element
			? BlazorAppContext.ImpactedElements
			: BlazorAppContext.ImpactedDiagrams;
		await base.OnInitializedAsync();
	}

	private void Close()
	{
		BlazorAppContext.DialogService.CloseDialog();
	}

	/// <summary>
	/// Replaces the inspected filter on the app context, then Refresh reloads everything from it,
	/// discarding any unsaved query edit.
	/// </summary>
	private void ShowFilter(UserSavedFilter filter)
	{
		BlazorAppContext.InspectedFilter = filter;
		Refresh();
	}

	private async Task CopyIdAndQuery()
	{
		await CopyQuery(Filter!.Name + ";" + Filter.Query, "copy_id_query");
	}

	/// <summary>
	/// Copies the text through a JS helper, then animates the element matched by cssSelector. A JS
	/// failure is only logged, and the success toast follows the try block, so it is shown even
	/// after a failure.
	/// </summary>
	private async Task CopyQuery(string query, string cssSelector)
	{
		try
		{
			await JS.InvokeVoidAsync("AlraNex.Helper.copyTextToClipboard", query);
			await JS.InvokeVoidAsync("AlraNex.Helper.animateControl", cssSelector, "success");
		}
		catch (Exception e)
		{
			logger.LogWarning(e, e.Message);
		}

		await BlazorAppContext.ToastService.ShowSuccess("Successfully copied query to clipboard.", "Copy Success");
	}

	/// <summary>
	/// The focus call is scheduled as an unawaited continuation 150 ms later, so this handler
	/// returns and the re-render that enables the text area happens before the focus; CS4014 is
	/// suppressed because that task is not awaited.
	/// </summary>
	private void EditQuery()
	{
		IsEditMode = true;
#pragma warning disable CS4014
		Task.Delay(150).ContinueWith(t => TextAreaQuery!.FocusAsync());
#pragma warning restore CS4014
	}

	/// <summary>
	/// If the text is unchanged, this only leaves edit mode. Otherwise it replaces the stored
	/// private filter, reruns the search and reloads the tree on success, or restores the old query
	/// on failure. Any exception is logged, and because CancelQueryEditing and Refresh sit inside
	/// the try, edit mode then stays on.
	/// </summary>
	private async Task SaveQuery()
	{
		try
		{
			if (FilterQuery != Filter!.Query)
			{
				var oldQuery = Filter.Query;
				// The old entry is deleted before the filter object's query is changed and saved
				// again under the same target.
				BlazorAppContext.FilterService.DeletePrivateFilter(_filterTarget, Filter);
				Filter.Query = FilterQuery;
				var status = BlazorAppContext.FilterService.SavePrivateFilter(_filterTarget, Filter);
				if (status.State == SaveFilterStatus.Status.Successful)
				{
					// The search box receives the new raw query text, not the filter name.
					_impacted!.FilterString = FilterQuery;
					_impacted.RefreshPendingChange();
					await _impacted.PerformSearch(1);

					BlazorAppContext.LoadService.ReloadTreeViewer();
					
					// Wait for the search results from the UI controls to avoid a race-condition between PerformSearch (user) and PerformSearch (reload)
					await _impacted.ShowSuccessInSearchBox();
					await BlazorAppContext.ToastService.ShowSuccess(status.GetMessage(), "Saved Filter Successfully");
				}
				else
				{
					// The filter was already deleted above, so the old query is saved back to keep
					// the filter stored after a failed save.
					Filter.Query = oldQuery;
					BlazorAppContext.FilterService.SavePrivateFilter(_filterTarget, Filter);
					await BlazorAppContext.ToastService.ShowWarning(status.GetMessage(), "Save Filter Warning");
				}
			}

			CancelQueryEditing();
			Refresh();
		}
		catch (Exception e)
		{
			logger.LogWarning(e, e.Message);
		}
	}

	/// <summary>
	/// Leaves edit mode and throws away typed text by resetting it to the stored query; a null
	/// Filter is logged rather than thrown.
	/// </summary>
	private void CancelQueryEditing()
	{
		try
		{
			IsEditMode = false;
			FilterQuery = Filter!.Query;
		}
		catch (Exception e)
		{
			logger.LogWarning(e, e.Message);
		}
	}

	/// <summary>
	/// Requires InspectedFilter to be non-null. It recomputes every field the dialog shows, leaves
	/// edit mode, rebuilds dependencies and requests a render.
	/// </summary>
	public void Refresh()
	{
		BlazorAppContext context = BlazorAppContext;
		Filter = context.InspectedFilter;
		// Resolution uses IsInspectedElementsFilter from the context, not _filterTarget.
		ResolvedQuery = BlazorAppContext.FilterService.Resolve(Filter.Query, context.IsInspectedElementsFilter);
		// Trims the text and collapses each whitespace run to one space, so " a  AND\n b " becomes
		// "a AND b".
		ResolvedQuery = Regex.Replace(ResolvedQuery.Trim(), @"\s+", " ");
		ShowResolvedQuery = Filter.Query != ResolvedQuery;
		IsPrivateFilter = BlazorAppContext.FilterService.IsPrivateFilter(context.InspectedFilter);
		IsPublicFilter = BlazorAppContext.FilterService.IsPublicFilter(context.InspectedFilter);
		FilterQuery = Filter.Query;
		IsEditMode = false;
		RefreshDependencies();
		StateHasChanged();
	}

	/// <summary>
	/// Finds every other filter whose query contains this filter's name as a plain substring,
	/// across all visibilities, for the current elements-or-diagrams kind. For example, the name
	/// "open" also matches a query containing "reopened". An unnamed filter gets an empty list.
	/// </summary>
	private void RefreshDependencies()
	{
		dependencies.Clear();
		if (!string.IsNullOrWhiteSpace(Filter!.Name))
		{
			foreach (FilterService.Visibility visibility in Enum.GetValues(typeof(FilterService.Visibility)))
			{
				foreach (var f in BlazorAppContext.FilterService.Get(visibility).Get(BlazorAppContext.IsInspectedElementsFilter).Values)
				{
					// Reference inequality excludes the inspected filter itself from its own
					// dependents.
					if (Filter != f && f.Query.Contains(Filter.Name))
					{
						dependencies.Get(visibility)!.Add(f);
						dependencies.All.Add(f);
					}
				}
			}
		}
	}

	/// <summary>
	/// Holds dependent filters per visibility plus the combined All list, which the render tree
	/// uses to decide whether the section appears.
	/// </summary>
	private class Dependencies
	{
		public List<UserSavedFilter> PrivateFilters { get; set; } = new List<UserSavedFilter>();
		public List<UserSavedFilter> PublicFilters { get; set; } = new List<UserSavedFilter>();
		public List<UserSavedFilter> All { get; set; } = new List<UserSavedFilter>();

		/// <summary>
		/// Returns the list for Private or Public and null for any other visibility value.
		/// </summary>
		public List<UserSavedFilter>? Get(FilterService.Visibility visibility)
		{
			return visibility switch
			{
				FilterService.Visibility.Private => PrivateFilters,
				FilterService.Visibility.Public => PublicFilters,
				_ => null
			};
		}

		public void Clear()
		{
			PrivateFilters.Clear();
			PublicFilters.Clear();
			All.Clear();
		}
	}
}
