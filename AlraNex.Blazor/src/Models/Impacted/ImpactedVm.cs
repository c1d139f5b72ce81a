/*
 * Holds the view state of the impacted-elements list: the applied and pending filter strings, the
 * page, the query mode, the loaded response, and the details of at most one expanded grouping
 * element. PerformSearch copies the pending filter into the applied one, loads a page through the
 * impacted service and then asks the refresh service to redraw the views. ClearFilter and
 * FilterByConflicted set the pending filter and then call PerformSearch. Expanding a grouping
 * element queries its sub-elements, fills Details, and fills a lookup from each represented
 * element to its diagram object. Reset empties all of this.
 */
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Responses;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Blazor.Models.PropertyViewer;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;

namespace AlraNex.Blazor.Models.Impacted
{
/// <summary>
/// The app context supplies the impacted, load and refresh services, the JS runtime and the changed
/// diagrams.
/// </summary>
public class ImpactedVm(BlazorAppContext blazorAppContext)
{
    private readonly ILogger? logger;

    /// <summary>
    /// Indicates that the filter function is disabled by the App. Different from "Mode", because at some time there might be different possibility to disable the filter.
    /// </summary>
    public bool IsFilterDisabled { get; set; }

    public bool IsLoading { get; set; }

    public bool HasInitialFilterInSession { get; set; }

    /// <summary>
    /// GetSubElements dereferences this query directly, so it must be set before that call.
    /// </summary>
    public ImpactedElementsQuery? FilterQuery { get; set; }

    /// <summary>
    /// One-based page number; PerformSearch sets it only after that page's data has loaded, and
    /// RefreshData reloads it.
    /// </summary>
    public int Page { get; set; } = 1;

    #region Filter

    /// <summary>
    /// Filter text that FilterByConflicted puts into the pending filter.
    /// </summary>
    public static readonly string Filter_ConflictedAndNotReviewed = "#Conflicted";
    /// <summary>
    /// Filter of the last search; PerformSearch overwrites it with the pending string.
    /// </summary>
    private string _appliedFilterString = "";

    /// <summary>
    /// Reading returns the applied filter, with null turned into an empty string, but writing sets
    /// only the pending filter. For example, after FilterString = "x" the getter still returns the
    /// old value until PerformSearch applies it.
    /// </summary>
    public string FilterString {
        get => _appliedFilterString ?? "";
        set => PendingFilterString = value;
    }

    #endregion

    /// <summary>
    /// May be null; PerformSearch copies it unchanged into the applied filter.
    /// </summary>
    public string? PendingFilterString { get; set; }

    public bool HasPendingChange { get; set; }

    /// <summary>
    /// Call this after changing the pending filter, because nothing else recomputes
    /// HasPendingChange. Example: applied "" with pending "#Conflicted" gives true, and applied ""
    /// with pending null also gives true.
    /// </summary>
    public void RefreshPendingChange() {
        HasPendingChange = _appliedFilterString != PendingFilterString;
    }

    public QueryMode Mode { get; set; } = QueryMode.Element;

    /// <summary>
    /// Starts with an empty list, so lookups in ChangeVms work before the first search.
    /// </summary>
    public ChangedVmsResponse Data { get; set; } = new() { ChangeVms = [] };


    /// <summary>
    /// Setting FilterString here changes only the pending filter. The applied filter keeps its
    /// value, so HasPendingChange becomes true whenever the applied filter was not empty.
    /// </summary>
    public void Reset() {
        Data = new ChangedVmsResponse { ChangeVms = [] };
        Details = new ElementDetails();
        DisplayFlags = new DisplayFlags();
        PropertiesDisplayedForGuid = "";
        FilterQuery = null;
        FilterString = "";
        RefreshPendingChange();
        diagramObjects.Clear();
    }

    #region Impacted elements

    /// <summary>
    /// Guid of the grouping element whose details are shown; an empty string means none is
    /// expanded.
    /// </summary>
    public string PropertiesDisplayedForGuid { get; set; } = "";

    public bool IsGroupingElementExpanded(string guid) {
        return PropertiesDisplayedForGuid == guid;
    }

    public void CollapseGroupingElement() {
        PropertiesDisplayedForGuid = "";
        Details = new ElementDetails();
    }

    /// <summary>
    /// Unlike ExpandGroupingElement, this writes Key and Keys into the shared FilterQuery itself,
    /// so those values stay there afterwards. An unknown guid returns an empty sequence without
    /// calling the service.
    /// </summary>
    public IEnumerable<IChangeVm> GetSubElements(string guid) {
        var elementInfo = Data.ChangeVms.Where(c => c.Guid == guid).FirstOrDefault();
        if (elementInfo != null) {
            FilterQuery.Key = guid;
            FilterQuery.Keys = elementInfo.Elements;
            return blazorAppContext.ImpactedService.GetElementInfoByQuery(FilterQuery).Elements;
        }
        return Enumerable.Empty<IChangeVm>();
    }

    public void ExpandGroupingElement(string guid) {
        // Returns early for the guid that is already expanded, so a repeated call does not query
        // the service again.
        if (PropertiesDisplayedForGuid == guid) return;

        // The guid is recorded even when no matching element is found; in that case Details is
        // left unchanged.
        PropertiesDisplayedForGuid = guid;

        var elementInfo = Data.ChangeVms.Where(c => c.Guid == guid).FirstOrDefault();

        if (elementInfo != null) {
            // Works on a copy so that this element's key does not end up in FilterQuery.
            var query = ImpactedElementsQuery.CopyFrom(FilterQuery);
            query.Key = guid;
            query.Keys = elementInfo.Elements;
            var response = blazorAppContext.ImpactedService.GetElementInfoByQuery(query);
            // fill dictionary
            diagramObjects.Clear();
            // Maps a represented element's guid to the diagram object that represents it, but only
            // when that element is in the same response. Example: diagram object D with
            // RepresentedElement E, and E present, gives diagramObjects[E] = D; a later object for
            // E replaces D.
            var representedElements = response.Elements.Where(e => e.RepresentedElement != null);
            foreach (var diagramElement in representedElements) {
                var el = response.Elements.FirstOrDefault(el => el.Guid == diagramElement.RepresentedElement);
                if (el != null) diagramObjects[el.Guid] = diagramElement;
            }

            // Diagram objects are left out of the changed list, which is sorted by display name in
            // descending order.
            Details.Changed.Clear();
            var changedSubElements = response.Elements
                .Where(e => !e.IsDiagramObject)
                .OrderByDescending(e => e.DisplayName);
            foreach (var item in changedSubElements) {
                Details.Changed.Add(item);
            }

            Details.Diagrams.Clear();
            // Each diagram guid of the element is looked up among the app context's changed
            // diagrams, and the matches are sorted by display name in descending order.
            var diagrams = elementInfo.DiagramsWithElement
                .Select(guid => blazorAppContext.Context.GetChangedDiagrams()
                .FirstOrDefault(d => d.Guid == guid))
                .OrderByDescending(e => e.DisplayName);
            foreach (var diagram in diagrams) {
                if (diagram != null) Details.Diagrams.Add(diagram);
            }
        }
    }

    /// <summary>
    /// Keyed by the guid of a represented element; refilled on every expansion and emptied by
    /// Reset.
    /// </summary>
    private readonly Dictionary<string, IChangeVm> diagramObjects = new();

    /// <summary>
    /// Returns null when the last expansion produced no diagram object for the guid.
    /// </summary>
    public IChangeVm GetSubElement(string guid) {
        if (diagramObjects.TryGetValue(guid, out var item)) return item;
        return null;
    }

    /// <summary>
    /// A null element is ignored. Expanding a different element replaces the one that was expanded.
    /// </summary>
    public async Task ToggleGroupingElement(IChangeVm element) {
        if (element == null) return;

        if (IsGroupingElementExpanded(element.Guid)) CollapseGroupingElement();
        else ExpandGroupingElement(element.Guid);
    }

    /// <summary>
    /// Reads Details, which hold the sub-elements of the expanded element, and returns true at the
    /// first one other than changeVm that is shown.
    /// </summary>
    public bool HasAnyVisibleSubElements(IChangeVm changeVm) {
        if (Details.Changed.Any()) {
            foreach (var el in Details.Changed) {
                if (IsSubElementShown(changeVm, el)) return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The element itself never counts as its own sub-element.
    /// </summary>
    public bool IsSubElementShown(IChangeVm changeVm, IChangeVm subElement) {
        return changeVm.Guid != subElement.Guid && IsSubElementShown(subElement);
    }

    /// <summary>
    /// Hidden when only matching children are wanted and the element does not match, or when
    /// graphical changes are hidden and it has only those. Example: MatchesQuery false with
    /// OnlyMatchingChildElements true hides it.
    /// </summary>
    public bool IsSubElementShown(IChangeVm subElement) {
        return (subElement.MatchesQuery || !DisplayFlags.OnlyMatchingChildElements) &&
               (!subElement.OnlyGraphicalChanges || !DisplayFlags.HideGraphicalChanges);
    }
    #endregion
    
    /// <summary>
    /// The pending filter is emptied and HasPendingChange is recomputed before PerformSearch
    /// applies them; the tree viewer is reloaded after the search.
    /// </summary>
    public async Task ClearFilter() {
        if (IsFilterDisabled) return;
        FilterString = "";
        RefreshPendingChange();
        await PerformSearch(1);
        blazorAppContext.LoadService.ReloadTreeViewer();
        HasInitialFilterInSession = false;
        blazorAppContext.RefreshService.RefreshImpacted(Mode);
    }

    /// <summary>
    /// If the pending filter differed from the applied one, the search box is animated and the
    /// search runs once more. HasPendingChange is cleared first, so the second run takes the else
    /// branch, triggers the refreshes, and recursion goes only one level deep.
    /// </summary>
    public async Task PerformSearch(int page = 1) {
        _appliedFilterString = PendingFilterString;
        Data = await blazorAppContext.ImpactedService.GetElementInfoByGuid(this, page, "", "");
        Page = page;
        if (HasPendingChange) {
            HasPendingChange = false;
            await ShowSuccessInSearchBox();
            // execute search again
            await PerformSearch(page);
        }
        else {
            blazorAppContext.RefreshService.RefreshImpacted(Mode);
            blazorAppContext.RefreshService.RefreshTreeViewer();
            blazorAppContext.RefreshService.RefreshDiagramViewer();
            // Reloads an expanded element's details so that they match the new results.
            RefreshExpandedGroupingElement();
        }
    }

    /// <summary>
    /// Collapsing first is required because ExpandGroupingElement returns early for the guid that
    /// is already expanded.
    /// </summary>
    private void RefreshExpandedGroupingElement() {
        if (!string.IsNullOrWhiteSpace(PropertiesDisplayedForGuid)) {
            var guid = PropertiesDisplayedForGuid;
            CollapseGroupingElement();
            ExpandGroupingElement(guid);
        }
    }

    /// <summary>
    /// Reloads the current page without applying the pending filter or refreshing any view.
    /// </summary>
    public async Task RefreshData() {
        Data = await blazorAppContext.ImpactedService.GetElementInfoByGuid(this, Page, "", "");
    }

    /// <summary>
    /// Animates the element or the diagram filter input depending on Mode; a failing JavaScript
    /// call is caught, so the search goes on.
    /// </summary>
    public async Task ShowSuccessInSearchBox() {
        try {
            await blazorAppContext.JS.InvokeVoidAsync("AlraNex.Helper.animateControl", Mode == QueryMode.Element ? "#filter-elements-input" : "#filter-diagrams-input", "success");
        }
        catch (Exception e) {
            logger?.LogWarning(e, e.Message);
        }

    }

    /// <summary>
    /// Unlike ClearFilter, this does not reload the tree viewer or clear HasInitialFilterInSession.
    /// </summary>
    public async Task FilterByConflicted() {
        if (IsFilterDisabled) return;
        FilterString = Filter_ConflictedAndNotReviewed;
        RefreshPendingChange();
        await PerformSearch(1);
    }

    /// <summary>
    /// Checks the applied filter, not the pending one.
    /// </summary>
    public bool HasFilter() {
        return !string.IsNullOrWhiteSpace(FilterString);
    }

    #region Properties

    /// <summary>
    /// Public field that Reset and CollapseGroupingElement replace and ExpandGroupingElement fills
    /// in place.
    /// </summary>
    public ElementDetails Details = new ElementDetails();
    
    public DisplayFlags DisplayFlags { get; set; } = new DisplayFlags();

    #endregion
}
}
