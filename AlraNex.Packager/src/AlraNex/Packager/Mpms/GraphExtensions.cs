/*
 * Styles MSAGL graph nodes for the light or dark theme. Component and package nodes get a fill, a
 * transparent border, a line width, a margin and font settings. The missing-dependency style only
 * recolors the border, so it keeps the fill and font that an earlier call set. A later component
 * or package call resets that border to transparent.
 */
using AlraNex.Configuration.Shared;
using Microsoft.Msagl.Drawing;

namespace AlraNex.Packager.Mpms;

public static class GraphExtensions {
    private static readonly Color themeBackgroundLight = new(247, 247, 247);
    private static readonly Color themeBackgroundDark = new(78, 82, 85);
    private static readonly Color themeMissingDependencyBorderLight = new(220, 53, 69);
    private static readonly Color themeMissingDependencyBorderDark = new(227, 93, 106);
    private static readonly Color themeFontLight = new(101, 101, 101);
    private static readonly Color themeFontDark = new(200, 200, 200);

    public static void ApplyThemeComponent(this Node node, SharedConstants.Theme appliedTheme) {
        node.Attr.FillColor = (appliedTheme == SharedConstants.Theme.Dark) ? new Color(60, 63, 65) : Color.White;
        node.Attr.Color = Color.Transparent;
        node.Attr.LineWidth = 1f;
        node.Attr.LabelMargin = 0;
        node.Label.FontSize = 12f;
        node.Label.FontColor = (appliedTheme == SharedConstants.Theme.Dark) ? themeFontDark : themeFontLight;
    }

    public static void ApplyThemeEaPackage(this Node node, bool isDependency, SharedConstants.Theme appliedTheme) {
        // Four fills: in dark, dependencies use the same gray as components and the rest use
        // themeBackgroundDark; in light, dependencies are white and the rest use
        // themeBackgroundLight. Margin 6 and font 13 make package nodes larger than component
        // nodes.
        node.Attr.FillColor = (appliedTheme == SharedConstants.Theme.Dark) ? (isDependency ? new Color(60, 63, 65) : themeBackgroundDark) : (isDependency ? Color.White : themeBackgroundLight);
        node.Attr.Color = Color.Transparent;
        node.Attr.LineWidth = 1f;
        node.Attr.LabelMargin = 6;
        node.Label.FontSize = 13f;
        node.Label.FontColor = (appliedTheme == SharedConstants.Theme.Dark) ? themeFontDark : themeFontLight;
    }

    public static void ApplyThemeMissing(this Node node, SharedConstants.Theme appliedTheme) {
        node.Attr.Color = (appliedTheme == SharedConstants.Theme.Dark) ? themeMissingDependencyBorderDark : themeMissingDependencyBorderLight;
    }
}
