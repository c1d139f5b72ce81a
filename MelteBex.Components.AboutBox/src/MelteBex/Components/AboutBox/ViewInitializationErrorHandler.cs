namespace MelteBex.Components.AboutBox;

/// <summary>
/// Fallback of the views when their generated loader fails: loads the markup from this assembly, as AboutView does.
/// </summary>
internal static class ViewInitializationErrorHandler
{
    internal static void Handle(object view) => ComponentLoader.LoadComponent(view);
}
