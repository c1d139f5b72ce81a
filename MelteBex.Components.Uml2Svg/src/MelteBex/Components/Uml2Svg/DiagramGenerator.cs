/*
 * Turns a UML diagram model into an SVG XDocument. Generate caches the diagram's shape-script
 * elements by id and, for system-block diagrams, may pick an enclosing main node. It then resets
 * the content bounds and has the layouter and connector builder, which both hold this instance,
 * turn nodes and edges into SVG elements. The canvas size and translation are read from the bounds
 * only after those elements are built. A final pass moves unqualified elements into the SVG
 * namespace and gives empty non-SVG elements explicit end tags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Xml.Linq;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.DataModels.MyUml.Uml2.Components;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.Components.Uml2Svg.Properties;
using Microsoft.Extensions.Logging;

namespace MelteBex.Components.Uml2Svg;

/// <summary>
///     Generates an SVG document from a UML diagram.
///     SVG diagram specification see: https://www.w3.org/TR/SVG/
/// </summary>
public class DiagramGenerator
{
    private const int BORDER = 10;
    /// <summary>
    /// The root element is created in SvgNs, and the cleanup in Generate moves unqualified elements
    /// into it. XLinkNs is declared on the root under the prefix xlink.
    /// </summary>
    public static readonly XNamespace SvgNs   = "http://www.w3.org/2000/svg";
    public static readonly XNamespace XLinkNs = "http://www.w3.org/1999/xlink";
    public static readonly XNamespace XHtmlNs = "http://www.w3.org/1999/xhtml";

    internal static ResourceManager localizedText = new ResourceManager(typeof(Resources).FullName, typeof(Resources).Assembly);
    /// <summary>
    /// Each bound has a flag so that the first point passed to UpdateBounds sets it regardless of
    /// comparison. Generate clears all four flags before rendering.
    /// </summary>
    private         bool            isTopAlreadySet;
    private         long            top;
    private         bool            isBottomAlreadySet;
    private         long            bottom;
    private         bool            isLeftAlreadySet;
    private         long            left;
    private         bool            isRightAlreadySet;
    private         long            right;
    private readonly ClassDiagramLayouter layouter;

    /// <summary>
    ///     All shapeScript items by their ID
    /// </summary>
    private Dictionary<string, UmlEaSpecifics> ConvertedDiagramElementsDictionary;

    private          HashSet<string>      excludedElementIds;
    private readonly bool                 enableShapeScripts;
    private readonly ConnectorSvgBuilder  elementConverter;
    private readonly DiagramSvgRenderer   template;

    /// <summary>
    /// These names are compared against element local names in IsEmptyForeignElement; a matching
    /// empty non-SVG element keeps its self-closing form.
    /// </summary>
    private readonly HashSet<string> _ignoreStereotypes =
    [
        "Characteristic",
        "MAllocated",
        "MTransparent",
        "DXFTypeKind",
        "ExternalIdentifierMapping",
        "CADType",
        "AutosarGateway",
        "AutosarSwComponentType",
        "AggregateInstancesProfile",
        "Condition",
        "MatlabModuleStereotype",
        "MatlabFunctionStereotype",
        "MatlabMethodStereotype",
        "SignalFrameProfile",
        "BusType",
        "Trigger"
    ];

    /// <summary>
    /// When templateIn is null, the built-in resource template is used. The layouter and connector
    /// builder receive this instance so they can read and change its state. excludedElementIds may
    /// be null.
    /// </summary>
    internal DiagramGenerator(ILoggerFactory loggerFactory, bool enableShapeScripts, HashSet<string> excludedElementIds = null, string templateIn = null)
    {
        this.template           = new DiagramSvgRenderer(templateIn ?? Resources.template);
        this.layouter           = new ClassDiagramLayouter(loggerFactory, this);
        this.elementConverter   = new ConnectorSvgBuilder(loggerFactory, this);
        this.ExcludedElementIds = excludedElementIds;
        this.enableShapeScripts = enableShapeScripts;
    }

    /// <summary>
    /// Set by Generate; null until the first call.
    /// </summary>
    public IMyDiagram Diagram { get; private set; } = null;


    /// <summary>
    ///     Initializes the generator.
    ///     All bounds will initially be set to 0 and will be recalculated while the elements are added.
    /// </summary>
    /// <param name="loggerFactory"></param>
    /// <param name="templateIn"></param>
    public DiagramGenerator(ILoggerFactory loggerFactory, string templateIn = null)
        : this(loggerFactory, true, null, templateIn)
    {
    }

    public DiagramGenerator(ILoggerFactory loggerFactory, bool enableShapeScripts, string templateIn = null)
        : this(loggerFactory, enableShapeScripts, null, templateIn)
    {
    }

    public bool EnableShapeScripts =>
        this.enableShapeScripts;

    internal ConnectorSvgBuilder ElementConverter =>
        this.elementConverter;

    internal DiagramSvgRenderer Template =>
        this.template;

    /// <summary>
    /// Set only by Generate, and only for diagrams whose subject stereotype is MgsdSystemBlock;
    /// otherwise null.
    /// </summary>
    internal IMyGraphNode LargestNode { get; private set; }

    internal XElement CurrentElement { get; set; }

    internal long ContentWidth =>
        this.right - this.left;

    internal long ContentHeight =>
        this.bottom - this.top;

    /// <summary>
    /// The canvas adds 20 to the content width and 22 to the content height. Example: left -30 and
    /// right 170 give content 200 and canvas 220.
    /// </summary>
    internal long CanvasWidth =>
        ContentWidth + 20;

    internal long CanvasHeight =>
        ContentHeight + 22;

    /// <summary>
    /// Shifts content so the left bound lands at 10.5. With left -30 this gives 0.5 + 30 + 10 =
    /// 40.5.
    /// </summary>
    internal double OriginX =>
        0.5 - this.left + 10;

    internal double OriginY =>
        0.5 - this.top + 10;


    /// <summary>
    /// Widens each bound independently. Example: a first call with (5,7) sets all four bounds; a
    /// later call with (2,10) moves left to 2 and bottom to 10, while top stays 7 and right stays
    /// 5.
    /// </summary>
    internal void UpdateBounds(long x, long y)
    {
        if (!this.isTopAlreadySet || y < this.top)
        {
            this.isTopAlreadySet = true;
            this.top             = y;
        }

        if (!this.isBottomAlreadySet || y > this.bottom)
        {
            this.isBottomAlreadySet = true;
            this.bottom             = y;
        }

        if (!this.isLeftAlreadySet || x < this.left)
        {
            this.isLeftAlreadySet = true;
            this.left             = x;
        }

        if (!this.isRightAlreadySet || x > this.right)
        {
            this.isRightAlreadySet = true;
            this.right             = x;
        }
    }

    internal HashSet<string> ExcludedElementIds
    {
        get => this.excludedElementIds;
        set => this.excludedElementIds = value;
    }

    /// <summary>
    /// The cache exists only after Generate has run. An unknown id returns null.
    /// </summary>
    internal UmlEaSpecifics FindElement(string id)
    {
        this.ConvertedDiagramElementsDictionary.TryGetValue(id, out var specifics);

        return specifics;
    }

    /// <summary>
    /// Scans the cached specifics in dictionary order and returns the first non-null
    /// ResolveAttribute result, or null if none matches.
    /// </summary>
    internal UmlEaSpecifics.AttributeSpec FindShape(IMyNamedElement element)
    {
        return this.ConvertedDiagramElementsDictionary.Values
            .Select(specifics => specifics.ResolveAttribute(element))
            .FirstOrDefault(spec => spec != null);
    }


    /// <summary>
    /// Same scan as FindShape, but uses ResolveOperation.
    /// </summary>
    internal UmlEaSpecifics.OperationSpec FindConnector(IMyNamedElement element)
    {
        return this.ConvertedDiagramElementsDictionary.Values
            .Select(specifics => specifics.ResolveOperation(element))
            .FirstOrDefault(spec => spec != null);
    }


    /// <summary>
    ///     Generate the SVG from the model.
    /// </summary>
    public XDocument Generate(IMyDiagram diagramIn)
    {
        if (diagramIn == null)
        {
            throw new ArgumentNullException(nameof(diagramIn));
        }

        // The diagram is stored so helpers can read it. The cache built next is keyed by element
        // id, and ToDictionary throws if two nodes show the same element.
        this.Diagram = diagramIn;

        // cache all converted diagram elements for access via it's id
        this.ConvertedDiagramElementsDictionary = this.Diagram
            .GraphNodes
            .Select(node => node.Element)
            .Where(element => element != null && element.HasStereotype("ShapeScriptProfile", "Behavior", StringComparison.Ordinal))
            .ToDictionary(element => element.Identifier.Id, element => new UmlEaSpecifics(element));

        // A node replaces the current candidate only if it is strictly wider and strictly taller.
        // Example: after A at 100x80, B at 120x60 is skipped, and C at 150x90 becomes the main
        // node.
        long lastWidth = 0;
        long lastHeight = 0;

        // calculate a main element
        LargestNode = null;
        // Only nodes with ZOrder below 2 are candidates.
        if (ContentExtensions.GetPropertyValue(Diagram, "SpecificationSubject.AssignedStereotype", null) == "MgsdSystemBlock")
        {
            foreach (var current in Diagram.GraphNodes.Where(x => x.ZOrder < 2))
            {
                if (current.Width() > lastWidth && current.Height() > lastHeight)
                {
                    LargestNode = current;
                    lastWidth = current.Width();
                    lastHeight = current.Height();
                }
            }

            // the main element must enclose all other nodes
            if (LargestNode != null)
            {
                foreach (var node in Diagram.GraphNodes.Where(IsNestedCandidate))
                {
                    // All four corners of every other node must lie inside the main node. Ports,
                    // activity parameter nodes and properties are exempt. A single node outside
                    // clears LargestNode.
                    if (!(GeometryHelpers.IsWithinBounds(node.Left, node.Top, LargestNode.Left, LargestNode.Top, LargestNode.Right, LargestNode.Bottom) &&
                          GeometryHelpers.IsWithinBounds(node.Left, node.Bottom, LargestNode.Left, LargestNode.Top, LargestNode.Right, LargestNode.Bottom) &&
                          GeometryHelpers.IsWithinBounds(node.Right, node.Top, LargestNode.Left, LargestNode.Top, LargestNode.Right, LargestNode.Bottom) &&
                          GeometryHelpers.IsWithinBounds(node.Right, node.Bottom, LargestNode.Left, LargestNode.Top, LargestNode.Right, LargestNode.Bottom)))
                    {
                        LargestNode = null;
                        break;
                    }
                }
            }
        }

        // reset
        isTopAlreadySet = false;
        isBottomAlreadySet = false;
        isLeftAlreadySet = false;
        isRightAlreadySet = false;
        // Because the flags force the first point to overwrite, zeroing matters only when no point
        // is recorded. In that case the content size is 0 and the canvas is 20 by 22.
        top = 0;
        bottom = 0;
        left = 0;
        right = 0;

        // The rendered diagram and stylesheet come from the template passed to the constructor.
        var renderedDiagram = Template.RenderDiagram(Diagram);
        var styleSheet      = Template.GetStyleSheetElement();

        IEnumerable<IMyGraphEdge> graphEdges = diagramIn.GraphEdges;
        List<IMyConnector> connectors;
        // Connector elements are built only for use-case diagrams, ordered by GetSortOrder. Other
        // diagram types get an empty list, so svgConnectorElements stays empty.
        if (Diagram.DiagramType == DiagramTypes.UseCase)
        {
            connectors = diagramIn.GraphEdges.Select(x =>
                    x.Element).OfType<IMyConnector>().
                OrderBy(x => GetSortOrder(x)).ToList();
        }
        else
        {
            connectors = new List<IMyConnector>();
        }

        // nodes ordered by z-order
        var svgNodeList = diagramIn.GraphNodes.Where(node => node.Element != null).OrderBy(node => GetZOrderKey(node)).Select(node => layouter.ToSvgElement(node))
            .ToList();

        // ToList builds the node and connector elements here. This happens before CanvasWidth,
        // CanvasHeight and the origin are read as arguments when the document is constructed.
        var svgConnectorElements = connectors.Select(x => ElementConverter.BuildConnectorElement(x)).ToList();
        var svgConnectorslist    = graphEdges.Select(x => ElementConverter.BuildConnectorSvg(x)).ToList();

        // create header information
        var header           = layouter.CreateHeaderElement();
        var classShape       = layouter.CreateClassShape();
        var compartmentShape = layouter.CreateCompartmentShape();
        var errorReport      = layouter.BuildErrorReport();

        //Svg generation
        //about svg 1.1 structure: http://www.w3.org/TR/SVG/svgdom.html#ElementOverview
        var doc = new XDocument(new XDeclaration("1.0", "UTF-8", "no"), new XElement(
            SvgNs + "svg",
            new XAttribute(XNamespace.Xmlns + "xlink", XLinkNs),
            new XAttribute("version", "1.1"),
            new XAttribute("width", CanvasWidth),
            new XAttribute("height", CanvasHeight),
            renderedDiagram,
            styleSheet,
            new XElement("g",
                new XAttribute("transform", $"translate({this.OriginX.ToValidSvgDecimal()}, {this.OriginY.ToValidSvgDecimal()})"),
                classShape,
                compartmentShape,
                header,
                svgNodeList,
                svgConnectorElements,
                svgConnectorslist,
                errorReport
            )
        ));

        if (doc.Root == null)
        {
            return doc;
        }

        //cleanup namespace
        var allElements      = doc.Root.DescendantsAndSelf().ToList();
        // No xmlns attribute is added to the root, so the default namespace is normally the empty
        // one. Unqualified elements, such as the g wrapper below, are then renamed into SvgNs.
        var defaultNamespace = doc.Root.GetDefaultNamespace();

        // If the SVG namespace is not the default namespace, move all elements without a namespace
        // into the SVG namespace.
        if (defaultNamespace != DiagramGenerator.SvgNs)
        {
            foreach (var xElement in allElements.Where(element => element.Name.Namespace == defaultNamespace))
            {
                if (xElement.Name.NamespaceName == string.Empty)
                {
                    xElement.Name = DiagramGenerator.SvgNs.GetName(xElement.Name.LocalName);
                }
            }
        }

        // empty elements outside the SVG namespace get an explicit end tag
        foreach (var element in allElements.Where(IsEmptyForeignElement))
        {
            // Setting an empty value clears IsEmpty, so the element is written as a start and end
            // tag pair instead of a self-closing tag.
            element.Value = String.Empty;
        }

        return doc;
    }

    /// <summary>
    /// Uses the first EAMappingConn tagged value. A missing or non-numeric value parses to 0, so
    /// such connectors sort before those with a positive order.
    /// </summary>
    private static int GetSortOrder(IMyConnector connector)
    {
        var value = connector.GetTaggedValueByName("EAMappingConn").Select(tag => tag.Value).FirstOrDefault();
        int.TryParse(value, out var order);

        return order;
    }

    /// <summary>
    /// Ports, elements with a Port stereotype (matched ignoring case) and gates are offset by
    /// long.MaxValue / 2. They therefore sort after every ordinary node while keeping their
    /// relative order. Example: a port with ZOrder 3 gets the key long.MaxValue / 2 + 3.
    /// </summary>
    private static long GetZOrderKey(IMyGraphNode node)
    {
        var element = node.Element;
        if (!(element is IMyPort)
            && !element.HasStereotype("Port", StringComparison.InvariantCultureIgnoreCase)
            && !(element is IMyGate))
        {
            return node.ZOrder;
        }

        return long.MaxValue / 2 + node.ZOrder;
    }

    /// <summary>
    /// The main node itself is excluded. A null element matches none of the type tests and so
    /// counts as a candidate.
    /// </summary>
    private bool IsNestedCandidate(IMyGraphNode node)
    {
        if (node == LargestNode)
        {
            return false;
        }

        var element = node.Element;

        return !(element is IMyPort || element is IMyActivityParameterNode || element is IMyProperty);
    }

    /// <summary>
    /// True only for an empty element outside the SVG namespace whose local name is not in
    /// _ignoreStereotypes.
    /// </summary>
    private bool IsEmptyForeignElement(XElement element)
    {
        if (!element.IsEmpty)
        {
            return false;
        }

        if (element.Name.Namespace == SvgNs)
        {
            return false;
        }

        return !this._ignoreStereotypes.Contains(element.Name.LocalName);
    }

    public enum OverlayMode
    {
        ImageMap = 0,
        Svg = 1,
    }
}
