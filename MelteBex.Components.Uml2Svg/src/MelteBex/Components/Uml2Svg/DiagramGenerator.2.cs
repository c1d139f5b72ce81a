/*
 * Turns a diagram into an SVG XDocument. Generate indexes the diagram's MyUml-stereotyped elements
 * by Guid, may choose an enclosing background node as root, and resets the drawing bounds. It then
 * renders the template parts, the nodes sorted by z-order and the connectors through builders that
 * receive this instance, and finally adjusts element namespaces and empty elements. The bounds and
 * lookup tables are per-call state that Generate rebuilds, so the Find methods and size properties
 * depend on a prior or in-progress Generate call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using System.Resources;
using System.Xml.Linq;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Components;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.DataModels.MyUml.Uml2.Interactions;

namespace MelteBex.Components.Uml2Svg
{
    public class DiagramGenerator
    {
        private const int MINIMUM_OUTPUT_DIMENSION = 10;

        public enum OverlayMode
        {
            ImageMap,
            Svg
        }

        public static readonly XNamespace SvgNs = "http://www.w3.org/2000/svg";
        public static readonly XNamespace XLinkNs = "http://www.w3.org/1999/xlink";
        public static readonly XNamespace XHtmlNs = "http://www.w3.org/1999/xhtml";
        /// <summary>
        /// Looks up localized strings from the "MelteBex.Components.Uml2Svg.Resources" resources in
        /// the assembly that holds the generated Resources class.
        /// </summary>
        internal static ResourceManager StringResources = new ResourceManager("MelteBex.Components.Uml2Svg.Resources", typeof(MelteBex.Components.Uml2Svg.Properties.Resources).Assembly);

        /// <summary>
        /// Each bound has its own initialized flag, so the first point seeds min and max, with no
        /// sentinel, and negative coordinates work; Generate clears the flags for every run.
        /// </summary>
        private bool minXinitialized;
        private long minX;
        private bool minYinitialized;
        private long minY;
        private bool maxXinitialized;
        private long maxX;
        private bool maxYinitialized;
        private long maxY;

        private readonly ClassBoxSvgBuilder classBoxSvgBuilder;
        private Dictionary<string, EaSpecificsReader> nodesByGuid;

        /// <summary>
        /// Extent of the points passed to ExtendBounds; it stays 0 until a point is recorded.
        /// </summary>
        internal long Width => maxX - minX;
        internal long Height => maxY - minY;
        /// <summary>
        /// Adds a margin of MINIMUM_OUTPUT_DIMENSION on each side, so a width of 100 yields 120;
        /// the height gets 2 more, so a height of 100 yields 122.
        /// </summary>
        internal long SvgWidth => Width + (MINIMUM_OUTPUT_DIMENSION * 2);
        internal long SvgHeight => Height + (MINIMUM_OUTPUT_DIMENSION * 2) + 2;
        /// <summary>
        /// Shifts the smallest recorded coordinate to 10.5. For example, minX = -30 gives 0.5 + 30
        /// + 10 = 40.5, and Generate uses this in the content group's translate.
        /// </summary>
        internal double OriginX => 0.5 - minX + MINIMUM_OUTPUT_DIMENSION;
        internal double OriginY => 0.5 - minY + MINIMUM_OUTPUT_DIMENSION;

        /// <summary>
        /// Grows the bounding box to include (x, y). After the points (5, -3) and (2, 7), min is
        /// (2, -3) and max is (5, 7).
        /// </summary>
        internal void ExtendBounds(long x, long y)
        {
            if (!minXinitialized)
            {
                minX = x;
                minXinitialized = true;
            }
            else if (x < minX)
            {
                minX = x;
            }

            if (!minYinitialized)
            {
                minY = y;
                minYinitialized = true;
            }
            else if (y < minY)
            {
                minY = y;
            }

            if (!maxXinitialized)
            {
                maxX = x;
                maxXinitialized = true;
            }
            else if (x > maxX)
            {
                maxX = x;
            }

            if (!maxYinitialized)
            {
                maxY = y;
                maxYinitialized = true;
            }
            else if (y > maxY)
            {
                maxY = y;
            }
        }

        /// <summary>
        /// Only the internal constructor sets this; both public constructors pass null.
        /// </summary>
        internal HashSet<string> ExcludedIds { get; set; }

        public IMyDiagram Diagram { get; private set; }

        public bool EnableShapeScripts { get; }

        internal ConnectorSvgBuilder EdgeRenderer { get; }

        internal DiagramRenderer TemplateEngine { get; }

        /// <summary>
        /// Null when the UseLargestNodeAsRoot option is off, when no low-z node qualifies, or when
        /// some node lies outside the chosen one.
        /// </summary>
        internal IMyGraphNode LargestNode { get; private set; }
        internal XElement CurrentElement { get; set; }

        /// <summary>
        /// Returns null for an unknown Guid; it needs the index that Generate builds, and a null
        /// guid makes the Dictionary lookup throw.
        /// </summary>
        internal EaSpecificsReader FindShape(string guid)
        {
            nodesByGuid.TryGetValue(guid, out EaSpecificsReader result);
            return result;
        }

        /// <summary>
        /// Asks each indexed reader in turn and returns the first non-null match in dictionary
        /// enumeration order, or null if none match.
        /// </summary>
        internal EaSpecificsReader.AttributeEntry FindNodeInfo(IMyNamedElement element)
        {
            return nodesByGuid.Values
                .Select(reader => reader.FindAttribute(element))
                .FirstOrDefault(info => info != null);
        }

        internal EaSpecificsReader.ConnectorEntry FindEdgeInfo(IMyNamedElement element)
        {
            return nodesByGuid.Values
                .Select(reader => reader.FindConnector(element))
                .FirstOrDefault(info => info != null);
        }

        /// <summary>
        /// Defaults shape scripts to enabled, and like the other public constructor it leaves
        /// ExcludedIds null.
        /// </summary>
        public DiagramGenerator(ILoggerFactory loggerFactory, string templateIn = null)
            : this(loggerFactory, true, null, templateIn)
        {
        }

        public DiagramGenerator(ILoggerFactory loggerFactory, bool enableShapeScripts, string templateIn = null)
            : this(loggerFactory, enableShapeScripts, null, templateIn)
        {
        }

        internal DiagramGenerator(ILoggerFactory loggerFactory, bool enableShapeScripts, HashSet<string> excludedIds = null, string templateIn = null)
        {
            // Assign the template.
            string assignedTemplate = templateIn;
            // A null template falls back to the embedded resource template; an empty string is
            // passed through unchanged.
            if (templateIn == null)
            {
                assignedTemplate = MelteBex.Components.Uml2Svg.Properties.Resources.template;
            }
            TemplateEngine = new DiagramRenderer(assignedTemplate);

            this.EnableShapeScripts = enableShapeScripts;
            // Both builders take this instance, so they can reach its shared state such as
            // Diagram, the bounds and the Find lookups.
            this.EdgeRenderer = new ConnectorSvgBuilder(loggerFactory, this);
            this.ExcludedIds = excludedIds;
            this.classBoxSvgBuilder = new ClassBoxSvgBuilder(loggerFactory, this);
        }

        /// <summary>
        /// Local names that IsPreserved leaves alone, so matching empty elements keep their
        /// self-closing form.
        /// </summary>
        private readonly HashSet<string> diagramDocumentElements = new HashSet<string>
        {
            "clipPath",
            "cc:Work",
            "defs",
            "dc:format",
            "dc:type",
            "linearGradient",
            "metadata",
            "namedview",
            "radialGradient",
            "rdf:RDF",
            "sodipodi:namedview",
            "sp:active-layer",
            "sp:arc",
            "sp:arc.0",
            "sp:arc.1",
            "sp:bounds",
            "sp:cx",
            "sp:cx.0",
            "sp:cx.1",
            "sp:cy",
            "sp:cy.0",
            "sp:cy.1",
            "sp:grid",
            "sp:point",
            "sp:point.0",
            "sp:point.1",
            "sp:point.2",
            "sp:point.3",
            "sp:rx",
            "sp:ry",
            "sp:ry.0",
            "sp:ry.1",
            "sp:shapetype",
            "sp:spiral",
            "sp:star",
            "sp:sx",
            "sp:sy"
        };

        /// <summary>
        /// Generates an SVG DOM given an Enterprise Architect diagram.
        /// </summary>
        public XDocument Generate(IMyDiagram diagramIn)
        {
            if (diagramIn == null)
            {
                throw new ArgumentNullException(nameof(diagramIn));
            }

            this.Diagram = diagramIn;
            // Only elements with the MyUml/MyUmlNode stereotype are indexed; ToDictionary throws
            // if two of them share a Guid.
            this.nodesByGuid = this.Diagram.GraphNodes.Select(node => node.Element)
                                    .Where(x => x != null && x.HasStereotype("MyUml", "MyUmlNode", StringComparison.Ordinal))
                                    .ToDictionary(element => element.Guid, element => new EaSpecificsReader(element));

            // Determine Diagram Size

            // Define the diagram so that it has the background node with the biggest area as the root node
            {
                long biggestWidth = 0;
                long biggestHeight = 0;
                this.LargestNode = null;
                // Only the exact string "true" enables root selection; any other value leaves
                // LargestNode null.
                if (((IMyNamedElement)this.Diagram).GetPropertyValue("DiagramProperties", "UseLargestNodeAsRoot") == "true")
                {
                    // Only nodes with ZOrder below 2 are candidates, and a candidate must be
                    // strictly larger in both width and height. After a 200x100 node, a 300x90
                    // node is rejected, and on ties the earlier node stays.
                    foreach (IMyGraphNode node in this.Diagram.GraphNodes.Where(x => x.ZOrder < 2))
                    {
                        if (node.Width() > biggestWidth && node.Height() > biggestHeight)
                        {
                            this.LargestNode = node;
                            biggestWidth = node.Width();
                            biggestHeight = node.Height();
                        }
                    }
                    if (this.LargestNode != null)
                    {
                        // Ports, activity parameter nodes and properties are exempt from the
                        // containment test; every other node must have all four corners inside the
                        // candidate.
                        foreach (IMyGraphNode node in this.Diagram.GraphNodes.Where(x => x != this.LargestNode && !(x.Element is IMyPort || x.Element is IMyActivityParameterNode || x.Element is IMyProperty)))
                        {
                            if (GeometryHelpers.IsWithinBounds(node.Left, node.Top, this.LargestNode.Left, this.LargestNode.Top, this.LargestNode.Right, this.LargestNode.Bottom)
                                && GeometryHelpers.IsWithinBounds(node.Left, node.Bottom, this.LargestNode.Left, this.LargestNode.Top, this.LargestNode.Right, this.LargestNode.Bottom)
                                && GeometryHelpers.IsWithinBounds(node.Right, node.Top, this.LargestNode.Left, this.LargestNode.Top, this.LargestNode.Right, this.LargestNode.Bottom)
                                && GeometryHelpers.IsWithinBounds(node.Right, node.Bottom, this.LargestNode.Left, this.LargestNode.Top, this.LargestNode.Right, this.LargestNode.Bottom))
                            {
                                continue;
                            }
                            // A single node that sticks out discards the root choice completely.
                            this.LargestNode = null;
                            break;
                        }
                    }
                }
            }

            // Determine Svg Size
            this.minYinitialized = false;
            this.minY = 0;
            this.maxYinitialized = false;
            this.maxY = 0;
            this.minXinitialized = false;
            this.minX = 0;
            this.maxXinitialized = false;
            this.maxX = 0;

            // The template output is rendered before any node or edge, and it becomes the first
            // child of the svg root.
            XElement defsAndMetadata = this.TemplateEngine.RenderDiagram(this.Diagram);
            XElement useArrowsAndStyles = this.TemplateEngine.GetConfigElement();

            IEnumerable<IMyGraphEdge> edges = diagramIn.GraphEdges;
            List<IMyConnector> connectorList;
            // Message-style connectors are built only for block definition diagrams; other diagram
            // types get an empty list here.
            if (this.Diagram.DiagramType == DiagramTypes.BlockDefinitionDiagram)
            {
                // Connectors are sorted by their Position tagged value; OrderBy is stable, so
                // equal positions keep their edge order.
                connectorList = diagramIn.GraphEdges.Select(e => e.Element).OfType<IMyConnector>().OrderBy(GetConnectorOrder).ToList();
            }
            else
            {
                connectorList = new List<IMyConnector>();
            }

            // Nodes without an element are skipped. The z-order key sorts ordinary nodes first,
            // and the node that comes later in the list is the one drawn on top.
            List<XElement> mxCellNodes = diagramIn.GraphNodes.Where(x => x.Element != null).OrderBy(GetZOrderKey).Select(this.classBoxSvgBuilder.GenerateCellFromNode).ToList();
            // The ToList calls force all rendering to finish before the XDocument below reads
            // SvgWidth, SvgHeight and the origin, so any bounds extended during rendering are
            // included.
            IEnumerable<XElement> connectorElements = connectorList.Select(this.EdgeRenderer.BuildMessageConnector).ToList();
            List<XElement> additionalStuffForEdges = edges.Select(this.EdgeRenderer.BuildConnectorSvg).ToList();
            XElement titleElement = this.classBoxSvgBuilder.BuildTitleElement();
            XElement classElement = this.classBoxSvgBuilder.BuildClassElement();
            XElement classListElement = this.classBoxSvgBuilder.BuildClassListElement();
            XElement errorReport = this.classBoxSvgBuilder.BuildErrorReport();

            var xdoc = new XDocument(
                new XDeclaration("1.0", "UTF-8", "no"),
                new XElement(SvgNs + "svg",
                    new XAttribute(XNamespace.Xmlns + "xlink", XLinkNs),
                    new XAttribute("class", "uml-diagram"),
                    new XAttribute("width", SvgWidth),
                    new XAttribute("height", SvgHeight),
                    defsAndMetadata,
                    useArrowsAndStyles,
                    new XElement("g",
                        new XAttribute("class", "uml-diagram-content"),
                        new XAttribute("transform", string.Format("translate({0}, {1})", OriginX.ToValidSvgDecimal(), OriginY.ToValidSvgDecimal())),
                        classElement,
                        classListElement,
                        titleElement,
                        mxCellNodes,
                        connectorElements,
                        additionalStuffForEdges,
                        errorReport)));
            // The root is created in SvgNs but no xmlns attribute is declared, so
            // GetDefaultNamespace yields the empty namespace. Elements created with plain names,
            // such as the "g" group, are then moved into SvgNs.
            if (xdoc.Root != null)
            {
                var allElements = xdoc.Root.DescendantsAndSelf().ToList();
                XNamespace defaultNamespace = xdoc.Root.GetDefaultNamespace();
                bool differentNamespaces = defaultNamespace != SvgNs;
                if (differentNamespaces)
                {
                    foreach (var element in allElements.Where(x => x.Name.Namespace == defaultNamespace))
                    {
                        if (element.Name.NamespaceName == string.Empty)
                        {
                            element.Name = SvgNs.GetName(element.Name.LocalName);
                        }
                    }
                }
                // The list was materialized beforehand, so changing elements during this loop does
                // not disturb the enumeration.
                foreach (var element in allElements.Where(IsPreserved))
                {
                    // Setting Value to an empty string gives the element content, so it serializes
                    // with an explicit closing tag instead of as a self-closing element.
                    element.Value = string.Empty;
                }
            }

            return xdoc;
        }

        private static int GetConnectorOrder(IMyConnector connector)
        {
            // A missing, empty or non-numeric Position tag makes TryParse fail, and the order is
            // 0.
            string value = connector.GetTaggedValueByName("Position").Select(taggedValue => taggedValue.Value).FirstOrDefault();
            int.TryParse(value, out int order);
            return order;
        }

        /// <summary>
        /// Ports, gates and elements with an "overlay" stereotype get keys offset by long.MaxValue / 2, so
        /// they sort after every ordinary node and draw on top. Among themselves they keep their
        /// ZOrder order.
        /// </summary>
        private static long GetZOrderKey(IMyGraphNode node)
        {
            IMyNamedElement element = node.Element;
            if (element is IMyPort
                || element.HasStereotype("overlay", StringComparison.InvariantCultureIgnoreCase)
                || element is IMyGate)
            {
                // A port with ZOrder 3 gets long.MaxValue / 2 + 3, which sorts after every
                // ordinary node with a realistic ZOrder.
                return long.MaxValue / 2 + node.ZOrder;
            }
            return node.ZOrder;
        }

        /// <summary>
        /// True only for self-closing elements outside the SVG namespace whose local name is not in
        /// diagramDocumentElements.
        /// </summary>
        private bool IsPreserved(XElement element)
        {
            return element.IsEmpty
                   && (element.Name.Namespace != SvgNs)
                   && (!diagramDocumentElements.Contains(element.Name.LocalName));
        }
    }
}
