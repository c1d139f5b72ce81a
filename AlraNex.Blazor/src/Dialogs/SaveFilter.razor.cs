using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.UserSavedFilters;
using AlraNex.Blazor.Models.Dialogs;
using AlraNex.Blazor.Models.Impacted;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Blazor.Utils;
#endif
using AlraNex.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Logging;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace AlraNex.Blazor.Dialogs;

public partial class SaveFilter : ComponentBase, IDisposable
{
    [Parameter]
    public BlazorAppContext BlazorAppContext { get; set; }

    [Parameter]
    public SaveFilterDialogContext Context { get; set; }

    [Parameter]
    public string FilterQuery { get; set; }

    private ImpactedVm _impacted;

    [Inject]
    private ILogger<SaveFilter> logger { get; set; }

    private FilterName FilterName { get; set; } = new FilterName();

    private UserSavedFilter Filter { get; set; }

    private UserSavedFilter.FilterTarget _filterTarget;

    /// <summary>
    /// Both references are dropped on dispose so the dialog holds neither the app context nor the
    /// view model.
    /// </summary>
    void IDisposable.Dispose()
    {
        BlazorAppContext = null;
        _impacted = null;
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // The save target is set only after the first render, from the view model picked in
            // initialization, so Classification maps to element filters and any other mode to
            // diagram filters.
            _filterTarget = _impacted.Mode == QueryMode.Element
                ? UserSavedFilter.FilterTarget.ImpactedElements
                : UserSavedFilter.FilterTarget.ImpactedDiagrams;
        }
        await base.OnAfterRenderAsync(firstRender);
    }

    protected override async Task OnInitializedAsync() {

        _impacted = Context.QueryMode == QueryMode.Element ? BlazorAppContext.ImpactedElements : BlazorAppContext.ImpactedDiagrams;

        // The query is normalized with an empty name; the returned name seeds the Id box, which
        // must be non-null for the Save button's regex check in the markup.
        Filter = BlazorAppContext.FilterService.FormatFilter(Context.FilterQuery, "");
        FilterName.Name = Filter.Name;

        await base.OnInitializedAsync();
    }

    private void Close() {
        try
        {
            BlazorAppContext.DialogService.CloseDialog();
        }
        catch (Exception e)
        {
            logger.LogWarning(e, e.Message);
        }
    }

    private async Task SaveAndApplyFilter()
    {
        try
        {
            SaveFilterStatus saveFilterStatus = SaveAsPrivateFilter();
            // Only a successful save applies the filter and closes the dialog; any other status
            // keeps the dialog open with a warning.
            if (saveFilterStatus.State == SaveFilterStatus.Status.Successful)
            {
                await ApplyFilter();
                await BlazorAppContext.ToastService.ShowSuccess(saveFilterStatus.GetMessage(),
                    "Saved Filter Successfully", true);
                Close();
            }
            else
                await BlazorAppContext.ToastService.ShowWarning(saveFilterStatus.GetMessage(),
                    "Save Filter Warning", true);
        }
        catch (Exception e)
        {
            logger.LogWarning(e, e.Message);
        }
    }

    private SaveFilterStatus SaveAsPrivateFilter()
    {
        Filter.Name = FilterName.Name;
        // The filter is rebuilt from its query and the typed name rather than kept as is, so the
        // saved object is the formatted result.
        Filter = BlazorAppContext.FilterService.FormatFilter(Filter.Query, Filter.Name);
        return BlazorAppContext.FilterService.SavePrivateFilter(_filterTarget, Filter);
    }

    private async Task ApplyFilter()
    {
        _impacted.FilterString = Filter.Query;
        _impacted.RefreshPendingChange();
        // The search restarts at page 1 with the new filter string before the tree view reloads.
        await _impacted.PerformSearch(1);

        BlazorAppContext.LoadService.ReloadTreeViewer();
        await _impacted.ShowSuccessInSearchBox();
    }
}
