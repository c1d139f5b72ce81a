/*
 * Reads two display flags from a configuration store once and exposes them as read-only static
 * properties.
 */
using MelteBex.Components.ConfigurationStore;

static class ModelSettings
{
    private static readonly bool highlightAbstractElements;
    private static readonly bool saveDiagramFrames;

    /// <summary>
    /// Runs once before first use; later changes in the store aren't seen.
    /// </summary>
    static ModelSettings()
    {
        IConfigurationStore properties = ConfigurationStoreFactory.Create();
        highlightAbstractElements = properties.HighlightAbstractElements;
        saveDiagramFrames = properties.SaveDiagramFrames;
    }

    public static bool HighlightAbstractElements => highlightAbstractElements;
    public static bool SaveDiagramFrames => saveDiagramFrames;
}
