/*
 * Shows the properties of one selected element as a Blazor component built by hand in
 * BuildRenderTree, with a title bar, per-branch diff-state columns and a table of property groups.
 * On first render it hands a .NET reference to a JavaScript PropertyViewer module and subscribes
 * to load, refresh and reset events on BlazorAppContext's services; Dispose removes those
 * handlers. A load resets the shared PropertyViewerElement, fills it through PropertiesService and
 * re-renders. Three toggle flags (Modified, Set, All) decide which sections, group headers and
 * rows are drawn, and the Session perspective (merge or diff) decides the column layout and
 * whether a merged column appears.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Blazor.Models.PropertyViewer;
using System.Web;
using System.Linq.Expressions;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models.Configurations;
using AlraNex.Backend.DataContracts.Models.Responses;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.DiffAndMerge.DataContracts.Model;
using System.Diagnostics.Metrics;
using AlraNex.DiffAndMerge.Implementation.Utils;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace AlraNex.Blazor.Properties;

public class PropertyViewer : ComponentBase, IDisposable
{
	#region Parameters

	/// <summary>
	/// Supplies every service and data source used here: load and refresh events, impacted elements
	/// and diagrams, the properties service and the session context.
	/// </summary>
	[Parameter] public BlazorAppContext BlazorAppContext { get; set; }

	#endregion

	#region Dependency Injection

	[Inject] private ILogger<PropertyViewer> logger { get; set; }
	[Inject] private IJSRuntime JS { get; set; }

	#endregion

	#region Statics
	/// <summary>
	/// Branches drawn as diff-state columns by the loop in BuildRenderTree; Dispose sets this to
	/// null.
	/// </summary>
	private Branch[] branchIds = new Branch[] { Branch.A, Branch.B };
	#endregion

	#region Variables
	/// <summary>
	/// The one element model this component renders. OnInitialized creates it, and each Load resets
	/// and refills it rather than replacing it.
	/// </summary>
	private PropertyViewerElement element = null;
	DotNetObjectReference<PropertyViewer> objRef;
	/// <summary>
	/// Filter flags bound to the three toggle buttons. Only Modified starts selected, so a new
	/// viewer shows changed properties until the user picks another filter.
	/// </summary>
	private bool showChangedOnly = true;
	private bool showFilterInfo = false;
	private bool showAll = false;
	private bool showSetOnly = false;
	#endregion

	#region Properties

	/// <summary>
	/// Falls back from the element info's DiffName to a non-blank Guid and then to an empty string;
	/// with no info and Guid "abc" the title is "abc".
	/// </summary>
	private string Title
	{
		get
		{
			return element.ElementInfo?.DiffName ?? (!string.IsNullOrWhiteSpace(element.Guid) ? element.Guid : "");
		}
	}

	#endregion

	#region Rendering

	/// <summary>
	/// Sequence numbers are fixed literals so Blazor's diffing can match frames across renders;
	/// reuse inside loops is normal, but each call site must keep its own constant.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// Computed once per render and passed to every PropertyRow, so the title icon and the rows
		// agree.
		bool conflicted = IsShownAsConflicted();

		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "id", "property_viewer");
		builder.AddAttribute(2, "class", "ui-layout-south " + GetColumnClass());

		builder.OpenElement(3, "div");
		builder.AddAttribute(4, "class", "ui-layout-north");
		builder.OpenElement(5, "div");
		builder.AddAttribute(6, "class", "panel panel-toggleable");
		builder.AddAttribute(7, "style", "display:block");
		builder.OpenElement(8, "div");
		builder.AddAttribute(9, "class", "panel-heading text-center property-viewer-titlebar");

		builder.OpenElement(10, "div");
		builder.AddAttribute(11, "id", "filter_mode");
		builder.OpenComponent<TelerikButtonGroup>(12);
		builder.AddComponentParameter(13, "SelectionMode", ButtonGroupSelectionMode.Single);
		// In Single selection mode each button's SelectedChanged writes back only its own flag;
		// the EventCallback targets this component, which then re-renders with the new filter.
		builder.AddAttribute(14, "ChildContent", (RenderFragment)(group =>
		{
			group.OpenComponent<ButtonGroupToggleButton>(15);
			group.AddComponentParameter(16, "class", "modified");
			group.AddComponentParameter(17, "Selected", showChangedOnly);
			group.AddComponentParameter(18, "SelectedChanged", EventCallback.Factory.Create<bool>(this, value => showChangedOnly = value));
			group.AddAttribute(19, "ChildContent", (RenderFragment)(content => content.AddContent(20, "Modified")));
			group.CloseComponent();
			group.AddMarkupContent(21, "\n");

			group.OpenComponent<ButtonGroupToggleButton>(22);
			group.AddComponentParameter(23, "class", "set");
			group.AddComponentParameter(24, "Selected", showSetOnly);
			group.AddComponentParameter(25, "SelectedChanged", EventCallback.Factory.Create<bool>(this, value => showSetOnly = value));
			group.AddAttribute(26, "ChildContent", (RenderFragment)(content => content.AddContent(27, "Set")));
			group.CloseComponent();
			group.AddMarkupContent(28, "\n");

			group.OpenComponent<ButtonGroupToggleButton>(29);
			group.AddComponentParameter(30, "class", "all");
			group.AddComponentParameter(31, "Selected", showAll);
			group.AddComponentParameter(32, "SelectedChanged", EventCallback.Factory.Create<bool>(this, value => showAll = value));
			group.AddAttribute(33, "ChildContent", (RenderFragment)(content => content.AddContent(34, "All")));
			group.CloseComponent();
		}));
		builder.CloseComponent();
		builder.CloseElement();
		builder.AddMarkupContent(35, "\n");

		builder.OpenElement(36, "span");
		builder.AddAttribute(37, "title", Title);
		// The "empty" class is added only when the title is blank.
		builder.AddAttribute(38, "class", "text-ellipsis " + (string.IsNullOrWhiteSpace(Title) ? "empty" : ""));
		builder.AddAttribute(39, "id", "property_viewer_title");
		IChangeVm info = element.ElementInfo;
		if (info != null)
		{
			if (info is ChangedElementsVm changedVm)
			{
				builder.OpenElement(40, "img");
				builder.AddAttribute(41, "width", "16");
				// Icon paths are resolved under the static-asset path of the AlraNex.Blazor
				// library.
				builder.AddAttribute(42, "src", "_content/AlraNex.Blazor/" + info.IconPath);
				builder.AddAttribute(43, "title", info.IconClass);
				builder.AddAttribute(44, "class", "me-1 " + (changedVm.IsIconHorizontallyFlipped ? "flipped-horizontally" : ""));
				builder.CloseElement();
			}
			if (conflicted)
			{
				builder.OpenElement(45, "span");
				builder.AddAttribute(46, "class", "conflicts conflicts-icon");
				builder.AddAttribute(47, "title", BlazorAppContext.ImpactedService.GetTooltipForConflictedIcon(info));
				builder.AddMarkupContent(48, "<i class=\"bi bi-exclamation-diamond-fill\"></i>");
				builder.CloseElement();
			}
		}
		builder.OpenElement(49, "span");
		builder.AddAttribute(50, "style", "vertical-align: text-top;");
		// A blank title shows nothing while loading and "(nothing selected)" otherwise.
		builder.AddContent(51, !string.IsNullOrWhiteSpace(Title) ? Title : element.IsLoading ? "" : "(nothing selected)");
		builder.CloseElement();
		// The info icon appears when the last Load found the element missing from every impacted
		// list while a filter was active.
		if (showFilterInfo)
		{
			builder.AddMarkupContent(52, "<span class=\"darkgray\" title=\"This element may not appear in the list of impacted elements / diagrams because a filter is active\"><i class=\"bi bi-info-circle\"></i></span>");
		}
		builder.CloseElement();
		builder.CloseElement();
		builder.AddMarkupContent(53, "\n");

		builder.OpenElement(54, "div");
		builder.AddAttribute(55, "class", "details");
		// branchIds holds only A and B, so the Branch.Merged skip below never fires here; the merge
		// column is drawn separately after this loop with a badge instead of diff states.
		foreach (Branch branch in branchIds)
		{
			if (branch == Branch.Merged && IsDiffMode())
				continue;
			// Showing only branch A drops the B column, which leaves a single column that matches
			// the "one-column" class.
			if (BlazorAppContext.Context.ShowOnlyBranchA && (branch == Branch.B || branch == Branch.Merged))
				continue;

			// Details for a branch may be null; the list is then left empty, and the
			// null-conditional below also skips the moved entry.
			var details = element.ElementDetails[branch];
			builder.OpenElement(56, "div");
			builder.AddAttribute(57, "class", "details-branch details-branch-" + branch.ToString());
			builder.OpenElement(58, "ul");
			builder.AddAttribute(59, "class", "undecorated");
			if (details != null)
			{
				foreach (ElementBranchDetails state in details.DiffStates)
				{
					builder.OpenElement(60, "li");
					builder.AddAttribute(61, "class", "text-ellipsis");
					builder.OpenElement(62, "span");
					builder.AddAttribute(63, "class", "diff-state");
					builder.OpenElement(64, "span");
					builder.AddAttribute(65, "class", branch.ToString().ToLower() + " ds-" + state.CssClass);
					builder.CloseElement();
					builder.CloseElement();
					builder.AddMarkupContent(66, "\n");
					builder.OpenElement(67, "span");
					builder.AddContent(68, state.DisplayValue);
					builder.CloseElement();
					builder.CloseElement();
				}
			}

			MovedInfo movedInfo = details?.MovedInfo;
			if (movedInfo != null)
			{
				builder.OpenElement(69, "li");
				builder.AddAttribute(70, "class", "text-ellipsis");
				builder.OpenElement(71, "span");
				builder.AddAttribute(72, "class", "diff-state");
				builder.OpenElement(73, "span");
				builder.AddAttribute(74, "class", branch.ToString().ToLower() + " ds-moved");
				builder.CloseElement();
				builder.CloseElement();
				builder.AddMarkupContent(75, "\n");
				builder.AddMarkupContent(76, "<span>Moved</span>");
				// The "from" and "to" words appear only when an owner name is present, but both
				// links are always rendered and call SelectElement with the owner Guid, which
				// ignores blank Guids.
				if (!string.IsNullOrWhiteSpace(movedInfo.Source.OwnerName))
				{
					builder.AddMarkupContent(77, "<span>from</span>");
				}
				builder.OpenElement(78, "a");
				builder.AddAttribute(79, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectElement(movedInfo.Source.OwnerGuid)));
				builder.AddAttribute(80, "title", movedInfo.Source.Ancestors);
				builder.AddContent(81, movedInfo.Source.OwnerName);
				builder.CloseElement();
				if (!string.IsNullOrWhiteSpace(movedInfo.Target.OwnerName))
				{
					builder.AddMarkupContent(82, "<span>to</span>");
				}
				builder.OpenElement(83, "a");
				builder.AddAttribute(84, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectElement(movedInfo.Target.OwnerGuid)));
				builder.AddAttribute(85, "title", movedInfo.Target.Ancestors);
				builder.AddContent(86, movedInfo.Target.OwnerName);
				builder.CloseElement();
				builder.CloseElement();
			}
			builder.CloseElement();
			builder.CloseElement();
		}

		// The merged column is drawn only in merge perspective with both branches visible, and its
		// badge appears only when the merged details have a non-blank DisplayValue.
		if (!IsDiffMode() && !BlazorAppContext.Context.ShowOnlyBranchA)
		{
			var mergeDetails = element.ElementDetails[Branch.Merged];
			builder.OpenElement(87, "div");
			builder.AddAttribute(88, "class", "details-branch details-branch-M");
			if (mergeDetails != null && !string.IsNullOrWhiteSpace(mergeDetails.DisplayValue))
			{
				builder.OpenElement(89, "span");
				builder.AddAttribute(90, "class", "badge");
				builder.AddAttribute(91, "title", "The source(s) of the properties in the Merge Preview");
				builder.AddContent(92, mergeDetails.DisplayValue);
				builder.CloseElement();
			}
			builder.CloseElement();
		}
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();
		builder.AddMarkupContent(93, "\n");

		builder.OpenElement(94, "div");
		builder.AddAttribute(95, "class", "ui-layout-center " + GetColumnClass());
		builder.OpenElement(96, "div");
		builder.AddAttribute(97, "class", "emptyable");
		// A loading element shows neither the table nor the empty message.
		if (HasAnyVisibleProperties() && !element.IsLoading)
		{
			builder.OpenElement(98, "table");
			builder.AddAttribute(99, "class", "property-viewer-table");
			builder.OpenElement(100, "tbody");
			// An empty first body row with two blank cells carries the column class ahead of the
			// real groups.
			builder.AddAttribute(101, "class", "width-dummy");
			builder.OpenElement(102, "tr");
			builder.AddAttribute(103, "class", GetColumnClass());
			builder.AddMarkupContent(104, "<td></td>\n<td></td>");
			builder.CloseElement();
			builder.CloseElement();

			// Iterates a copied list, so the loop does not enumerate the element's own collection
			// directly.
			foreach (PropertyGroup propertyGroup in element.PropertyGroups.ToList())
			{
				builder.OpenElement(105, "tbody");
				builder.AddAttribute(106, "class", "property-group");
				// A section header needs a known section that is not marked hidden; it is drawn
				// only above the first group of that section and only when the section passes the
				// current filter.
				bool hasSectionHeader = element.Sections.ContainsKey(propertyGroup.SectionId) && !element.Sections[propertyGroup.SectionId].IsSectionHeaderHidden;
				if (hasSectionHeader && propertyGroup.IsFirstInSection && IsSectionHeaderShown(propertyGroup.SectionId))
				{
					var section = element.Sections[propertyGroup.SectionId];
					builder.OpenElement(107, "tr");
					builder.AddAttribute(108, "class", "text-center container-header");
					builder.OpenElement(109, "td");
					builder.AddAttribute(110, "class", "property-group-header sticky-table-row");
					// Diff perspective spans two columns and merge spans three, the same rule as
					// IsDiffMode.
					builder.AddAttribute(111, "colspan", IsDiffMode() ? 2 : 3);
					if (section.HasConflictedProperties)
					{
						builder.AddMarkupContent(112, "<span class=\"conflicts conflicts-icon\" title=\"This group has conflicted children\"><i class=\"bi bi-exclamation-diamond-fill\"></i></span>");
					}
					builder.OpenElement(113, "span");
					builder.AddAttribute(114, "class", "property-group-header-title");
					builder.AddContent(115, section.Name);
					builder.CloseElement();
					builder.CloseElement();
					builder.CloseElement();
				}

				if (IsHeaderShown(propertyGroup))
				{
					// An expanded group gets the title "Collapse Property Group" and the caret "bi
					// bi-caret-right-fill"; a collapsed group gets "Expand" and the unfilled
					// caret.
					string expanderTitle = (propertyGroup.IsExpanded ? "Collapse" : "Expand") + " Property Group";
					string caretClass = "bi bi-caret-right" + (propertyGroup.IsExpanded ? "-fill" : "");

					builder.OpenElement(116, "tr");
					builder.AddAttribute(117, "class", "sub-header heading panel-heading text-center " + (hasSectionHeader ? "has-section-header" : ""));
					// Double-clicking the header row or clicking either caret goes through
					// TogglePropertyGroup.
					builder.AddAttribute(118, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => TogglePropertyGroup(propertyGroup)));
					builder.AddAttribute(119, "title", "Double-click to toggle");
					builder.OpenElement(120, "td");
					builder.AddAttribute(121, "class", "property-group-header sticky-table-row");
					builder.AddAttribute(122, "colspan", IsDiffMode() ? 2 : 3);

					builder.OpenElement(123, "span");
					builder.AddAttribute(124, "class", "expander float-left " + (propertyGroup.IsExpanded ? "expanded" : ""));
					builder.AddAttribute(125, "title", expanderTitle);
					builder.AddAttribute(126, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => TogglePropertyGroup(propertyGroup)));
					builder.OpenElement(127, "i");
					builder.AddAttribute(128, "class", caretClass);
					builder.CloseElement();
					builder.CloseElement();
					builder.AddMarkupContent(129, "\n");

					builder.OpenElement(130, "span");
					builder.AddAttribute(131, "class", "property-group-header-title");
					builder.AddContent(132, propertyGroup.Name);
					builder.CloseElement();
					builder.AddMarkupContent(133, "\n");

					builder.OpenElement(134, "span");
					builder.AddAttribute(135, "class", "expander float-right " + (propertyGroup.IsExpanded ? "expanded" : ""));
					builder.AddAttribute(136, "title", expanderTitle);
					builder.AddAttribute(137, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => TogglePropertyGroup(propertyGroup)));
					builder.OpenElement(138, "i");
					builder.AddAttribute(139, "class", caretClass);
					builder.CloseElement();
					builder.CloseElement();

					builder.CloseElement();
					builder.CloseElement();
				}

				foreach (PropertyViewerRow property in propertyGroup.Properties)
				{
					// Rows are skipped when the group header is hidden, the group is collapsed or
					// the row fails the active filter.
					if (!IsBodyShown(propertyGroup, property))
						continue;

					builder.OpenElement(140, "tr");
					builder.AddAttribute(141, "class", "property-row-" + PropertiesUtil.AsValidCssClass(property.CanonicalId));
					builder.OpenComponent<PropertyRow>(142);
					builder.AddComponentParameter(143, "Property", property);
					builder.AddComponentParameter(144, "PropertyGroup", propertyGroup);
					builder.AddComponentParameter(145, "IsShownAsConflicted", conflicted);
					builder.AddComponentParameter(146, "BlazorAppContext", BlazorAppContext);
					builder.CloseComponent();
					builder.CloseElement();
				}
				builder.CloseElement();
			}
			builder.CloseElement();
		}

		if (!HasAnyVisibleProperties() && !element.IsLoading)
		{
			builder.OpenElement(147, "p");
			builder.AddAttribute(148, "class", "emptyable-message text-center");
			builder.OpenElement(149, "span");
			builder.AddContent(150, "(no ");
			// With All selected the qualifier is empty, giving "(no  properties to show)".
			builder.AddContent(151, showChangedOnly ? "modified" : showSetOnly ? "set" : "");
			builder.AddContent(152, " properties to show");
			builder.AddContent(153, element.IsUnmodifiedElementSelected ? " because an unmodified element has been selected" : "");
			builder.AddContent(154, ")");
			builder.CloseElement();
			// Offers Show All only when All is not already selected and the element has properties
			// that the current filter hides.
			if (!showAll && element.HasProperties)
			{
				builder.OpenElement(155, "button");
				builder.AddAttribute(156, "class", "btn btn-default p-2 m-2");
				builder.AddAttribute(157, "type", "button");
				builder.AddAttribute(158, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowAll));
				builder.AddContent(159, "Show All?");
				builder.CloseElement();
			}
			builder.CloseElement();
		}
		builder.CloseElement();
		builder.CloseElement();

		builder.CloseElement();
	}

	#endregion

	#region lifecycle methods

	/// <summary>
	/// Dispose removes the event handlers added in OnAfterRenderAsync and clears references.
	/// </summary>
	void IDisposable.Dispose()
	{
		BlazorAppContext.LoadService.OnLoadPropertyViewer -= HandleLoadPropertyViewer;
		BlazorAppContext.RefreshService.OnRefreshPropertyViewer -= HandleRefreshPropertyViewer;
		BlazorAppContext.RefreshService.OnResetAll -= HandleResetAll;
		BlazorAppContext = null;
		branchIds = null;
		objRef = null;
		element = null;
	}

	protected override void OnInitialized()
	{
		// Created only when absent, and it takes the impacted element and diagram collections from
		// the app context.
		if (element == null)
			element = new()
			{
				ImpactedElements = BlazorAppContext.ImpactedElements,
				ImpactedDiagrams = BlazorAppContext.ImpactedDiagrams
			};
		base.OnInitialized();
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		if (firstRender)
		{
			// Create object reference for calls from JS
			objRef = DotNetObjectReference.Create(this);
			try
			{
				// A failed JS init is logged only as a warning; the event subscriptions below are
				// still made.
				await JS.InvokeAsync<string>("AlraNex.PropertyViewer.init", objRef);
			}
			catch (Exception exc)
			{
				logger.LogWarning(exc, exc.Message);
			}

			// Subscribing after the first render pairs with the unsubscriptions in Dispose.
			BlazorAppContext.LoadService.OnLoadPropertyViewer += HandleLoadPropertyViewer;
			BlazorAppContext.RefreshService.OnRefreshPropertyViewer += HandleRefreshPropertyViewer;
			BlazorAppContext.RefreshService.OnResetAll += HandleResetAll;
		}

		await base.OnAfterRenderAsync(firstRender);
	}

	/// <summary>
	/// These handlers are async void event callbacks; Load catches its own exceptions, so a failure
	/// does not escape the event source.
	/// </summary>
	private async void HandleLoadPropertyViewer(object sender, string guid)
	{
		await Load(guid);
	}

	private async void HandleRefreshPropertyViewer(object sender, object args)
	{
		await Load(element.Guid);
	}

	private async void HandleResetAll(object sender, object args)
	{
		await Reset();
	}

	/// <summary>
	/// InvokeAsync is needed because the reset event can fire outside the renderer's
	/// synchronization context.
	/// </summary>
	private async Task Reset()
	{ 
		element?.Reset();
		await InvokeAsync(StateHasChanged);
	}

	#endregion

	#region JS Interop

	/// <summary>
	/// Called from JavaScript through the reference passed at init; it reloads the current Guid,
	/// and the flag is passed on to PropertiesService.Load.
	/// </summary>
	[JSInvokable]
	public async Task Reload(bool ignoreLargeValues = true)
	{
		await Load(element.Guid, ignoreLargeValues);
	}

	#endregion
	#region UI Event Methods
	/// <summary>
	/// An empty or null Guid returns before anything is reset, so the previous element stays on
	/// screen.
	/// </summary>
	private async Task Load(string guid, bool ignoreLargeValues = true)
	{
		if (string.IsNullOrEmpty(guid))
			return;

		try
		{
			// The model is reset and marked loading before the awaited fetch, so a render during
			// the load shows a blank title and no table.
			element.Reset();
			element.IsLoading = true;

			if (!string.IsNullOrWhiteSpace(guid))
			{
				element.Guid = guid;
				// The sub-element is looked up in the impacted diagrams by Guid and handed to the
				// properties service together with the active Session.
				var subElement = BlazorAppContext.ImpactedDiagrams.GetSubElement(element.Guid);
				await BlazorAppContext.PropertiesService.Load(Session, element, subElement, ignoreLargeValues);
				showFilterInfo = ShouldShowFilterInfo(guid);
				element.IsLoading = false;
			}
			await InvokeAsync(StateHasChanged);
		}
		catch (Exception exc)
		{
			logger.LogWarning(exc, exc.Message);
		}
	}

	/// <summary>
	/// True only when a filter is applied and the Guid appears in none of the four lists; an
	/// element found only among the diagrams' changed details gives false.
	/// </summary>
	private bool ShouldShowFilterInfo(string guid)
	{
		var appContext = BlazorAppContext;
		if (!appContext.HasAnyFilterApplied())
		{
			return false;
		}
		var elements = appContext.ImpactedElements.Data.ChangeVms;
		var deletedElements = appContext.ImpactedElements.Details.Changed;
		var diagrams = appContext.ImpactedDiagrams.Data.ChangeVms;
		var deletedDiagrams = appContext.ImpactedDiagrams.Details.Changed;

		var containedInElements = elements.Where(e => e.Guid == guid).Any();
		var containedInDeletedElements = deletedElements.Where(e => e.Guid == guid).Any();
		var containedInDiagrams = diagrams.Where(d => d.Guid == guid).Any();
		var containedInDeletedDiagrams = deletedDiagrams.Where(d => d.Guid == guid).Any();
		return !containedInElements && !containedInDeletedElements && !containedInDiagrams && !containedInDeletedDiagrams;
	}

	/// <summary>
	/// &amp;&amp; binds tighter than ||, so each filter flag is paired with its own property count:
	/// with Set on and no set properties this is false even if changed ones exist.
	/// </summary>
	private bool HasAnyVisibleProperties()
	{
		return showAll && element.HasProperties || showSetOnly && element.HasSetProperties || showChangedOnly && element.HasChangedProperties;
	}

	private bool IsHeaderShown(PropertyGroup propertyGroup)
	{
		return showAll && propertyGroup.HasProperties ||
			showSetOnly && propertyGroup.HasSetProperties ||
			showChangedOnly && propertyGroup.HasChangedProperties;
	}

	/// <summary>
	/// With All selected every section header passes, even for an id missing from Sections; the
	/// other filters need the section to exist and to hold matching properties.
	/// </summary>
	private bool IsSectionHeaderShown(string sectionId)
	{
		return showAll ||
			showSetOnly && element.Sections.ContainsKey(sectionId) && element.Sections[sectionId].HasSetProperties ||
			showChangedOnly && element.Sections.ContainsKey(sectionId) && element.Sections[sectionId].HasChangedProperties;
	}

	private bool IsBodyShown(PropertyGroup propertyGroup, PropertyViewerRow property)
	{
		return IsHeaderShown(propertyGroup) &&
			propertyGroup.IsExpanded &&
			(showAll ||
			 (showSetOnly && property.IsSet) ||
			 (showChangedOnly && property.IsChanged));
	}

	/// <summary>
	/// Flips the group and records the new state in the element's IsGroupExpanded map under the
	/// group's ExpansionStateKey.
	/// </summary>
	private void TogglePropertyGroup(PropertyGroup propertyGroup)
	{
		propertyGroup.IsExpanded = !propertyGroup.IsExpanded;
		element.IsGroupExpanded[propertyGroup.ExpansionStateKey] = propertyGroup.IsExpanded;
	}
	#endregion

	/// <summary>
	/// Re-read from the session file manager on every access, so each check below sees the
	/// currently active session.
	/// </summary>
	private IAlraNexSession Session => BlazorAppContext.Context.SessionFileManager.GetActiveSessionContext();

	/// <summary>
	/// Only-A wins first; a missing session, missing UI configuration or any perspective except
	/// Merge gives three columns, and Merge gives two.
	/// </summary>
	private string GetColumnClass()
	{
		if (BlazorAppContext.Context.ShowOnlyBranchA)
		{
			return "one-column";
		}
		else if (Session == default(IAlraNexSession) || Session.UIConfiguration == null || Session.UIConfiguration.Perspective != PerspectiveEnum.Merge)
		{
			return "three-columns";
		}
		else
		{
			return "two-columns";
		}
	}

	/// <summary>
	/// Everything that is not merge, including having no session, counts as diff mode.
	/// </summary>
	private bool IsDiffMode()
	{
		return !IsMergeMode();
	}

	private bool IsMergeMode()
	{
		return Session != default(IAlraNexSession) && Session.UIConfiguration != null && Session.UIConfiguration.Perspective == PerspectiveEnum.Merge;
	}

	/// <summary>
	/// Sets the flags directly; the button's EventCallback then re-renders, and the toggle group
	/// shows All as selected.
	/// </summary>
	private void ShowAll()
	{
		showChangedOnly = false;
		showSetOnly = false;
		showAll = true;
	}
	private void SelectElement(string guid)
	{
		if (!string.IsNullOrWhiteSpace(guid))
		{
			BlazorAppContext.LoadService.LoadAll(guid);
		}
	}

	/// <summary>
	/// An element is shown as conflicted only while its info reports a conflict and ImpactedService
	/// has not marked its Guid as reviewed.
	/// </summary>
	private bool IsShownAsConflicted()
	{
		return element.ElementInfo is IChangeVm vm && vm.ElementConflicted && !BlazorAppContext.ImpactedService.IsReviewed(vm.Guid);
	}
}
