using Microsoft.Msagl.Drawing;

namespace AlraNex.Packager.Mpms
{
    /// <summary>
    /// Extensions to the GraphViewer.
    /// </summary>
    public static class GraphExtensions
    {
        private static Color graphNodeWhite = new Color(247, 247, 247);
        private static Color graphNodeDarkGray = new Color(78, 82, 85);
        private static Color graphNodeRed = new Color(220, 53, 69);
        private static Color graphNodeLightRed = new Color(227, 93, 106);
        private static Color graphNodeLabelTextLight = new Color(101, 101, 101);
        private static Color graphNodeLabelTextDark = new Color(200, 200, 200);

 

        /// <summary>
        /// Apply the themeing to a node.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="isDarkMode">True if the dark mode is activated.</param>
        public static void ApplyThemeComponent(this Node node, bool isDarkMode)
        {
            // Plain components get no label margin and a smaller font than packages.
            node.Attr.FillColor =isDarkMode ?  new Color(60, 63, 65) : Color.White;
            node.Attr.Color = Color.Transparent;
            node.Attr.LineWidth = 1;
            node.Attr.LabelMargin = 0;
            node.Label.FontSize = 12;
            node.Label.FontColor = isDarkMode ? graphNodeLabelTextDark : graphNodeLabelTextLight;
        }
        
        
        /// <summary>
        /// Apply the theme to an Package. Which is a valid artifact dependency.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="isDependency">True if it is a dependency mpms file.</param>
        /// <param name="isDarkMode">True if the dark mode is activated.</param>
        public static void ApplyThemeEaPackage(this Node node, bool isDependency, bool isDarkMode)
        {
            // Dependency packages share the component fill; other packages get a slightly
            // contrasting fill.
            node.Attr.FillColor = isDarkMode
                ? isDependency ? new Color(60, 63, 65) : graphNodeDarkGray
                : isDependency ? Color.White : graphNodeWhite;
            node.Attr.Color = Color.Transparent;
            node.Attr.LineWidth = 1;
            node.Attr.LabelMargin = 6;
            node.Label.FontSize = 13;
            node.Label.FontColor = isDarkMode ? graphNodeLabelTextDark : graphNodeLabelTextLight;

        }
        
        /// <summary>
        /// Apply the theme to a node. The node is missing, because the artifact was not found in the dependency directory.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="isDarkMode">True if the dark mode is activated.</param>
        public static void ApplyThemeMissing(this Node node, bool isDarkMode)
        {
            // Only the border colour changes, so this is applied after one of the other themes,
            // whose transparent border it replaces.
            node.Attr.Color = isDarkMode ? graphNodeLightRed : graphNodeRed;
        }
    }
}
