/*
 * Holds one web user preference, showing the diagram viewer beside the tree viewer; it is false by
 * default.
 */
namespace AlraNex.Settings
{
    public class WebUserSettings
    {
        private bool _showDiagramViewerNextToTreeViewer;
        public bool ShowDiagramViewerNextToTreeViewer { get => _showDiagramViewerNextToTreeViewer; set => _showDiagramViewerNextToTreeViewer = value; }
    }
}
