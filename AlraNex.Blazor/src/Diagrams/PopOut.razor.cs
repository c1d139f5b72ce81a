/*
 * Hosts a diagram viewer for one branch in a separate pop-out window and keeps it in step with a
 * shared app context. Initialization looks up the context from storage by id when none is passed,
 * and parses the branch argument. The first render subscribes to the context's refresh, load,
 * highlight and centering events, registers the component with the script viewer, hides the loader
 * and loads the diagram currently shown. Event handlers forward to Load, Reload, Highlight and
 * Reset, and every render refreshes the window title. Dispose detaches the same handlers and
 * releases the script reference.
 */
using AlraNex.Backend.Implementation.Models;
using AlraNex.DiffAndMerge.DataContracts.Model;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace AlraNex.Blazor.Diagrams;

public partial class PopOut : IDisposable
{
    [Inject] private ILogger<PopOut> logger { get; set; }
    [Inject] private IJSRuntime JS { get; set; }
    [Inject] private NavigationManager NavManager { get; set; }

    [Parameter] public BlazorAppContext BlazorAppContext { get; set; }
    [Parameter] public Branch Branch { get; set; }
    [Parameter] public string BranchArgument { get; set; }
    [Parameter] public string ContextId { get; set; }

    /// <summary>
    /// Highlight sends the element id to each of these three branches, whatever this window's own
    /// Branch is.
    /// </summary>
    private Branch[] branches = [Branch.A, Branch.B, Branch.Merged];

    private SvgViewer SvgViewer;
    private DotNetObjectReference<PopOut> objRef;
    /// <summary>
    /// Guid from the last finished Load; the window title falls back to it when the selection has
    /// no impacted diagram.
    /// </summary>
    private string loadedDiagramGuid;

    public void Dispose()
    {
        // Handlers are attached only during the first render, so the context may still be null
        // here if disposal comes earlier.
        if (BlazorAppContext is not null)
        {
            BlazorAppContext.RefreshService.OnSessionStartedLoading -= OnSessionStartedLoading;
            BlazorAppContext.LoadService.OnLoadDiagramViewer -= OnLoadDiagramViewer;
            BlazorAppContext.LoadService.OnReloadDiagramViewer -= OnReloadDiagramViewer;
            BlazorAppContext.DiagramService.OnHighlight -= OnHighlight;
            BlazorAppContext.DiagramService.OnCenterElement -= OnCenterElement;
        }

        branches = null;
        BlazorAppContext = null;
        objRef?.Dispose();
        objRef = null;
        BranchArgument = null;
        ContextId = null;
        SvgViewer = null;
        loadedDiagramGuid = null;
    }

    protected override void OnInitialized()
    {
        // A context passed as a parameter takes precedence over the stored lookup by ContextId.
        if (this.BlazorAppContext == null && !string.IsNullOrWhiteSpace(ContextId))
        {
            this.BlazorAppContext = BlazorAppContext.Storage[ContextId];
        }

        try
        {
            // If parsing fails, the error is logged and Branch keeps its parameter value.
            if (!String.IsNullOrWhiteSpace(BranchArgument))
            {
                Branch = Utils.BranchFromString(BranchArgument);
            }
        }
        catch (Exception e)
        {
            logger.LogWarning(e, e.Message);
        }

        base.OnInitialized();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // Subscriptions and viewer setup run before the first Load and Highlight.
            await PerformFirstRenderActions();

            try
            {
                await JS.InvokeVoidAsync("AlraNex.Helper.hideHexagonLoader");
            }
            catch (Exception e)
            {
                logger.LogWarning(e, e.Message);
            }

            // Loads the diagram the main viewer shows, with its highlighted element as the
            // sub-element, and then highlights that element.
            await Load(this.BlazorAppContext.Selected.ShownDiagramInDiagramViewer,
                this.BlazorAppContext.Selected.HighlightedElement);

            Highlight(this.BlazorAppContext.Selected.HighlightedElement);

            StateHasChanged();
        }

        // Runs after every render, not only the first, so the title follows changes to the
        // selection.
        await UpdateWindowTitle();
        await base.OnAfterRenderAsync(firstRender);
    }

    private async Task PerformFirstRenderActions()
    {
        this.BlazorAppContext.RefreshService.OnSessionStartedLoading += OnSessionStartedLoading;
        this.BlazorAppContext.LoadService.OnLoadDiagramViewer += OnLoadDiagramViewer;
        this.BlazorAppContext.LoadService.OnReloadDiagramViewer += OnReloadDiagramViewer;
        this.BlazorAppContext.DiagramService.OnHighlight += OnHighlight;
        this.BlazorAppContext.DiagramService.OnCenterElement += OnCenterElement;

        // The reference lets script code call this component's JSInvokable methods, and Dispose
        // releases it.
        objRef = DotNetObjectReference.Create(this);
        try
        {
            await JS.InvokeAsync<string>("AlraNex.SvgViewer.init", objRef, true, Branch);
        }
        catch (Exception e)
        {
            logger.LogWarning(e, e.Message);
        }
    }

    private void OnSessionStartedLoading(object sender, EventArgs args) { Reset(); }

    private void OnLoadDiagramViewer(object sender, (string Guid, string SubElementGuid) args) { Load(args.Guid, args.SubElementGuid); }

    private void OnReloadDiagramViewer(object sender, Branch? branch) { Reload(branch); }

    private void OnHighlight(object sender, string guid) { Highlight(guid); }

    private void OnCenterElement(object sender, EventArgs args) { OnCenterElement(); }

    private void OnCenterElement()
    {
        SvgViewer.CenterElement("" , false, false);
    }

    private async Task Reload(Branch? branch)
    {
        // A null branch reloads every pop-out; otherwise only the matching one does. For example,
        // Reload(Branch.B) returns at once in the A window. The reload uses ImpactedDiagram rather
        // than the diagram shown in the main viewer.
        if (branch != null && Branch != branch) return;
        
        await Load(this.BlazorAppContext.Selected.ImpactedDiagram, this.BlazorAppContext.Selected.DiagramElement);
    }
    
    private void Highlight(string guid)
    {
        // Runs as a background task, so the caller returns at once. Each branch has its own try,
        // so a failure on one branch does not stop the others.
        Task.Run(async () =>
        {
            if (!string.IsNullOrWhiteSpace(guid))
            {
                foreach (Branch branch in branches)
                {
                    try
                    {
                        await JS.InvokeVoidAsync("AlraNex.SvgViewer.highlightElement", Utils.Normalize(branch), guid);
                    }
                    catch (Exception e)
                    {
                        logger.LogWarning(e, e.Message);
                    }
                }
            }
        });
    }

    private void Reset()
    {
        // StateHasChanged goes through InvokeAsync because this code runs off the renderer's
        // synchronization context.
        Task.Run(async () =>
        {
            await this.SvgViewer.Reset();
            await InvokeAsync(StateHasChanged);
        });
    }

    private async Task UpdateWindowTitle()
    {
        try
        {
            // With no impacted diagram but a loaded guid, the title comes from the loaded diagram;
            // with neither, the placeholder text is used.
            string title =
                (this.BlazorAppContext.Selected.HasImpactedDiagram()
                || !string.IsNullOrWhiteSpace(loadedDiagramGuid))
                    ? this.BlazorAppContext.DiagramService.GetDiagramTitle(this.BlazorAppContext.Selected.ImpactedDiagram
                        ?? loadedDiagramGuid)
                    : "(nothing selected)";

            // This default stays in place when the title looked up is empty or whitespace.
            string windowTitle = $"{Utils.Normalize(Branch)} - (nothing selected)";

            if (!string.IsNullOrWhiteSpace(title))
            {
                windowTitle = $"{Utils.Normalize(Branch)} - {title}";
            }
            
            // A host window provider takes precedence; the script call runs only when no provider
            // is present.
            if (this.BlazorAppContext.Context.WindowProvider is IWindowProvider windowProvider)
            {
                windowProvider.UpdatePopOutWindowTitle(Branch, windowTitle);
                return;
            }

            await JS.InvokeVoidAsync("AlraNex.Helper.setWindowTitle", windowTitle);
        }
        catch (Exception e)
        {
            logger.LogWarning(e, e.Message);
        }
    }

    public async Task Load(string diagramGuid, string subElementGuid = null)
    {
        await Task.Run(async () =>
        {
            await this.SvgViewer.Load(diagramGuid, subElementGuid, false);
            // The guid is set only after SvgViewer.Load completes, so the following title update
            // sees the new diagram.
            loadedDiagramGuid = diagramGuid;
            await UpdateWindowTitle();
        });
    }

    [JSInvokable]
    public string GetSyncBySetting()
    {
        // Returned as a string so that the script side gets plain text.
        return this.BlazorAppContext.DiagramService.GetSyncBySetting().ToString();
    }

    [JSInvokable]
    public async Task ElementClicked(string branch, string guid, string diagramObject)
    {
        await this.BlazorAppContext.DiagramService.OnElementClicked(this.BlazorAppContext.Selected, guid, diagramObject);
    }
}
