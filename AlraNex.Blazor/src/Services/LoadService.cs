/*
 * Acts as a hub that viewer components subscribe to. Each public event hands its add and remove
 * calls to a private WeakEvent field, and the Load and Reload methods raise those fields with a
 * guid or tuple payload. Most raising methods catch any exception from Raise and only log it as a
 * warning, so the caller carries on. LoadAll and SelectElementOnDiagram spread one selection over
 * several viewers, and Task.Run queues some of these raises so the caller does not wait for them.
 * SelectElementOnDiagram also writes the shared Selected state on the app context before its
 * queued loads run.
 */
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Blazor.Models;
using AlraNex.DiffAndMerge.DataContracts.Model;
using Microsoft.Extensions.Logging;

namespace AlraNex.Blazor.Services;

public class LoadService
{
    private readonly ILogger logger;
    private readonly BlazorAppContext blazorAppContext;

    public LoadService(BlazorAppContext blazorAppContext)
    {
        this.blazorAppContext = blazorAppContext;
        // The logger is created through the app context, under the LoadService category.
        logger = blazorAppContext.CreateLogger<LoadService>();
    }

    /// <summary>
    /// Subscriptions go to the WeakEvent field declared after this event, and ReloadTreeViewer
    /// raises that field.
    /// </summary>
    public event EventHandler<EventArgs> OnReloadTreeViewer
    {
        add
        {
            _onReloadTreeViewer.AddListener(value);
        }
        remove
        {
            _onReloadTreeViewer.RemoveListener(value);
        }
    }

    private readonly WeakEvent<EventArgs> _onReloadTreeViewer = new();
    /// <summary>
    /// ReloadDiagramViewer raises this with a null branch unless the caller passes one.
    /// </summary>
    public event EventHandler<Branch?> OnReloadDiagramViewer
    {
        add
        {
            _onReloadDiagramViewer.AddListener(value);
        }
        remove
        {
            _onReloadDiagramViewer.RemoveListener(value);
        }
    }

    private readonly WeakEvent<Branch?> _onReloadDiagramViewer = new();

    /// <summary>
    /// The payload pairs the guid with whether the tree should scroll it into view.
    /// </summary>
    public event EventHandler<(string Guid, bool scollIntoView)> OnLoadTreeViewer
    {
        add
        {
            _onLoadTreeViewer.AddListener(value);
        }
        remove
        {
            _onLoadTreeViewer.RemoveListener(value);
        }
    }

    private readonly WeakEvent<(string Guid, bool scollIntoView)> _onLoadTreeViewer = new();

    public event EventHandler<string> OnLoadImpactedElements
    {
        add
        {
            _onLoadImpactedElements.AddListener(value);
        }
        remove
        {
            _onLoadImpactedElements.RemoveListener(value);
        }
    }

    private readonly WeakEvent<string> _onLoadImpactedElements = new();

    /// <summary>
    /// LoadImpactedDiagrams fills this tuple with element, diagramObject and diagram, in that
    /// order.
    /// </summary>
    public event EventHandler<(string ImpactedElement, string Diagram, string SubElementGuid)> OnLoadImpactedDiagrams
    {
        add
        {
            _onLoadImpactedDiagrams.AddListener(value);
        }
        remove
        {
            _onLoadImpactedDiagrams.RemoveListener(value);
        }
    }

    private readonly WeakEvent<(string ImpactedElement, string Diagram, string SubElementGuid)> _onLoadImpactedDiagrams = new();
    /// <summary>
    /// The payload's Guid is null when no changed diagram matched the requested guid.
    /// </summary>
    public event EventHandler<(string Guid, string SubElementGuid)> OnLoadDiagramViewer
    {
        add
        {
            _onLoadDiagramViewer.AddListener(value);
        }
        remove
        {
            _onLoadDiagramViewer.RemoveListener(value);
        }
    }

    private readonly WeakEvent<(string Guid, string SubElementGuid)> _onLoadDiagramViewer = new();

    public event EventHandler<string> OnLoadPropertyViewer
    {
        add
        {
            _onLoadPropertyViewer.AddListener(value);
        }
        remove
        {
            _onLoadPropertyViewer.RemoveListener(value);
        }
    }

    private readonly WeakEvent<string> _onLoadPropertyViewer = new();

    /// <summary>
    /// LoadImpacted only queues its raises, so they can arrive before or after the tree, diagram
    /// and property events that follow synchronously.
    /// </summary>
    public void LoadAll(string guid)
    {
        LoadImpacted(guid);
        LoadTreeViewer(guid, true);
        LoadDiagramViewer(guid);
        LoadPropertyViewer(guid);
    }

    public void LoadImpacted(string guid, string? diagramObject = null)
    {
        // The two tasks run independently, so the two events can fire at the same time and in
        // either order; each called method catches and logs its own failures.
        _ = Task.Run(() => LoadImpactedElements(guid));
        _ = Task.Run(() => LoadImpactedDiagrams(guid, diagramObject));
    }

    public void LoadImpactedElements(string guid)
    {
        try
        {
            _onLoadImpactedElements?.Raise(this, guid);
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, ex.Message);
        }
    }

    public void LoadImpactedDiagrams(string element, string? diagramObject = null, string? diagram = null)
    {
        try
        {
            _onLoadImpactedDiagrams.Raise(this, (element, diagramObject, diagram));
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, ex.Message);
        }
    }

    public void ReloadTreeViewer()
    {
        try
        {
            _onReloadTreeViewer?.Raise(this, EventArgs.Empty);
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, ex.Message);
        }
    }

    public void ReloadDiagramViewer(Branch? branch = null)
    {
        try
        {
            _onReloadDiagramViewer?.Raise(this, branch);
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, ex.Message);
        }
    }

    public void LoadTreeViewer(string guid, bool scrollIntoView = true)
    {
        try
        {
            _onLoadTreeViewer.Raise(this, (guid, scrollIntoView));
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, ex.Message);
        }
    }

    public void LoadDiagramViewer(string? diagramGuid, string? subElementGuid)
    {
        try
        {
            // Selected is updated only after Raise returns, so a failing handler leaves the
            // previously shown diagram recorded; a null diagramGuid is stored as is.
            _onLoadDiagramViewer.Raise(this, (diagramGuid, subElementGuid));
            if (blazorAppContext.Selected != null)
                blazorAppContext.Selected.ShownDiagramInDiagramViewer = diagramGuid;
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, ex.Message);
        }
    }

    /// <summary>
    /// This lookup is outside any try block, so exceptions from GetChangedDiagrams reach the
    /// caller.
    /// </summary>
    public void LoadDiagramViewer(string? guid)
    {
        var changeVms = blazorAppContext.Context.GetChangedDiagrams();
        var diagram = changeVms.Where(d => d.Guid == guid).FirstOrDefault();
        var diagramGuid = diagram?.Guid;
        string? subElementGuid = null;
        // Example: guid "E1" is not a diagram guid, but changed diagram "D1" lists it in Elements,
        // so ("D1","E1") is raised; if no diagram lists it either, (null, null) is raised.
        if (diagramGuid == null)
        {
            var subDiagram = changeVms.Where(d => d.Elements.Contains(guid)).FirstOrDefault();
            if (subDiagram != null)
            {
                diagramGuid = subDiagram.Guid;
                subElementGuid = guid;
            }
        }

        LoadDiagramViewer(diagramGuid, subElementGuid);
    }

    public void LoadPropertyViewer(string guid)
    {
        try
        {
            _onLoadPropertyViewer.Raise(this, guid);
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, ex.Message);
        }
    }

    public void SelectElementOnDiagram(IChangeVm? diagram, string elementGuid)
    {
        // Selected is used here without a null check, so it must be set before this is called.
        var selection = blazorAppContext.Selected;
        var newSubElementGuid = blazorAppContext.ImpactedDiagrams.GetSubElement(elementGuid)?.Guid;
        // Falls back to the element itself when no sub-element is found.
        if (string.IsNullOrEmpty(newSubElementGuid))
            newSubElementGuid = elementGuid;

        selection.ImpactedElement = null;
        // This branch runs only when the resolved guid is blank; diagram must then be non-null,
        // and every viewer loads the diagram's own guid.
        if (string.IsNullOrWhiteSpace(newSubElementGuid))
        {
            selection.SubElement = null;
            selection.ImpactedDiagram = diagram!.Guid;
            _ = Task.Run(() =>
             {
                 LoadTreeViewer(diagram.Guid);
                 LoadDiagramViewer(diagram.Guid);
                 LoadPropertyViewer(diagram.Guid);
             });
        }
        else
        {
            // Keeps elementGuid unless it is blank, in which case the resolved sub-element guid is
            // used.
            var subElement = string.IsNullOrWhiteSpace(elementGuid) ? newSubElementGuid : elementGuid;
            selection.SubElement = subElement;
            // A non-diagram argument leaves the previous ImpactedDiagram in place.
            if (diagram != null && diagram.IsDiagram)
                selection.ImpactedDiagram = diagram.Guid;
            _ = Task.Run(() =>
            {
                LoadImpactedElements(elementGuid);
                LoadTreeViewer(elementGuid);
                // Calls the two-argument overload directly, so the changed-diagram lookup is
                // skipped and a null diagram is passed through.
                LoadDiagramViewer(diagram?.Guid, subElement);
                LoadPropertyViewer(elementGuid);
            });
        }

        // These refreshes run right after the tasks are queued, so they may happen before the
        // queued loads finish.
        blazorAppContext.RefreshService.RefreshImpacted();
        blazorAppContext.RefreshService.RefreshDiagramViewer();
    }
}
