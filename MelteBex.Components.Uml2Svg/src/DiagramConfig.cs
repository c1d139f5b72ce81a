/*
 * Reads two diagram flags from a configuration store once, on first use of the class, and exposes
 * them as read-only values for the rest of the process.
 */
using MelteBex.Components.ConfigurationStore;

internal static class DiagramConfig
{
    static readonly bool _highlightAbstractElements;
    static readonly bool _saveDiagramFrames;

    static DiagramConfig()
    {
        // Values are copied only here, so later changes in the store are not seen by these
        // properties.
        var configurationStore = ConfigurationStoreFactory.Create(null);
        _highlightAbstractElements = configurationStore.HighlightAbstractElements;
        _saveDiagramFrames = configurationStore.SaveDiagramFrames;
    }

    public static bool HighlightAbstractElements => _highlightAbstractElements;

    public static bool SaveDiagramFrames => _saveDiagramFrames;
}
