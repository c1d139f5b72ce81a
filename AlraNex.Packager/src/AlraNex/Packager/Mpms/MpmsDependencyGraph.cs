/*
 * Collects the nodes and edges to draw in Set and turns them into SVG in RenderSvg, so Set must
 * run first; the theme it stores picks the colours. Set fills dictionaries of component and
 * package view models, plus sets of missing ids, stub-target packages and unique edges. RenderSvg
 * hands these to MSAGL for a layered layout. It then writes each edge as a sampled polyline and
 * each node as a group with a rounded rectangle and a label.
 */
using System.Globalization;
using System.Net;
using System.Text;
using AlraNex.Configuration.Shared;
using AlraNex.Packager.DTO;
using AlraNex.Packager.Metadata;
using AlraNex.Packager.Repositories.Model;
using Microsoft.Extensions.Logging;
using Microsoft.Msagl.Core.Geometry;
using Microsoft.Msagl.Core.Geometry.Curves;
using Microsoft.Msagl.Core.Layout;
using Microsoft.Msagl.Layout.Layered;
using Microsoft.Msagl.Miscellaneous;

namespace AlraNex.Packager.Mpms;

/// <summary>
/// Dependency diagram of the components (with showPackageDependencies: of their EA packages too),
/// laid out by MSAGL and drawn as SVG; each node's group carries its id, selected nodes get the
/// class "selected".
/// </summary>
internal class MpmsDependencyGraph
{
    private readonly ILogger logger;
    /// <summary>
    /// Component view models keyed by guid; Nodes lists these ids before the package ids.
    /// </summary>
    private readonly Dictionary<string, GraphNodeViewModel> components = new();
    private readonly Dictionary<string, GraphNodeViewModel> packages = new();
    /// <summary>
    /// Ids that RenderSvg draws with a red border.
    /// </summary>
    private readonly HashSet<string> missing = new();
    /// <summary>
    /// Packages that are stub targets of an edge; they get the component fill instead of the
    /// package fill.
    /// </summary>
    private readonly HashSet<string> dependencyPackages = new();
    /// <summary>
    /// Tuples compare by value, so each source and target pair is stored once.
    /// </summary>
    private readonly HashSet<Tuple<string, string>> edges = new();
    private SharedConstants.Theme theme;

    public MpmsDependencyGraph(ILoggerFactory loggerFactory)
    {
        logger = loggerFactory.CreateLogger<MpmsDependencyGraph>();
    }

    public List<string> SelectedOnDiagram { get; set; } = new();

    /// <summary>Guids of components left out of the diagram.</summary>
    public HashSet<string> FilteredOut { get; } = new();

    /// <summary>Ids of the drawn nodes: components, then EA packages.</summary>
    public IEnumerable<string> Nodes => components.Keys.Concat(packages.Keys);

    /// <summary>
    /// Looks only at package nodes, so a component id gives false here.
    /// </summary>
    public bool HasNode(string id) => packages.ContainsKey(id);

    public bool HasComponent(string id) => components.ContainsKey(id);

    /// <summary>
    /// Components depend on each other where one of their EA packages depends on one of the other's;
    /// with showPackageDependencies the EA packages are drawn below their component and depend on
    /// each other directly. Missing or incomplete components and unknown packages get the missing border.
    /// </summary>
    public void Set(DependencyGraph graph, List<ComponentMetadataDTO> allComponents, bool showPackageDependencies, SharedConstants.Theme appliedTheme)
    {
        theme = appliedTheme;
        // A filtered-out component gets no node. Because of the Nodes check below, no edge touches
        // it either.
        foreach (var component in allComponents.Where(component => !FilteredOut.Contains(component.Guid)))
        {
            components[component.Guid] = new GraphNodeViewModel(component.Name, component.Guid) { ReadOnly = component.ReadOnly };
            if (component.Status is PackageMetadata.PackageStatus.Missing or PackageMetadata.PackageStatus.Incomplete)
                missing.Add(component.Guid);
            if (!showPackageDependencies) continue;
            foreach (var package in component.EaPackages)
            {
                // The name comes from the graph's metadata and is null when there is no metadata.
                packages[package.Id] = new GraphNodeViewModel(graph.Metadata?.GetEaPackageName(package), package.Id);
                // This component-to-package edge is drawn dashed and without an arrow.
                edges.Add(Tuple.Create(component.Guid, package.Id));
                // Missing metadata or an unknown package name marks the package as missing.
                if (graph.Metadata?.IsEaPackageNameKnown(package) != true) missing.Add(package.Id);
            }
        }
        foreach (var (from, to) in graph.Edges)
        {
            // Without package nodes, each package end is mapped to its component. E.g. package
            // edges p1→p2 and p3→p2, with p1 and p3 in A and p2 in B, both become the single edge
            // A→B.
            var source = showPackageDependencies ? from.Id : graph.Metadata?.GetComponentId(from);
            var target = showPackageDependencies ? to.Id : graph.Metadata?.GetComponentId(to);
            if (showPackageDependencies && graph.StubNodes.Contains(to)) dependencyPackages.Add(to.Id);
            // Drops self edges, such as two packages of one component, and edges whose ends are
            // not drawn nodes.
            if (source != null && target != null && source != target && Nodes.Contains(source) && Nodes.Contains(target))
                edges.Add(Tuple.Create(source, target));
        }
        logger.LogDebug("Dependency graph with {0} nodes and {1} edges", components.Count + packages.Count, edges.Count);
    }

    public string RenderSvg()
    {
        var geometry = new GeometryGraph();
        var nodes = new Dictionary<string, Node>();
        foreach (var id in Nodes)
        {
            // Every id from Nodes is in one of the two dictionaries, so the package lookup finds
            // any id that is not a component.
            var label = (components.TryGetValue(id, out var component) ? component : packages[id]).DisplayName;
            // The width is estimated from the label at 7 units per character plus 24, e.g. a
            // 10-character label gives a 94 by 28 box.
            var node = new Node(CurveFactory.CreateRectangleWithRoundedCorners(label.Length * 7 + 24, 28, 4, 4, new Point()), id);
            nodes[id] = node;
            geometry.Nodes.Add(node);
        }
        foreach (var (source, target) in edges)
            geometry.Edges.Add(new Edge(nodes[source], nodes[target]));
        // The layered layout sets each node's position and each edge's curve, which the drawing
        // below reads.
        LayoutHelpers.CalculateLayout(geometry, new SugiyamaLayoutSettings(), null);

        bool dark = theme == SharedConstants.Theme.Dark;
        string font = dark ? "rgb(200,200,200)" : "rgb(101,101,101)";
        var box = geometry.BoundingBox;
        // Invariant culture keeps '.' as the decimal separator in any locale. "0.##" gives at most
        // two decimals, e.g. 3.14159 becomes "3.14" and 5.0 becomes "5".
        string N(double value) => value.ToString("0.##", CultureInfo.InvariantCulture);
        string X(double x) => N(x - box.Left);
        // The layout's y grows upward and SVG's y grows downward, so y is measured down from the
        // box top: with Top 100, a point at y 40 lands at 60. X is shifted so the box's left edge
        // is 0.
        string Y(double y) => N(box.Top - y);
        var svg = new StringBuilder();
        svg.Append($"<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"{N(box.Width)}\" height=\"{N(box.Height)}\">");
        // One arrowhead marker, filled with the text colour, is shared by every dependency edge.
        svg.Append($"<defs><marker id=\"arrow\" viewBox=\"0 0 10 10\" refX=\"10\" refY=\"5\" markerWidth=\"8\" markerHeight=\"8\" orient=\"auto\"><path d=\"M0,0 L10,5 L0,10 z\" fill=\"{font}\"/></marker></defs>");
        foreach (var edge in geometry.Edges)
        {
            var curve = edge.Curve;
            // Eleven points, evenly spaced over the curve's parameter range at 0, 0.1 … 1 of the
            // way, approximate the curve as a polyline.
            var points = Enumerable.Range(0, 11).Select(i => curve[curve.ParStart + (curve.ParEnd - curve.ParStart) * i / 10]);
            // An edge from a component to a package is the containment edge added in Set and is
            // drawn dashed without an arrow; every other edge gets the arrowhead.
            bool contains = components.ContainsKey((string)edge.Source.UserData) && packages.ContainsKey((string)edge.Target.UserData);
            svg.Append($"<polyline fill=\"none\" stroke=\"{font}\" points=\"{string.Join(" ", points.Select(p => X(p.X) + "," + Y(p.Y)))}\"{(contains ? " stroke-dasharray=\"4\"" : " marker-end=\"url(#arrow)\"")}/>");
        }
        foreach (var (id, node) in nodes)
        {
            bool isComponent = components.TryGetValue(id, out var vm);
            vm ??= packages[id];
            // Components and stub-target packages share one fill, and other packages get a
            // slightly different tone.
            string fill = isComponent || dependencyPackages.Contains(id)
                ? (dark ? "rgb(60,63,65)" : "white")
                : (dark ? "rgb(78,82,85)" : "rgb(247,247,247)");
            // Missing ids get a red border, all other nodes none.
            string border = missing.Contains(id) ? (dark ? "rgb(227,93,106)" : "rgb(220,53,69)") : "none";
            var b = node.BoundingBox;
            // The group id is the HTML-encoded node id, and selected ids add the class "selected"
            // after "component" or "package".
            svg.Append($"<g id=\"{WebUtility.HtmlEncode(id)}\" class=\"{(isComponent ? "component" : "package")}{(SelectedOnDiagram.Contains(id) ? " selected" : "")}\">");
            // The title carries the full Name as a tooltip, while the text below shows the
            // DisplayName.
            svg.Append($"<title>{WebUtility.HtmlEncode(vm.Name)}</title>");
            svg.Append($"<rect x=\"{X(b.Left)}\" y=\"{Y(b.Top)}\" width=\"{N(b.Width)}\" height=\"{N(b.Height)}\" rx=\"4\" fill=\"{fill}\" stroke=\"{border}\"/>");
            // Subtracting 4 in layout coordinates moves the baseline 4 units down in the SVG, so
            // the text sits roughly centred in its box.
            svg.Append($"<text x=\"{X(node.Center.X)}\" y=\"{Y(node.Center.Y - 4)}\" text-anchor=\"middle\" font-size=\"{(isComponent ? 12 : 13)}\" fill=\"{font}\">{WebUtility.HtmlEncode(vm.DisplayName)}</text></g>");
        }
        return svg.Append("</svg>").ToString();
    }
}
