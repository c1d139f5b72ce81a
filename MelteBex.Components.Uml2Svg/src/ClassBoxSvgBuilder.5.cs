/*
 * Renders parts of a diagram class box as SVG and XHTML. BuildShapeScriptSvg runs a stereotype's
 * shape script with colours resolved from the script, then the node, then fixed defaults, and
 * records script errors per stereotype. FilterElementsByTaggedValue keeps or drops elements by
 * GUID prefix according to the owner's properties and a tagged value. GenerateDiagramElement
 * embeds another diagram, using the shared DiagramGenerator.ExcludedIds set to stop recursion.
 * AppendDetailRows and BuildTitleElement add XHTML detail rows and a title block.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MelteBex.Components.EAShapeScript2Svg;
using MelteBex.Components.EAShapeScript2Svg.Generator;
using MelteBex.Components.Uml2Svg;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.MyUml.BuiltInQueries;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using SkiaSharp;

/// <summary>
/// Diagram renderer that emits diagrams as <c>svg</c> images.
/// </summary>
internal partial class ClassBoxSvgBuilder : DiagramComponentBase
{
    /// <summary>
    /// Collection of EA ShapeScript errors during diagram generation by stereotype name as key.
    /// </summary>
    private readonly Dictionary<string, List<EaShapeScript.ErrorEntry>> errorEntries;

    /// <summary>
    /// Generates an image showing the content of an <c>IMyGraphNode</c> element.
    /// </summary>
    /// <param name="node"><c>IMyGraphNode</c> connected to the element to generate an image for.</param>
    /// <param name="attributeEntry">Adjusting parameters for the node.</param>
    /// <returns>Shape script image of the node, <c>null</c> if no shape script applies.</returns>
    private ShapeScriptSvg BuildShapeScriptSvg(IMyGraphNode node, EaSpecificsReader.AttributeEntry attributeEntry)
    {
        IMyNamedElement element = node.Element;
        // A missing shape script or an empty script text ends the method with null before any
        // parsing.
        ContentExtensions.StereotypeShapeScript shapeScript = ContentExtensions.GetStereotypeShapeScript(element, Logger);
        ShapeScriptSvg svg = null;

        if (string.IsNullOrEmpty(shapeScript?.Script))
        {
            return svg;
        }

        // A new reader is created per call, so its ErrorList holds only this script's errors.
        EaShapeScript eaShapeScript = new EaShapeScript(LoggerFactory);
        if (eaShapeScript.Read(shapeScript.Script))
        {
            // A value of -1 means "not set": each colour and the width come from the shape script
            // first and fall back to the node's own value.
            int fillColor = shapeScript.FillColDec != -1 ? shapeScript.FillColDec : ContentExtensions.GetFillColorEaInt(node);
            int lineColor = shapeScript.BorderColDec != -1 ? shapeScript.BorderColDec : ContentExtensions.GetLineColorEaInt(node);
            int fontColor = shapeScript.FontColDec != -1 ? shapeScript.FontColDec : ContentExtensions.GetFontColorEaInt(node);

            int lineWidth = shapeScript.BorderWidth != -1 ? shapeScript.BorderWidth : ContentExtensions.GetLineWidth(node);

            // If both sources give -1, fixed RGB defaults are used, e.g. FillColDec -1 and a node
            // fill of -1 yield the constant fill colour below.
            SKColor fill = fillColor == -1 ? new SKColor(0xfc, 0xf2, 0xe3) : ContentExtensions.ColorFromEaInt(fillColor);

            SKColor line = lineColor == -1 ? new SKColor(157, 139, 141) : ContentExtensions.ColorFromEaInt(lineColor);
            SKColor font = fontColor == -1 ? SKColors.Black : ContentExtensions.ColorFromEaInt(fontColor);

            // A non-null attribute entry overrides the colours and width resolved above. A colour
            // string that SKColor.TryParse cannot read becomes SKColors.Empty rather than keeping
            // the earlier value.
            if (attributeEntry != null)
            {
                if (!string.IsNullOrEmpty(attributeEntry.TextColor))
                {
                    // The entry's TextColor is what replaces the fill colour here.
                    fill = SKColor.TryParse(attributeEntry.TextColor, out SKColor parsedFill) ? parsedFill : SKColors.Empty;
                }

                if (!string.IsNullOrEmpty(attributeEntry.LineColor))
                {
                    line = SKColor.TryParse(attributeEntry.LineColor, out SKColor parsedLine) ? parsedLine : SKColors.Empty;
                }

                // Only a positive width replaces the resolved one; zero or negative leaves it
                // unchanged.
                if (attributeEntry.LineWidth > 0)
                {
                    lineWidth = attributeEntry.LineWidth;
                }
            }

            ContentExtensions.GetFontSettings(node, out string fontName, out double fontSize, out bool bold,
                out bool italic, out bool underline);

            // The filled flag depends on fillColor alone, so it is false only when neither script
            // nor node gave a fill, even if the attribute entry set one. A font size of zero or
            // less is replaced by 10.
            SvgGenerator generator = new SvgGenerator(eaShapeScript, node,
                new ShapeScriptDrawingParameters(fill, font, line, lineWidth, !(fillColor == -1), fontName,
                    fontSize > 0D ? fontSize : 10D, bold, italic, underline), LoggerFactory);

            // Activities drawn on use case diagrams get a fixed height of 15 instead of the node
            // height.
            long height = Diagram.DiagramType == DiagramTypes.UseCases &&
                          (int)((IMyNamedElementExt)element).UmlType == (int)UmlTypes.Activity
                ? 15L
                : CoordinateExtensions.Height(node);

            svg = generator.Generate(CoordinateExtensions.Width(node), height);
        }

        // Errors are recorded even when Read failed and no image was produced. shapeScript is
        // non-null here because the null case returned earlier.
        if (eaShapeScript.ErrorList.Count > 0 && !errorEntries.ContainsKey(shapeScript.StereotypeName))
        {
            errorEntries.Add(shapeScript.StereotypeName, eaShapeScript.ErrorList);
        }

        return svg;
    }

    /// <summary>
    /// Applies constraints coded in tagged values.
    /// </summary>
    /// <param name="node">Node whose owner and tagged values hold the constraints.</param>
    /// <param name="name">Name suffix of the tagged value to evaluate.</param>
    /// <param name="elements">Collection of elements this node refers to.</param>
    /// <returns>Collection without pruned element.</returns>
    private static IEnumerable<IMyNamedElement> FilterElementsByTaggedValue(IMyGraphNode node, string name,
        IEnumerable<IMyNamedElement> elements)
    {
        // The filter's GUID prefixes are filled in below; the returned Where queries are lazy and
        // test each element only when enumerated.
        ElementFilter filter = new ElementFilter();

        // The property is read from the node's owner, not the node, and parsed into a dictionary
        // using ':' as separator when present.
        string propertyValue = ContentExtensions.GetPropertyValue(((IMyNamedElement)node).Owner,
            StringLookup.Lookup(14904), "");

        Dictionary<string, string> pairs = propertyValue != null
            ? ContentExtensions.KeyEqualValuePairs2Dictionary(propertyValue, ':')
            : null;

        string prefixes = null;

        if (pairs != null)
        {
            // The dictionary key is a looked-up prefix plus the first six characters of the
            // element GUID after stripping a leading '{'. For example "{1A2B3C4D-...}" gives
            // "1A2B3C". The trimmed GUID must have at least six characters for Substring to
            // succeed.
            pairs.TryGetValue(
                StringLookup.Lookup(14893) +
                ((IModelObject)node.Element).Guid.TrimStart('{').Substring(0, 6), out prefixes);
        }

        // When no key matched, prefixes stays null and the split yields a single empty string.
        filter.GuidPrefixes = (prefixes ?? "").Split(',');

        IEnumerable<ITaggedValue> taggedValues =
            ((IMyNamedElementExt)node).GetTaggedValueByName(StringLookup.Lookup(14888) + name);

        // Only the first tagged value's text is compared. A match keeps elements that have one of
        // the prefixes; any other result keeps those that lack them.
        return taggedValues.Select(SelectorCache.Instance.GetTagTextI).FirstOrDefault() == StringLookup.Lookup(14875)
            ? elements.Where(filter.HasGuidPrefix)
            : elements.Where(filter.LacksGuidPrefix);
    }

    /// <summary>
    /// Generates a complete diagram image.
    /// </summary>
    /// <param name="node">Associated diagram node.</param>
    /// <param name="diagramGuid">Id of the diagram to generate.</param>
    /// <param name="center">Whether the diagram is centred horizontally within the node.</param>
    /// <returns>SVG image content. <c>null</c> if recursion detected.</returns>
    private XElement GenerateDiagramElement(IMyGraphNode node, string diagramGuid, bool center)
    {
        /* enables recursion detection */
        DiagramGenerator.ExcludedIds = DiagramGenerator.ExcludedIds ?? new HashSet<string>();

        /* when in recursion we simply stop here */
        if (!DiagramGenerator.ExcludedIds.Add(diagramGuid) || DiagramGenerator.ExcludedIds.Count > 2)
        {
            // Returning here leaves a newly added id in the shared set. The limit stops once a
            // third id is added, e.g. with two ids already present the Add makes Count 3 and null
            // is returned.
            return null;
        }

        /* create generator */
        DiagramGenerator generator =
            new DiagramGenerator(LoggerFactory, DiagramGenerator.EnableShapeScripts, DiagramGenerator.ExcludedIds, null);

        /* generate diagram image including recursion test */
        XDocument document =
            generator.Generate(((IModelObject)node).OwningFactory.GetModelObjectByGuid(diagramGuid) as IMyDiagram);

        /* get content */
        XElement root = document.Root;

        // Only the first descendant carrying the link attribute is moved; the attribute set below
        // must exist on it, or Attribute returns null and SetValue fails.
        XElement frame = root.Descendants().FirstOrDefault(SelectorCache.Instance.ElementHasLinkAttribute);

        if (frame != null)
        {
            // Centring splits the spare width evenly, e.g. node width 200 and SvgWidth 120 give
            // (200 - 120) / 2 = 40, then the nested diagram's OriginX is added.
            double offsetX = center
                ? (CoordinateExtensions.Width(node) - generator.SvgWidth) / 2D
                : 0D;
            offsetX += generator.OriginX;
            // The vertical offset is the nested origin shifted up by one unit.
            double offsetY = generator.OriginY - 1D;

            frame.Attribute(StringLookup.Lookup(14869)).SetValue(
                string.Format(StringLookup.Lookup(14863),
                    CoordinateExtensions.ToValidSvgDecimal(offsetX),
                    CoordinateExtensions.ToValidSvgDecimal(offsetY)));
        }

        // Only the first matching inner element is removed, and only after the frame offset is
        // set.
        XElement innerSvg = root.Descendants().FirstOrDefault(SelectorCache.Instance.IsLocalNameElement);

        /* remove strange inner svg blocks (e.g. generated by sequence diagram lifelines) */
        if (innerSvg != null)
        {
            // A further such element deeper in the tree would stay in place.
            innerSvg.Remove();
        }

        /* create reference information */
        root.Attribute(StringLookup.Lookup(14970))
            .SetValue(((IModelObject)node.Element).Guid + StringLookup.Lookup(14965) + diagramGuid);

        // The nested root takes the node's size, so the embedded diagram fits the node's box.
        root.Attribute(StringLookup.Lookup(14947)).SetValue(CoordinateExtensions.Width(node));
        root.Attribute(StringLookup.Lookup(14948)).SetValue(CoordinateExtensions.Height(node));

        return root;
    }

    /// <summary>
    /// Adds the title, attribute and connector detail rows of a shape to the body content.
    /// </summary>
    /// <param name="shapeId">Id of the shape whose details are added.</param>
    /// <param name="body">XHTML body content where the details will be added to.</param>
    private void AppendDetailRows(string shapeId, XElement body)
    {
        // The first XHTML container carrying the model attribute receives the rows. Without it, or
        // without shape data for the id, nothing is added.
        XElement container = body.Descendants(DiagramGenerator.XHtmlNs + StringLookup.Lookup(14937))
            .FirstOrDefault(SelectorCache.Instance.ElementHasModelAttribute);

        EaSpecificsReader specifics = DiagramGenerator.FindShape(shapeId);

        if (container == null || specifics == null)
        {
            return;
        }

        // The body style is set before any rows are added and uses the shape's style values.
        body.SetAttributeValue(StringLookup.Lookup(14933),
            string.Format(StringLookup.Lookup(14931), specifics.Style.dee, specifics.Style.def));

        // The title row's font size is 80% of Style.dec, e.g. 10 becomes 8.
        container.Add(new XElement(
            DiagramGenerator.XHtmlNs + StringLookup.Lookup(15032), new object[]
            {
                new XAttribute(StringLookup.Lookup(14933),
                    string.Format(StringLookup.Lookup(15034), specifics.Style.ded,
                        CoordinateExtensions.ToValidSvgDecimal(specifics.Style.dec * .8D))),
                specifics.Style.deb
            }));

        if (specifics.Attributes.Count > 0)
        {
            XElement attributesElement = new XElement(
                DiagramGenerator.XHtmlNs + StringLookup.Lookup(14937),
                new XAttribute(StringLookup.Lookup(14933),
                    string.Format(StringLookup.Lookup(15073), specifics.Style.ded)));

            // Attributes are ordered by their index value, not their stored order.
            foreach (EaSpecificsReader.AttributeEntry attribute in
                     specifics.Attributes.OrderBy(SelectorCache.Instance.GetIndexValue))
            {
                // A missing text colour falls back to white; a missing line colour falls back to a
                // looked-up default.
                string fillColor = string.IsNullOrEmpty(attribute.TextColor)
                    ? ContentExtensions.DecimalColorToHex(0xffffff)
                    : attribute.TextColor;

                string lineColor = string.IsNullOrEmpty(attribute.LineColor)
                    ? StringLookup.Lookup(15162)
                    : attribute.LineColor;

                int lineWidth = attribute.LineWidth;

                // Each attribute row holds a coloured swatch, bordered with the attribute's line
                // width and also using lineWidth - 1, next to a label with its name.
                attributesElement.Add(new XElement(
                    DiagramGenerator.XHtmlNs + StringLookup.Lookup(14937), new object[]
                    {
                        new XAttribute(StringLookup.Lookup(14933), StringLookup.Lookup(15152)),
                        new XElement(
                            DiagramGenerator.XHtmlNs + StringLookup.Lookup(14937),
                            new XAttribute(StringLookup.Lookup(14933), string.Format(StringLookup.Lookup(15107),
                                fillColor, lineWidth,
                                lineColor,
                                lineWidth - 1))),
                        new XElement(
                            DiagramGenerator.XHtmlNs + StringLookup.Lookup(14937),
                            new XAttribute(StringLookup.Lookup(14933),
                                string.Format(StringLookup.Lookup(15348),
                                    CoordinateExtensions.ToValidSvgDecimal((2 * lineWidth + 16 - 10) / 2.0))),
                            attribute.Name)
                    }));
            }

            container.Add(attributesElement);
        }

        // Connector rows mirror attribute rows but have no fill colour, and they are ordered by
        // size value rather than index.
        if (specifics.Connectors.Count > 0)
        {
            XElement connectorsElement = new XElement(
                DiagramGenerator.XHtmlNs + StringLookup.Lookup(14937),
                new XAttribute(StringLookup.Lookup(14933),
                    string.Format(StringLookup.Lookup(15306), specifics.Style.ded, specifics.Style.dee)));

            foreach (EaSpecificsReader.ConnectorEntry connector in
                     specifics.Connectors.OrderBy(SelectorCache.Instance.GetSizeValue))
            {
                string lineColor = string.IsNullOrEmpty(connector.LineColor)
                    ? StringLookup.Lookup(15162)
                    : connector.LineColor;

                // The width is used as given; zero or negative values go straight into the style
                // string.
                int lineWidth = connector.LineWidth;

                // Each connector row is a line sample in the connector's colour and width beside
                // the connector name.
                connectorsElement.Add(new XElement(
                    DiagramGenerator.XHtmlNs + StringLookup.Lookup(14937), new object[]
                    {
                        new XAttribute(StringLookup.Lookup(14933), StringLookup.Lookup(15361)),
                        new XElement(
                            DiagramGenerator.XHtmlNs + StringLookup.Lookup(14937),
                            new XAttribute(StringLookup.Lookup(14933),
                                string.Format(StringLookup.Lookup(15548), lineColor, lineWidth))),
                        new XElement(
                            DiagramGenerator.XHtmlNs + StringLookup.Lookup(14937),
                            new XAttribute(StringLookup.Lookup(14933), StringLookup.Lookup(15601)), connector.Name)
                    }));
            }

            container.Add(connectorsElement);
        }
    }

    /// <summary>
    /// Generates the title block showing details of the diagram.
    /// </summary>
    /// <returns>Title block content, <c>null</c> if details are not shown.</returns>
    internal XElement BuildTitleElement()
    {
        // The block exists only when the diagram shows details; otherwise no bounds are changed.
        if (!Diagram.ShowDetails)
        {
            return null;
        }

        // ExtendBounds runs before OriginX and OriginY are read below, so the offsets use the
        // origin as it stands after this call.
        DiagramGenerator.ExtendBounds(0L, 0L);

        // The nearest package ancestor supplies the name; First throws when the diagram has no
        // package ancestor.
        IMyPackage package = RecursiveQueries.GetAncestors((IMyNamedElement)Diagram).OfType<IMyPackage>().First();

        string packageName = ((IMyNamedElement)package).Name;

        string stereotypeName = ContentExtensions.GetStereotypeName(package);

        if (!string.IsNullOrEmpty(stereotypeName))
        {
            // A stereotype name, when present, is combined with the package name through a
            // looked-up format.
            packageName = string.Format(StringLookup.Lookup(15558), stereotypeName, packageName);
        }

        // Offsets place the block 30 units in from the origin, e.g. OriginX -20 gives 50.
        string offsetX = CoordinateExtensions.ToValidSvgDecimal(30D - DiagramGenerator.OriginX);

        string offsetY = CoordinateExtensions.ToValidSvgDecimal(30D - DiagramGenerator.OriginY);

        // The block spans the diagram width Cx at a fixed height of 65. It holds four label/value
        // rows: diagram name, package name and two tagged values, where a missing tagged value
        // leaves an empty cell.
        return new XElement(StringLookup.Lookup(15674),
            new object[]
            {
                new XAttribute(StringLookup.Lookup(15656), Diagram.Cx),
                new XAttribute(StringLookup.Lookup(15654), 65),
                new XAttribute(StringLookup.Lookup(15645),
                    $"{StringLookup.Lookup(15639)}{offsetX}{StringLookup.Lookup(15626)}{offsetY}{StringLookup.Lookup(15620)}"),
                new XElement(
                    DiagramGenerator.XHtmlNs + StringLookup.Lookup(15622), new object[]
                    {
                        new XAttribute(StringLookup.Lookup(15618), StringLookup.Lookup(15736)),
                        new XElement(
                            DiagramGenerator.XHtmlNs + StringLookup.Lookup(15728),
                            new XAttribute(StringLookup.Lookup(15618), StringLookup.Lookup(15726)),
                            new XElement(
                                DiagramGenerator.XHtmlNs + StringLookup.Lookup(15707),
                                new XAttribute(StringLookup.Lookup(15656), 50)),
                            new XElement(
                                DiagramGenerator.XHtmlNs + StringLookup.Lookup(15703),
                                new object[]
                                {
                                    new XElement(
                                        DiagramGenerator.XHtmlNs + StringLookup.Lookup(15698),
                                        StringLookup.Lookup(15693)),
                                    new XElement(
                                        DiagramGenerator.XHtmlNs + StringLookup.Lookup(15698),
                                        ((IMyNamedElement)Diagram).Name)
                                }),
                            new XElement(
                                DiagramGenerator.XHtmlNs + StringLookup.Lookup(15703),
                                new object[]
                                {
                                    new XElement(
                                        DiagramGenerator.XHtmlNs + StringLookup.Lookup(15698),
                                        StringLookup.Lookup(15691)),
                                    new XElement(
                                        DiagramGenerator.XHtmlNs + StringLookup.Lookup(15698), packageName)
                                }),
                            new XElement(
                                DiagramGenerator.XHtmlNs + StringLookup.Lookup(15703),
                                new object[]
                                {
                                    new XElement(
                                        DiagramGenerator.XHtmlNs + StringLookup.Lookup(15698),
                                        StringLookup.Lookup(15804)),
                                    new XElement(
                                        DiagramGenerator.XHtmlNs + StringLookup.Lookup(15698),
                                        ((IMyNamedElementExt)Diagram).GetTaggedValueByName(StringLookup.Lookup(15797))
                                        .Select(SelectorCache.Instance.GetTagTextJ).FirstOrDefault())
                                }),
                            new XElement(
                                DiagramGenerator.XHtmlNs + StringLookup.Lookup(15703),
                                new object[]
                                {
                                    new XElement(
                                        DiagramGenerator.XHtmlNs + StringLookup.Lookup(15698),
                                        StringLookup.Lookup(15775)),
                                    new XElement(
                                        DiagramGenerator.XHtmlNs + StringLookup.Lookup(15698),
                                        ((IMyNamedElementExt)Diagram).GetTaggedValueByName(StringLookup.Lookup(15767))
                                        .Select(SelectorCache.Instance.GetTagTextK).FirstOrDefault())
                                }))
                    })
            });
    }
}
