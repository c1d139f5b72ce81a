/*
 * Builds the XML for a template-signature box drawn over the top-right corner of a templateable
 * node, and picks connector sides for a node by comparing it with another graph node.
 * BuildTemplateBoxes turns each owned template parameter into a numbered text shape, puts them all
 * in one rectangle sized from the parameter count and the widest label, and registers the box's
 * corners with the shared BoundsTracker. ResolveConnectionSides finds the first graph node that
 * HasOwner matches against the node's element and compares the two nodes' edges and centres.
 * ResolveConnectionSide is the same call with the target side discarded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.Components.Uml2Svg.Extensions;

internal partial class ClassDiagramLayouter : DiagramConverterBase
{
    /// <summary>
    /// Returns an empty list when the element is not templateable, the diagram is a package
    /// diagram, or there is no signature; otherwise it returns exactly one box element.
    /// </summary>
    private List<XElement> BuildTemplateBoxes(IMyGraphNode graphNode)
    {
        List<XElement> templateParameters = new List<XElement>();
        IMyTemplateableElement element = graphNode.Element as IMyTemplateableElement;
        if (element != null)
        {
            if (CurrentDiagram.DiagramType != DiagramTypes.Package)
            {
                {
                    IMyTemplateSignature templateSignature = element.TemplateSignature;
                    if (templateSignature != null)
                    {
                        List<IMyTemplateParameter> parameters = templateSignature.OwnedParameters.ToList();
                        // Despite its name, this value becomes the rectangle's height "h": 10 per
                        // parameter plus 8, never below 30. One parameter gives max(30, 18) = 30;
                        // four give 48.
                        int width = Math.Max(30, parameters.Count * 10 + 8);
                        // Horizontal offset from the node's left edge, so the box starts 45 pixels
                        // inside the right edge; a node 200 wide gives 155.
                        long paddingLeft = graphNode.Width() - 45; // 45 - padding
                        // Vertical offset that lifts the box above the node so that its bottom
                        // sits 5 pixels below the node's top; a height of 30 gives -25.
                        int paddingTop = 5 - width;
                        XElement templateParameterList = new XElement("any",
                            new XAttribute("xmi:type", ResourceStrings.GetResourceString(28721)),
                            new XAttribute(ResourceStrings.GetResourceString(28675), ResourceStrings.GetResourceString(28681)));
                        float maxNameWidthInPixels = 0;
                        for (int i = 0; i < parameters.Count; i++)
                        {
                            IMyTemplateParameter parameter = parameters[i];

                            // The label is the name, then ": " and the matching tagged value, then
                            // a separator and the default's name. SingleOrDefault throws if more
                            // than one tagged value matches.
                            String nameAndType = parameter.Name.AppendIfAny(": ", parameter.GetTaggedValueByName(ResourceStrings.GetResourceString(28774), "").SingleOrDefault()?.Value);
                            nameAndType = nameAndType.AppendIfAny(ResourceStrings.GetResourceString(28795), parameter.Default?.Name);
                            {
                                templateParameterList.Add(new XElement("any", new XAttribute("{http://www.omg.org}id", parameter.Identifier.Id),
                                    new XElement("Shape", new XAttribute("xmi:type", "dc:DiagramElement"),
                                        new XAttribute("x", ResourceStrings.GetResourceString(28855)),
                                        new XAttribute("y", ResourceStrings.GetResourceString(28855)),
                                        new XAttribute("localID", $"{i + 1}"), nameAndType)
                                ));
                                // Tracks the widest label so the box can be made wide enough for
                                // every line.
                                float nameWidthInPixels = nameAndType.GetWidthInPixels();
                                if (maxNameWidthInPixels < nameWidthInPixels)
                                    maxNameWidthInPixels = nameWidthInPixels;
                            }
                        }
                        // The width is the widest label truncated to an int, never below 65:
                        // labels of 40 and 90.6 pixels give 90.
                        int templateWidth = Math.Max(65, (int)maxNameWidthInPixels);
                        // Draw template box
                        XElement templateElement = new XElement("any", new XAttribute("{http://www.omg.org}id", templateSignature.Identifier.Id),
                            new XAttribute("location", $"{paddingLeft},{paddingTop}")
                        );
                        // The rectangle is drawn at the template element's local origin; its
                        // placement comes from the location attribute set above.
                        templateElement.Add(new XElement("SkiaRectangle",
                             new XAttribute("xmi:type", "dc:ClassifierTemplateParameterType"),
                             new XAttribute("x", $"0"),
                             new XAttribute("y", $"0"),
                             new XAttribute("w", $"{templateWidth}"),
                             new XAttribute("h", $"{width}")
                         ));
                        templateElement.Add(templateParameterList);
                        templateParameters.Add(templateElement);

                        long nodeLeft = graphNode.Left();
                        long nodeTop = graphNode.Top();
                        // Bounds are updated in absolute coordinates with the box's top-left,
                        // top-right and bottom-right corners.
                        BoundsTracker.UpdateBounds(nodeLeft + paddingLeft, nodeTop + paddingTop);
                        BoundsTracker.UpdateBounds(nodeLeft + paddingLeft + templateWidth, nodeTop + paddingTop);
                        BoundsTracker.UpdateBounds(nodeLeft + paddingLeft + templateWidth, nodeTop + paddingTop + width);
                    }
                }
            }
        }
        return templateParameters;
    }

    /// <summary>
    /// Wrapper for callers that need only the source side.
    /// </summary>
    private GeometryHelpers.Side ResolveConnectionSide(IMyGraphNode sourceNode)
    {
        GeometryHelpers.Side targetConnectorType;
        return ResolveConnectionSides(sourceNode, out targetConnectorType);
    }
    private GeometryHelpers.Side ResolveConnectionSides(IMyGraphNode sourceNode, out GeometryHelpers.Side targetConnectorType)
    {
        GeometryHelpers.Side sourceConnectorType;
        // A null result falls through to the default of Start for both sides.
        var foundNode = CurrentDiagram.GraphNodes.FirstOrDefault(candidate =>
            HasOwner(candidate, sourceNode.Element)
        );
        if (foundNode != null)
        {
            // The source starts left of the found node. The target side then depends on vertical
            // centres: a source centre at y 50 and a found centre at y 120 give End.
            if(sourceNode.Left() < foundNode.Left())
            {
                sourceConnectorType = GeometryHelpers.Side.Start;
                targetConnectorType = (sourceNode.Top() + sourceNode.Height() / 2 < foundNode.Top() + foundNode.Height() / 2) ? GeometryHelpers.Side.End : GeometryHelpers.Side.Edge;
            }
            else if (sourceNode.Right() > foundNode.Right())
            {
                // Reached only when the source does not start further left but extends past the
                // found node's right edge.
                sourceConnectorType = GeometryHelpers.Side.Center;
                targetConnectorType = (sourceNode.Top() + sourceNode.Height() / 2 < foundNode.Top() + foundNode.Height() / 2) ? GeometryHelpers.Side.End : GeometryHelpers.Side.Edge;
            }
            else
            {
                // The source lies horizontally within the found node. Top edges pick the source
                // side and horizontal centres pick the target side: a source with left 100 and
                // width 40 (centre 120) against one with left 80 and width 100 (centre 130) gives
                // Start.
                sourceConnectorType = (sourceNode.Top() < foundNode.Top()) ? GeometryHelpers.Side.End : GeometryHelpers.Side.Edge;
                targetConnectorType = (sourceNode.Left() + sourceNode.Width() / 2 < foundNode.Left() + foundNode.Width() / 2) ? GeometryHelpers.Side.Start : GeometryHelpers.Side.Center;
            }
        }
        else
        {
            sourceConnectorType = GeometryHelpers.Side.Start;
            targetConnectorType = GeometryHelpers.Side.Start;
        }

        // Every branch has also assigned the target side through the out parameter.
        return sourceConnectorType;
    }
}
