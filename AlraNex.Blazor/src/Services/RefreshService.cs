using AlraNex.Backend.DataContracts.Models;
using AlraNex.Blazor.Models;
using AlraNex.Blazor.Models.Impacted;
using Microsoft.Extensions.Logging;

// ReSharper disable once CheckNamespace
namespace AlraNex.Blazor.Services;

/// <summary>
/// Central notifier that views subscribe to for session, reset, menu and view refresh signals. Each
/// raise method logs a listener failure as a warning instead of passing it to the caller, so
/// triggering a refresh never throws.
/// </summary>
public class RefreshService
{
    private readonly ILogger logger;
    private readonly BlazorAppContext blazorAppContext;

    /// <summary>
    /// Listeners go into a WeakEvent rather than a plain delegate, so subscribing alone is not
    /// meant to keep a view alive; unsubscribe through the matching remove accessor.
    /// </summary>
    private readonly WeakEvent<EventArgs>
        _onResetAll = new();

    public event EventHandler<EventArgs> OnResetAll
    {
        add { _onResetAll.AddListener(value); }

// ReSharper disable once InconsistentNaming
        remove { _onResetAll.RemoveListener(value); }
    }

    private readonly WeakEvent<EventArgs>
        _onRefreshAll = new();

    public event EventHandler<EventArgs> OnRefreshAll
    {
        add { _onRefreshAll.AddListener(value); }

// ReSharper disable once InconsistentNaming
        remove { _onRefreshAll.RemoveListener(value); }
    }

    private readonly WeakEvent<EventArgs>
        _onRefreshImpactedElements = new();

    public event EventHandler<EventArgs> OnRefreshImpactedElements
    {
        add { _onRefreshImpactedElements.AddListener(value); }

// ReSharper disable once InconsistentNaming
        remove { _onRefreshImpactedElements.RemoveListener(value); }
    }

    private readonly WeakEvent<EventArgs>
        _onRefreshImpactedDiagrams = new();

    public event EventHandler<EventArgs> OnRefreshImpactedDiagrams
    {
        add { _onRefreshImpactedDiagrams.AddListener(value); }

// ReSharper disable once InconsistentNaming
        remove { _onRefreshImpactedDiagrams.RemoveListener(value); }
    }

    private readonly WeakEvent<EventArgs>
        _onRefreshTreeViewer = new();

    public event EventHandler<EventArgs> OnRefreshTreeViewer
    {
        add { _onRefreshTreeViewer.AddListener(value); }

// ReSharper disable once InconsistentNaming
        remove { _onRefreshTreeViewer.RemoveListener(value); }
    }

    private readonly WeakEvent<EventArgs>
        _onRefreshDiagramViewer = new();

    public event EventHandler<EventArgs> OnRefreshDiagramViewer
    {
        add { _onRefreshDiagramViewer.AddListener(value); }

// ReSharper disable once InconsistentNaming
        remove { _onRefreshDiagramViewer.RemoveListener(value); }
    }

    private readonly WeakEvent<EventArgs>
        _onRefreshPropertyViewer = new();

    public event EventHandler<EventArgs> OnRefreshPropertyViewer
    {
        add { _onRefreshPropertyViewer.AddListener(value); }

// ReSharper disable once InconsistentNaming
        remove { _onRefreshPropertyViewer.RemoveListener(value); }
    }

    private readonly WeakEvent<EventArgs>
        _onRefreshMenu = new();

    public event EventHandler<EventArgs> OnRefreshMenu
    {
        add { _onRefreshMenu.AddListener(value); }

// ReSharper disable once InconsistentNaming
        remove { _onRefreshMenu.RemoveListener(value); }
    }

    private readonly WeakEvent<EventArgs>
        _onSessionStartedLoading = new();

    public event EventHandler<EventArgs> OnSessionStartedLoading
    {
        add { _onSessionStartedLoading.AddListener(value); }

// ReSharper disable once InconsistentNaming
        remove { _onSessionStartedLoading.RemoveListener(value); }
    }

    private readonly WeakEvent<EventArgs>
        _onSessionFinishedLoading = new();

    public event EventHandler<EventArgs> OnSessionFinishedLoading
    {
        add { _onSessionFinishedLoading.AddListener(value); }

// ReSharper disable once InconsistentNaming
        remove { _onSessionFinishedLoading.RemoveListener(value); }
    }

    /// <summary>
    /// The logger comes from the same app context that RefreshOther compares against, so both must
    /// be the instance shared by the views.
    /// </summary>
    public RefreshService(BlazorAppContext blazorAppContext)
    {
        this.blazorAppContext = blazorAppContext;
        logger = blazorAppContext.CreateLogger<RefreshService>();
    }

    /// <summary>
    /// The Session has started to load new data
    /// </summary>
    public void SessionStartedLoading()
    {
        // A failing listener is caught here and logged, so the code that started the load carries
        // on as if the signal was delivered.
        try
        {
            _onSessionStartedLoading?.Raise(this, EventArgs.Empty);
        }
        catch (Exception exception)
        {
            logger.LogWarning(exception, exception.Message);
        }
    }
    /// <summary>
    /// The Session has has finished loading new data
    /// </summary>
    public void SessionFinishedLoading()
    {
        try
        {
            _onSessionFinishedLoading?.Raise(this, EventArgs.Empty);
        }
        catch (Exception exception)
        {
            logger.LogWarning(exception, exception.Message);
        }
    }

    /// <summary>
    /// All Views and Models are reset
    /// </summary>
    public void ResetAll()
    {
        try
        {
            // Listeners are expected to clear their state on this signal, while OnRefreshAll asks
            // them to reload it.
            _onResetAll?.Raise(this, EventArgs.Empty);
        }
        catch (Exception exception)
        {
            logger.LogWarning(exception, exception.Message);
        }
    }

    /// <summary>
    /// All Views and Models must be refreshed
    /// </summary>
    public void RefreshAll()
    {
        try
        {
            _onRefreshAll?.Raise(this, EventArgs.Empty);
        }
        catch (Exception exception)
        {
            logger.LogWarning(exception, exception.Message);
        }
    }

    /// <summary>
    /// The model "ImpactedElements" was changed
    /// </summary>
    public void RefreshImpactedElements()
    {
        try
        {
            _onRefreshImpactedElements?.Raise(this, EventArgs.Empty);
        }
        catch (Exception exception)
        {
            logger.LogWarning(exception, exception.Message);
        }
    }

    /// <summary>
    /// The model "ImpactedDiagrams" was changed
    /// </summary>
    public void RefreshImpactedDiagrams()
    {
        try
        {
            _onRefreshImpactedDiagrams?.Raise(this, EventArgs.Empty);
        }
        catch (Exception exception)
        {
            logger.LogWarning(exception, exception.Message);
        }
    }

    /// <summary>
    /// The model "TreeViewModel" was changed
    /// </summary>
    public void RefreshTreeViewer()
    {
        try
        {
            _onRefreshTreeViewer?.Raise(this, EventArgs.Empty);
        }
        catch (Exception exception)
        {
            logger.LogWarning(exception, exception.Message);
        }
    }

    /// <summary>
    /// The model "DiagramViewModel" was changed
    /// </summary>
    public void RefreshDiagramViewer()
    {
        try
        {
            _onRefreshDiagramViewer?.Raise(this, EventArgs.Empty);
        }
        catch (Exception exception)
        {
            logger.LogWarning(exception, exception.Message);
        }
    }

    /// <summary>
    /// The model "PropertyVm" was changed
    /// </summary>
    public void RefreshPropertyViewer()
    {
        try
        {
            _onRefreshPropertyViewer?.Raise(this, EventArgs.Empty);
        }
        catch (Exception exception)
        {
            logger.LogWarning(exception, exception.Message);
        }
    }

    /// <summary>
    /// By a given QueryMode the impacted elements or diagrams must be refreshed
    /// </summary>
    /// <param name="mode"></param>
    public void RefreshImpacted(QueryMode mode)
    {
        // Only these two modes trigger a refresh. Any other QueryMode value does nothing, so a new
        // mode needs its own branch here.
        if (mode == QueryMode.Diagram)
        {
            RefreshImpactedElements();
        }
        else if (mode == QueryMode.Element)
        {
            RefreshImpactedDiagrams();
        }
    }

    /// <summary>
    /// refreshes all impacted elements and diagrams
    /// </summary>
    public void RefreshImpacted()
    {
        // Each call catches its own listener failures, so an exception while refreshing elements
        // still lets the diagrams refresh run.
        RefreshImpactedElements();
        RefreshImpactedDiagrams();
    }

    /// <summary>
    /// The context like open projects is changed, so the menu must be refreshed
    /// </summary>
    public void RefreshMenu()
    {
        // The menu depends on context such as which projects are open, so call this after that
        // context changes, not only after model changes.
        try
        {
            _onRefreshMenu?.Raise(this, EventArgs.Empty);
        }
        catch (Exception exception)
        {
            logger.LogWarning(exception, exception.Message);
        }
    }

    /// <summary>
    /// The Views or Models depending on QueryMode must be refreshed
    /// </summary>
    /// <param name="impacted"></param>
    public void RefreshOther(ImpactedVm impacted)
    {
        // This compares references, not contents. Any other instance, including null or an equal
        // copy, takes the else branch and refreshes the elements.
        if (impacted == blazorAppContext.ImpactedElements)
        {
            // When the elements list changed, the opposite view, the diagrams, is refreshed, and
            // the reverse holds for the else branch.
            RefreshImpactedDiagrams();
        }
        else
        {
            RefreshImpactedElements();
        }
    }
}
