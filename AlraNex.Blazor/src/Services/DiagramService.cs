/*
 * Serves the diagram views. It finds changed diagrams in the session context and fetches a
 * diagram's SVG from the diagram controller. It raises highlight, clear-highlight and center
 * events for subscribers. OnElementClicked ties these together: it records the click on the
 * selection, reloads the tree, property and impacted views, refreshes the diagram viewer and
 * highlights the element. It then centers the element when the syncBy setting is SelectedElement.
 * Exceptions raised while notifying listeners are logged as warnings.
 */
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Blazor.Models;
using AlraNex.Configuration;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Blazor.Services;

public class DiagramService
{
    readonly ILogger<DiagramService> logger;
    readonly BlazorAppContext blazorAppContext;

    /// <summary>
    /// The public events below forward add and remove to these fields, so the handlers are stored
    /// only here.
    /// </summary>
    readonly WeakEvent<EventArgs> _onClearHighlight = new();
    readonly WeakEvent<string> _onHighlight = new();
    readonly WeakEvent<EventArgs> _onCenterElement = new();

    public event EventHandler<EventArgs> OnClearHighlight
    {
        add => _onClearHighlight.AddListener(value);
        remove => _onClearHighlight.RemoveListener(value);
    }
    public event EventHandler<string> OnHighlight
    {
        add => _onHighlight.AddListener(value);
        remove => _onHighlight.RemoveListener(value);
    }
    public event EventHandler<EventArgs> OnCenterElement
    {
        add => _onCenterElement.AddListener(value);
        remove => _onCenterElement.RemoveListener(value);
    }

    public DiagramService(BlazorAppContext blazorAppContext)
    {
        this.blazorAppContext = blazorAppContext;
        logger = blazorAppContext.CreateLogger<DiagramService>();
    }

    /// <summary>
    /// Get diagram as SVG
    /// </summary>
    public string GetSvg(string diagramGuid, Branch branch)
    {
        if (!string.IsNullOrWhiteSpace(diagramGuid))
        {
            var diagram = blazorAppContext.Context.GetChangedDiagrams()
                .Where(d => d.Guid == diagramGuid)
                .FirstOrDefault();

            // The guid must match a changed diagram whose IsDiagram flag is set. A blank guid, no
            // match or a non-diagram all return an empty string.
            if (diagram != null && diagram.IsDiagram)
            {
                return blazorAppContext.DiagramController.Post(branch, diagramGuid);
            }
        }
        return "";
    }

    public void ClearHighlight()
    {
        try
        {
            _onClearHighlight?.Raise(this, EventArgs.Empty);
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, ex.Message);
        }
    }
    public void Highlight(string guid)
    {
        try
        {
            _onHighlight?.Raise(this, guid);

            if (blazorAppContext.Selected != null)
            {
                // The guid is also stored on the current selection, when there is one, so the
                // highlighted element is kept after the event.
                blazorAppContext.Selected.HighlightedElement = guid;
            }
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, ex.Message);
        }
    }
    public void CenterElement()
    {
        try
        {
            _onCenterElement?.Raise(this, EventArgs.Empty);
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, ex.Message);
        }
    }

    public IChangeVm GetDiagram(string guid)
    {
        if (!string.IsNullOrWhiteSpace(guid))
        {
            var changedDiagrams = blazorAppContext.Context.GetChangedDiagrams();

            if (changedDiagrams != null)
            {
                // An exact diagram match wins. Otherwise the first changed diagram whose Elements
                // contain the guid is returned, so an element guid resolves to a diagram that
                // contains it. The result is null for a blank guid, no match, or a null diagram
                // list.
                var diagram = changedDiagrams.Where(d => d.Guid == guid).FirstOrDefault();

                if (diagram == null)
                {
                    diagram = changedDiagrams.Where(e => e.Elements.Contains(guid)).FirstOrDefault();
                }

                return diagram;
            }
        }
        return null;
    }

    public string GetDiagramTitle(string guid)
    {
        var diagram = GetDiagram(guid);
        if (diagram != null)
        {
            var title = diagram.DiffNameWithoutType;

            if (!string.IsNullOrWhiteSpace(diagram.IconClass))
            {
                // Example: a name "Main" with IconClass "cls" gives "Main:cls". Without an
                // IconClass the title is just "Main".
                title += ":" + diagram.IconClass;
            }

            return title;
        }
        return "";
    }

    public AlraNexConstants.SyncBy GetSyncBySetting()
    {
        // Parsing ignores case. Enum.Parse throws if the setting is null or names no SyncBy
        // member.
        return (AlraNexConstants.SyncBy)Enum.Parse(typeof(AlraNexConstants.SyncBy), blazorAppContext.SettingsService.Get<string>("syncBy"), true);
    }

    public async Task OnElementClicked(SelectionVm selection, string guid, string diagramObject = null)
    {
        selection.DiagramElement = guid;
        selection.DiagramObject = diagramObject;

        // The selection is updated first, then each view is reloaded for the clicked guid before
        // the highlight event is raised.
        blazorAppContext.LoadService.LoadTreeViewer(guid, true);
        blazorAppContext.LoadService.LoadPropertyViewer(guid);
        blazorAppContext.LoadService.LoadImpacted(guid, diagramObject);
        blazorAppContext.RefreshService.RefreshDiagramViewer();
        Highlight(guid);

        if (GetSyncBySetting() == AlraNexConstants.SyncBy.SelectedElement)
        {
            CenterElement();
        }
    }
}
