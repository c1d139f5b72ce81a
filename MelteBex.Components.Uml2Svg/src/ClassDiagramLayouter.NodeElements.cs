/*
 * Builds the SVG and XHTML pieces that a class diagram layout puts inside node boxes and above the
 * diagram. These pieces are a stereotype shape drawn from a shape script, a diagram embedded in a
 * node, coloured attribute and operation compartments, and a header table of diagram details.
 * Generalizations can also be filtered by a whitelist or blacklist of subclass names read from
 * tagged values. Embedding works through the id set in BoundsTracker, which each nested
 * DiagramGenerator shares; that set is also what stops recursion. Shape script parse errors are
 * collected in errorEntries, keyed by stereotype name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MelteBex.Components.EAShapeScript2Svg;
using SvgGenerator = MelteBex.Components.EAShapeScript2Svg.Generator.SvgGenerator;
using MelteBex.Components.Uml2Svg;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using SkiaSharp;

internal partial class ClassDiagramLayouter : DiagramConverterBase
{

    /// <summary>Returns the shape script for the stereotype of the node, or null if not applicable.</summary>
    private ShapeScriptSvg? RenderStereotypeShape(IMyGraphNode node, UmlEaSpecifics.AttributeSpec? settings)
    {
        // Stays null when there is no shape script, the script text is empty, or the script fails
        // to read.
        ShapeScriptSvg? svg = null;

        var element = node.Element;
        var stereotypeShapeScript = element.GetStereotypeShapeScript(Logger);
        if (stereotypeShapeScript != null && !string.IsNullOrEmpty(stereotypeShapeScript.Script))
        {
            var eaShapeScript = new EaShapeScript(LoggerFactory);
            // Read returning false marks the script invalid, so nothing is drawn; its errors are
            // still recorded further down.
            var isScriptInvalid = eaShapeScript.Read(stereotypeShapeScript.Script) == false;

            if (!isScriptInvalid)
            {
                // -1 means "not set". Each value is taken from the shape script first, then from
                // the node, and if both are -1 the default below applies.
                var fillColorDec = stereotypeShapeScript.FillColDec != -1 ? stereotypeShapeScript.FillColDec : node.GetFillColorEaInt();
                var lineColorDec = stereotypeShapeScript.BorderColDec != -1 ? stereotypeShapeScript.BorderColDec : node.GetLineColorEaInt();
                var fontColorDec = stereotypeShapeScript.FontColDec != -1 ? stereotypeShapeScript.FontColDec : node.GetFontColorEaInt();
                var lineWidth = stereotypeShapeScript.BorderWidth != -1 ? stereotypeShapeScript.BorderWidth : node.GetLineWidth();

                var fillColor = fillColorDec == -1 ? new SKColor(252, 242, 227) : fillColorDec.ColorFromEaInt(); //let's take the fill color of the shape script, if not available, the one from the node, if still not, use the very light yellow-pinkish default of EA
                var lineColor = lineColorDec == -1 ? new SKColor(157, 139, 141) : lineColorDec.ColorFromEaInt();//let's take the line color of the shape script, if not available, the one from the node, if still not, use the dark grayish default of EA
                var fontColor = fontColorDec == -1 ? SKColors.Black : fontColorDec.ColorFromEaInt();//let's take the font color of the shape script, if not available, the one from the node, if still not, use black

                if (settings != null)
                {
                    // A non-empty setting that does not parse gives SKColors.Empty rather than
                    // keeping the colour chosen above.
                    fillColor = string.IsNullOrEmpty(settings.FillColor) ? fillColor : SKColor.TryParse(settings.FillColor, out var fc) ? fc : SKColors.Empty;
                    lineColor = string.IsNullOrEmpty(settings.LineColor) ? lineColor : SKColor.TryParse(settings.LineColor, out var lc) ? lc : SKColors.Empty;
                    if (settings.TextSize > 0)
                    {
                        lineWidth = settings.TextSize;
                    }
                }

                node.GetFontSettings(out var fontName, out var fontSize, out var isBold, out var isItalic, out var isUnderline);

                // The fill flag is true only when a shape script or node fill was found, not for
                // the default colour. A font size of zero or less becomes 10.
                var shapeScriptGenerator = new SvgGenerator(eaShapeScript, node, new ShapeScriptDrawingParameters(fillColor, fontColor, lineColor, lineWidth, fillColorDec != -1, fontName, fontSize > 0 ? fontSize : 10, isBold, isItalic, isUnderline), LoggerFactory);
                // A component element on a component diagram is drawn 15 high; every other node
                // uses its own height.
                var height = CurrentDiagram.DiagramType == DiagramTypes.Component && element.UmlType == AllUmlTypes.Component ? 15 : node.Height();

                svg = shapeScriptGenerator.Generate(node.Width(), height);
            }

            // Runs whether or not the read succeeded, so partial errors from a valid script are
            // kept too.
            if (eaShapeScript.ErrorList.Count > 0)
            {
                // Only the first error list seen for a stereotype name is stored; later ones for
                // the same name are dropped.
                if (!errorEntries.ContainsKey(stereotypeShapeScript.StereotypeName))
                {
                    errorEntries.Add(stereotypeShapeScript.StereotypeName, eaShapeScript.ErrorList);
                }
            }
        }

        return svg;
    }

    private static IEnumerable<IMyNamedElement> FilterByTaggedValue(IMyGraphNode node, string umlType,
        IEnumerable<IMyNamedElement> allGeneralizations)
    {
        // With no owner, or no property, there is no dictionary, so the filter stays null.
        var srcGenOptionsString = node.Owner?.GetPropertyValue(Constants.ST_Uml2SvgGeneralizationOnSubclass, "");
        // The option string is parsed into a dictionary using ':' as the separator.
        var srcGenDict = srcGenOptionsString != null ? srcGenOptionsString.KeyEqualValuePairs2Dictionary(':') : null;
        string? filter = null;
        if (srcGenDict != null)
        {
            // The key ends with six characters of the element id, those at index 1 to 6. For
            // example, "X123456Y" gives "123456". An id shorter than seven characters throws here.
            srcGenDict.TryGetValue(Constants.TV_Uml2SvgGeneralizationOnSubclassList + node.Element.Identifier.Id[1..7], out filter);
        }

        // With no filter the list holds only an empty string. A whitelist then keeps only elements
        // named "", and a blacklist keeps everything else.
        var subClassNames = (filter ?? "").Split(',');
        if (node.GetTaggedValueByName(Constants.TV_Uml2SvgGeneralizationOnSubclass + umlType).Select(x => x.Value)
                .FirstOrDefault() == Constants.Whitelist)
        {
            // A tagged value equal to Whitelist keeps only the listed names; any other value, or
            // none, means blacklist.
            return allGeneralizations.Where(x => subClassNames.Contains(x.Name));
        }

        // Here the blacklist is handled
        return allGeneralizations.Where(x => !subClassNames.Contains(x.Name));
    }

    /// <summary>
    /// Generates the diagram with the given id in a nested generator and returns its SVG root,
    /// sized to the node. It returns null when that diagram is already being embedded or the
    /// nesting limit is reached.
    /// </summary>
    private XElement? CreateNodeElement(IMyGraphNode node, string id, bool centered)
    {
        // The set is shared with every nested DiagramGenerator and holds the ids of the diagrams
        // being embedded around this one, so a diagram never embeds itself at any depth.
        BoundsTracker.ExcludedElementIds ??= new HashSet<string>();

        // The id is already present, so an enclosing generator is embedding this diagram.
        if (BoundsTracker.ExcludedElementIds.Contains(id))
            return null;

        BoundsTracker.ExcludedElementIds.Add(id);

        // The id is recorded before this check, so embedded diagrams nest at most two deep.
        if (BoundsTracker.ExcludedElementIds.Count > 2)
        {
            // Undoing the add leaves the shared set as the caller left it.
            BoundsTracker.ExcludedElementIds.Remove(id);
            return null;
        }

        // The nested generator receives the same set, so its own embedded nodes see every id
        // recorded so far.
        var diagramGenerator = new DiagramGenerator(LoggerFactory, BoundsTracker.EnableShapeScripts, BoundsTracker.ExcludedElementIds, null);
        // The model object is cast with "as", so an id that is not a diagram is passed on as null.
        var xDocument = diagramGenerator.Generate(node.OwningFacade.GetModelObject((Identifier)id) as IMyDiagram);
        // Removed after generation so that sibling nodes may embed the same diagram again.
        BoundsTracker.ExcludedElementIds.Remove(id);

        var root = xDocument.Root!;
        var svg = root.Descendants().FirstOrDefault(x => x.Name == DiagramGenerator.SvgNs + Constants.ElementSvg);
        if (svg != null)
        {
            // Centring example: with node width 200 and canvas width 150, x = 25 before the origin
            // offset is added.
            var x = centered ? (node.Width() - diagramGenerator.CanvasWidth) / 2d : 0d;
            x += diagramGenerator.OriginX;
            var y = diagramGenerator.OriginY - 1d;
            svg.Attribute(Constants.SvgTransform).SetValue($"translate({x.ToValidSvgDecimal()},{y.ToValidSvgDecimal()})");
        }

        // The nested diagram's metadata block is dropped from the embedded copy.
        var metadata = root.Descendants().FirstOrDefault(x => x.Name == DiagramGenerator.XHtmlNs + Constants.ElementMetadata);
        if (metadata != null)
        {
            metadata.Remove();
        }


        // The root id becomes the node element id, the separator, and then the embedded diagram
        // id.
        root.Attribute(Constants.RootDiagramId).SetValue(node.Element.Identifier.Id + Constants.RootDiagramIdSeperator + id);
        root.SetAttributeValue(Constants.SvgWidth, node.Width());
        root.SetAttributeValue(Constants.SvgHeight, node.Height());

        return root;
    }

    private void AppendCompartments(string umlDataTypeEnumeration, XElement diagram)
    {
        // Takes the first XHTML div in the diagram as the container for the compartments.
        var metadataContainerElement = diagram.Descendants(DiagramGenerator.XHtmlNs + Constants.ElementXhtmlDiv).FirstOrDefault(x => x.Name == DiagramGenerator.XHtmlNs + Constants.ElementXhtmlDiv);
        // Compartment data is looked up by element id. The method returns early when either the
        // container or that data is missing.
        var specifics = BoundsTracker.FindElement(umlDataTypeEnumeration);

        if (metadataContainerElement == null || specifics == null)
            return;

        // The specifics were built from this diagram's node of the element, one node per element.
        var node = CurrentDiagram.GraphNodes.First(x => x.Element?.Identifier.Id == umlDataTypeEnumeration);
        // This replaces any existing style on the diagram so that it matches the size of the
        // class box.
        diagram.SetAttributeValue("style", $"width: {node.Width()}px; height: {node.Height()}px");
        // Adds the class name line. Its style is built from the fill colour and 80% of the font
        // size, so font size 10 gives 8.
        metadataContainerElement.Add(
            new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(6292),
                new XAttribute("style", string.Format(ResourceStrings.GetResourceString(6294), specifics.ClassInfo.FillColor, (specifics.ClassInfo.FontSize * 0.8).ToValidSvgDecimal())),
                specifics.ClassInfo.Name)
        );

        if (specifics.Attributes.Count > 0)
        {
            var subContainer = new XElement(DiagramGenerator.XHtmlNs + "div",
            new XAttribute("style", string.Format(ResourceStrings.GetResourceString(6445), specifics.ClassInfo.FillColor))
                );

            // OrderBy is stable, so attributes with equal SortOrder keep their original order.
            foreach (var attribute in specifics.Attributes.OrderBy(x => x.SortOrder))
            {
                // 16777215 is 0xFFFFFF and is used when an attribute has no fill colour; text
                // falls back to black.
                var color = string.IsNullOrEmpty(attribute.FillColor) ? 16777215.DecimalColorToHex() : attribute.FillColor;
                var textColor = string.IsNullOrEmpty(attribute.LineColor) ? "#000000" : attribute.LineColor;
                subContainer.Add(
                    new XElement(DiagramGenerator.XHtmlNs + "div",
                        new XAttribute("style", $"float: left; position: relative; height: 16px; display: inline-flex; align-items: center"),
                        new XElement(DiagramGenerator.XHtmlNs + "div",
                            new XAttribute("style", "background-color: " + color + "; color: " + textColor + "; border: 2px solid " + color + "; border-radius: " + attribute.TextSize + "px; padding-top: " + (attribute.TextSize - 1) + "px; padding-right: " + attribute.TextSize + "px; padding-bottom: " + (attribute.TextSize - 1) + "px; padding-left: " + attribute.TextSize + "px; text-align: center; display: inline-block")),
                        new XElement(DiagramGenerator.XHtmlNs + "div",
                            new XAttribute("style", $"display: inline-block; height: {((2 * attribute.TextSize + 16 - 10) / 2d).ToValidSvgDecimal()}px"),
                            attribute.Name))
                );
            }

            metadataContainerElement.Add(subContainer);
        }

        if (specifics.Operations.Count > 0)
        {
            // The operation block's style takes both the class fill colour and the node width.
            var operationContainer = new XElement(DiagramGenerator.XHtmlNs + "div",
                new XAttribute("style", string.Format(ResourceStrings.GetResourceString(7686), specifics.ClassInfo.FillColor, node.Width()))
            );

            // Each operation becomes two divs: a marker styled with its colour and text size, then
            // its name.
            foreach (var operation in specifics.Operations.OrderBy(x => x.SortOrder))
            {
                var textColor = string.IsNullOrEmpty(operation.LineColor) ? "#000000" : operation.LineColor;
                var textSize = operation.TextSize;
                operationContainer.Add(
                    new XElement(DiagramGenerator.XHtmlNs + "div",
                        new XAttribute("style", "margin-bottom: 2px"),
                        new XElement(DiagramGenerator.XHtmlNs + "div",
                            new XAttribute("style", string.Format(ResourceStrings.GetResourceString(7816), textColor, textSize))
                        ),
                        new XElement(DiagramGenerator.XHtmlNs + "div",
                            new XAttribute("style", "margin-bottom: 2px;"), operation.Name
                        )
                    )
                );
            }

            metadataContainerElement.Add(operationContainer);
        }
    }

    /// <summary>
    /// Create the metadata for headline of the diagram view
    /// </summary>
    internal XElement? CreateHeaderElement()
    {
        // Stays null when the diagram does not show details.
        XElement? element = null;
        if (CurrentDiagram.ShowDetails)
        {
            // Registers the point (0,0) with the bounds tracker before its origin is read below.
            BoundsTracker.UpdateBounds(0, 0);

            // First throws when no package appears among the diagram's ancestors.
            var package = GetAncestors(CurrentDiagram).OfType<IMyPackage>().First();
            var titleValue = package.Name;
            var stereotypeValue = package.GetStereotypeName();

            if (!string.IsNullOrEmpty(stereotypeValue))
            {
                // For example, stereotype "S" and package "P" give the title "S:P".
                titleValue = $"{stereotypeValue}:{titleValue}";
            }

            // The header is placed 30 units in from the origin. For example, OriginX -20 gives a
            // translate of 50.
            string translateX = (30d - BoundsTracker.OriginX).ToValidSvgDecimal();
            string translateY = (30d - BoundsTracker.OriginY).ToValidSvgDecimal();
            // A fixed-height group of 65 holds a table of label/value rows. Tagged values that are
            // missing give null from FirstOrDefault, which leaves their cells empty.
            element = new XElement(DiagramGenerator.SvgNs + Constants.ElementG,
                new XAttribute(ResourceStrings.GetResourceString(8036), CurrentDiagram.Cx),
                new XAttribute(Constants.SvgHeight, 65),
                new XAttribute(Constants.SvgTransform, $"translate({translateX},{translateY})"),
                new XElement(DiagramGenerator.XHtmlNs + Constants.ElementMetadata,
                    new XAttribute(ResourceStrings.GetResourceString(8014), ResourceStrings.GetResourceString(8020)),
                    new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(8028),
                        new XAttribute(ResourceStrings.GetResourceString(8014), ResourceStrings.GetResourceString(8026)),
                        new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(8119),
                            new XAttribute(ResourceStrings.GetResourceString(8036), 50)),
                        new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(8115),
                            new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(8126), ResourceStrings.GetResourceString(8121)),
                            new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(8126), CurrentDiagram.Name)
                        ),
                        new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(8115),
                            new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(8126), ResourceStrings.GetResourceString(8071)),
                            new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(8126), titleValue)
                        ),
                        new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(8115),
                            new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(8126), ResourceStrings.GetResourceString(8072)),
                            new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(8126),
                                CurrentDiagram.GetTaggedValueByName(ResourceStrings.GetResourceString(8081)).Select(x => x.Value).FirstOrDefault())
                        ),
                        new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(8115),
                            new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(8126), ResourceStrings.GetResourceString(8171)),
                            new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(8126),
                                CurrentDiagram.GetTaggedValueByName(ResourceStrings.GetResourceString(8179)).Select(x => x.Value).FirstOrDefault())
                        )
                    )
                )
            );
        }

        return element;
    }
}
