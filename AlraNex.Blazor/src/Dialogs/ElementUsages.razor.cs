/*
 * Shows a draggable, resizable window that lists where one element is used, in a sortable,
 * single-select grid with usage type, diagram and occurrence columns. A caller opens it with Show,
 * which makes the window visible and fills the shared Data collection through Refresh. A loader
 * overlay appears only if loading runs longer than 600 ms. Clicking a row calls Locate, which
 * moves the rest of the app to that usage, and Close hides the window and empties Data. The render
 * tree is built by hand, so each fixed sequence number must stay unique and unchanged within its
 * fragment.
 */
using System.Collections.ObjectModel;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Blazor.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace AlraNex.Blazor.Dialogs;

public class ElementUsages : ComponentBase
{
    [Parameter]
    public BlazorAppContext BlazorAppContext { get; set; }

    /// <summary>
    /// Show, Refresh and Close clear and refill this one collection in place instead of assigning a
    /// new one, so the grid always holds the same instance.
    /// </summary>
    private ObservableCollection<ElementUsage> Data { get; set; } = new ObservableCollection<ElementUsage>();

    private IChangeVm ShownElement { get; set; }
    
    private bool WindowIsVisible { get; set; }
    
    private bool LoaderIsVisible { get; set; }
    
    private IEnumerable<ElementUsage> SelectedUsage { get; set; } = Enumerable.Empty<ElementUsage>();

    [Inject]
    private ILogger<ElementUsages> logger { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TelerikWindow>(0);
        builder.AddComponentParameter(1, "Class", "element-usages-window");
        builder.AddComponentParameter(2, "ContainmentSelector", "body");
        builder.AddComponentParameter(3, "Width", "650px");
        builder.AddComponentParameter(4, "Resizable", true);
        builder.AddComponentParameter(5, "Draggable", true);
        builder.AddComponentParameter(6, "Visible", WindowIsVisible);
        // Writes the visibility back when the window hides itself, for example through its Close
        // action, so the next render does not show it again.
        builder.AddComponentParameter(7, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => WindowIsVisible = value));
        builder.AddAttribute(8, "WindowTitle", (RenderFragment)BuildWindowTitle);
        builder.AddAttribute(13, "WindowContent", (RenderFragment)BuildWindowContent);
        builder.AddAttribute(50, "WindowActions", (RenderFragment)BuildWindowActions);
        builder.CloseComponent();
    }

    private void BuildWindowTitle(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Components.Element>(9);
        builder.AddComponentParameter(10, "ChangeVm", ShownElement);
        builder.CloseComponent();
        builder.AddMarkupContent(11, "\n\t\t");
        builder.AddMarkupContent(12, "<span class=\"text-muted\">&nbsp;Usages</span>");
    }

    private void BuildWindowContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TelerikLoaderContainer>(14);
        builder.AddComponentParameter(15, "Visible", LoaderIsVisible);
        builder.AddComponentParameter(16, "OverlayThemeColor", "light");
        builder.CloseComponent();
        builder.AddMarkupContent(17, "\n\t\t");
        builder.OpenComponent<TelerikGrid<ElementUsage>>(18);
        builder.AddComponentParameter(19, "Data", Data);
        builder.AddComponentParameter(20, "Class", "element-usages-table");
        builder.AddComponentParameter(21, "Sortable", true);
        builder.AddComponentParameter(22, "Resizable", true);
        builder.AddComponentParameter(23, "SelectionMode", GridSelectionMode.Single);
        builder.AddComponentParameter(24, "PageSize", 10);
        // The pager only appears when there are more rows than fit on one page: 10 usages show
        // without a pager, while 11 give two pages.
        builder.AddComponentParameter(25, "Pageable", Data.Count > 10);
        builder.AddComponentParameter(26, "FilterMode", GridFilterMode.FilterMenu);
        builder.AddComponentParameter(27, "EditMode", GridEditMode.None);
        // A row click navigates through Locate whether or not the selection changes.
        builder.AddComponentParameter(28, "OnRowClick", EventCallback.Factory.Create<GridRowClickEventArgs>(this, args => Locate(args.Item as ElementUsage)));
        builder.AddComponentParameter(29, "SelectedItems", SelectedUsage);
        builder.AddComponentParameter(30, "SelectedItemsChanged", EventCallback.Factory.Create<IEnumerable<ElementUsage>>(this, value => SelectedUsage = value));
        builder.AddAttribute(31, "GridColumns", (RenderFragment)BuildGridColumns);
        builder.CloseComponent();
    }

    private static void BuildGridColumns(RenderTreeBuilder builder)
    {
        builder.OpenComponent<GridColumn>(32);
        builder.AddComponentParameter(33, "Field", "UsageType");
        builder.AddComponentParameter(34, "Title", "Usage Type");
        builder.AddComponentParameter(35, "Width", "150px");
        builder.CloseComponent();
        builder.AddMarkupContent(36, "\n\t\t\t\t");
        builder.OpenComponent<GridColumn>(37);
        builder.AddComponentParameter(38, "Field", "DiagramName");
        builder.AddComponentParameter(39, "Title", "Diagram");
        // The cell shows the diagram with the Element component, while sorting and filtering still
        // use the Field name. BuildElementCell takes sequence numbers 41 and 42, so the next
        // number used here is 43.
        builder.AddAttribute(40, "Template", (RenderFragment<object>)(context => BuildElementCell(41, (context as ElementUsage).Diagram)));
        builder.CloseComponent();
        builder.AddMarkupContent(43, "\n\t\t\t\t");
        builder.OpenComponent<GridColumn>(44);
        builder.AddComponentParameter(45, "Field", "OccurrenceName");
        builder.AddComponentParameter(46, "Title", "Occurrence");
        builder.AddAttribute(47, "Template", (RenderFragment<object>)(context => BuildElementCell(48, (context as ElementUsage).Occurrence)));
        builder.CloseComponent();
    }

    /// <summary>
    /// The fragment uses two sequence numbers, one for the component and one for its parameter, so
    /// callers must leave sequence + 1 free.
    /// </summary>
    private static RenderFragment BuildElementCell(int sequence, IChangeVm changeVm) => builder =>
    {
        builder.OpenComponent<Components.Element>(sequence);
        builder.AddComponentParameter(sequence + 1, "ChangeVm", changeVm);
        builder.CloseComponent();
    };

    private static void BuildWindowActions(RenderTreeBuilder builder)
    {
        builder.OpenComponent<WindowAction>(51);
        builder.AddComponentParameter(52, "Name", "Close");
        builder.CloseComponent();
    }

    /// <summary>
    /// Refresh runs synchronously on the calling thread, so the timer continuation only finds
    /// hasFinished still false when loading takes longer than 600 ms. In that case it shows the
    /// loader and uses InvokeAsync to re-render, because the continuation runs outside the
    /// renderer's context.
    /// </summary>
    public void Show(IChangeVm element)
    {
        ShownElement = element;
        WindowIsVisible = true;
        StateHasChanged();

        // delay loader dialog
        var hasFinished = false;
        Task.Delay(600).ContinueWith(t =>
        {
            if (!hasFinished)
            {
                LoaderIsVisible = true;
                InvokeAsync(() => StateHasChanged());
            }
        });

        // If loading fails, only the message is logged, and the window stays open with whatever
        // rows Refresh added before the failure.
        try
        {
            Refresh(element);
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex.Message);
        }
        finally
        {
            // Hides the loader and re-renders whether or not loading succeeded, so the grid shows
            // the new rows. Setting hasFinished stops a timer that fires later from showing the
            // loader.
            LoaderIsVisible = false;
            InvokeAsync(() => StateHasChanged());
            hasFinished = true;
        }
    }

    /// <summary>
    /// Clears the rows first, so an empty result or an early failure leaves the grid empty. No
    /// re-render happens here, so the caller must trigger one, as Show does.
    /// </summary>
    public void Refresh(IChangeVm element)
    {
        Data.Clear();

        var usages = this.BlazorAppContext.ImpactedService.GetElementUsages(element);
        foreach (var usage in usages)
        {
            Data.Add(usage);
        }
    }

    /// <summary>
    /// Sets only state and does not re-render, so the window hides on the next render.
    /// </summary>
    public void Close()
    {
        try
        {
            WindowIsVisible = false;
            Data.Clear();
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, ex.Message);
        }
    }

    /// <summary>
    /// A usage with no diagram loads its occurrence into the impacted view, the tree viewer and the
    /// property viewer. A usage with a diagram first expands that diagram's grouping element and
    /// then selects the occurrence on it. A missing occurrence passes a null Guid. Only the diagram
    /// branch catches and logs failures.
    /// </summary>
    private void Locate(ElementUsage usage)
    {
        if (usage.Diagram == null)
        {
            this.BlazorAppContext.LoadService.LoadImpacted(usage.Occurrence?.Guid);
            this.BlazorAppContext.LoadService.LoadTreeViewer(usage.Occurrence?.Guid, true);
            this.BlazorAppContext.LoadService.LoadPropertyViewer(usage.Occurrence?.Guid);
        }
        else
        {
            try
            {
                // expand grouping element
                this.BlazorAppContext.ImpactedDiagrams.ExpandGroupingElement(usage.Diagram.Guid);

                // select element on impacted diagram
                this.BlazorAppContext.LoadService.SelectElementOnDiagram(usage.Diagram, usage.Occurrence?.Guid);
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex, ex.Message);
            }
        }
    }
}
