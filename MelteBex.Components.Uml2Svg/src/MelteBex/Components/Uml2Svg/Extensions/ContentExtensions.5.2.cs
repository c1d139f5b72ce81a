/*
 * Turns a UML graph node and its model element into SVG attribute text and HTML fragments for
 * rendering. Style values are looked up first in the node's own tagged values. When a value is
 * missing or "1", the element's tagged values are used instead. The integer getters return -1 for
 * "nothing usable", and the string builders turn that into a null or absent attribute.
 * GetBoundaryStyle builds on GetFillColor and GetLineStyle, and GetLineStyle in turn combines
 * GetLineColor and GetLineWidth.
 */
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace MelteBex.Components.Uml2Svg.Extensions
{
    using global::MelteBex.DataModels.MyUml.DiagramInterchange;
    using global::MelteBex.DataModels.MyUml.Uml2;
    using global::MelteBex.DataModels.MyUml.Uml2.ICommonalities;
    using SkiaSharp;

    public static partial class ContentExtensions
    {

        /// <summary>
        /// Packages can contain a list of child element.
        /// </summary>
        /// <param name="graphNode"></param>
        /// <returns></returns>
        public static string PackageChildrenList(this IMyGraphNode graphNode)
        {
            var strBldr = new StringBuilder();

            // Only an owning diagram can switch the listing off; a node whose owner is not a
            // diagram still gets its children listed.
            var diagram = graphNode.Owner as IMyDiagram;
            if (diagram != null && !diagram.ShowPackageContents)
            {
                return strBldr.ToString();
            }

            // Only components, nodes, interfaces, classes and enumerations directly owned by the
            // element are listed. If none are found, the result is an empty string, not an empty
            // list.
            var elementsToShow = graphNode.Element.OwnedElements.Where(e =>
                                            e.Type == AllUmlTypes.UmlComponent ||
                                            e.Type == AllUmlTypes.UmlNode ||
                                            e.Type == AllUmlTypes.UmlInterface ||
                                            e.Type == AllUmlTypes.UmlClass ||
                                            e.Type == AllUmlTypes.UmlEnumeration)
                                        .ToList();
            if (elementsToShow.Count > 0)
            {
                strBldr.Append("<ul class=\"package-children\">");
                // Sorting by type groups the entries by kind, and the ordinal name comparison
                // keeps the order the same under any culture.
                foreach (var element in elementsToShow.OrderBy(e => e.Type).ThenBy(e => e.Name, System.StringComparer.Ordinal))
                {
                    // The icon string goes into src as it is, while the name is HTML-encoded
                    // because it is model text placed inside markup.
                    strBldr.AppendFormat("<li><img width=\"16\" height=\"16\" src=\"{0}\" />{1}</li>", element.GetBase64Icon(), element.Name.HtmlEncode());
                }
                strBldr.Append("</ul>");
            }

            return strBldr.ToString();
        }


        /// <summary>
        /// Checks the diagram element whether it is a whiteboard diagram.
        /// </summary>
        /// <remarks>
        /// Uses a heuristic to determine if this diagram is in fact a whitebaord diagram.
        /// </remarks>
        /// <param name="diagram"></param>
        /// <returns></returns>
        public static bool IsWhiteboard(this IMyDiagram diagram)
        {
            // Only the exact string "1" makes this true; any other returned value gives false.
            return diagram.GetPropertyValue("Dia_Style", "Whiteboard") == "1";
        }


        /// <summary>
        /// Reads the integer byte by byte: bits 0-7 are red, 8-15 green and 16-23 blue, and the top
        /// byte is dropped. For example, 255 gives (255,0,0) and 0xFF0000 gives (0,0,255), with
        /// alpha left at the SKColor default of fully opaque.
        /// </summary>
        public static SKColor ColorFromEaInt(int colorInt)
        {
            return new SKColor((byte)(colorInt & 0xFF), (byte)((colorInt >> 8) & 0xFF), (byte)((colorInt >> 16) & 0xFF));
        }

        public static int GetLineWidth(this IMyGraphNode graphNode)
        {
            // The node's "pp" value wins unless it is absent or "1", in which case the element's
            // "LineWidth" replaces it. So a node value of "1" with no element value ends up as
            // null and gives -1, not width 1.
            string lineWidth = graphNode.GetTaggedValueByName("pp").Select(x => x.Value).FirstOrDefault();
            if (lineWidth == null || lineWidth == "1")
            {
                lineWidth = graphNode.Element.GetTaggedValueByName("LineWidth").Select(x => x.Value).FirstOrDefault();
            }

            if (Int32.TryParse(lineWidth, out int result))
            {
                // Zero, negative and unparsable widths all become -1, which GetLineStyle reads as
                // "emit no stroke-width".
                return result >= 1 ? result : -1;
            }
            return -1;
        }

        public static int GetLineColorEaInt(this IMyGraphNode graphNode)
        {
            // Same fallback rule as GetLineWidth, from node "pc" to element "LineColor".
            string lineColor = graphNode.GetTaggedValueByName("pc").Select(x => x.Value).FirstOrDefault();
            if (lineColor == null || lineColor == "1")
            {
                lineColor = graphNode.Element.GetTaggedValueByName("LineColor").Select(x => x.Value).FirstOrDefault();
            }
            if (Int32.TryParse(lineColor, out int result))
            {
                // The parsed value is returned unchanged, so a stored -1 looks the same as a
                // missing colour, and both suppress the stroke attribute.
                return result;
            }
            return -1;
        }
        public static int GetFontColorEaInt(this IMyGraphNode graphNode) {
            // Node "FCol" falls back to element "FontColor" under the same rule, with -1 for
            // absent or unparsable text.
            string fontColor = graphNode.GetTaggedValueByName("FCol").Select(x => x.Value).FirstOrDefault();
            if (fontColor == null || fontColor == "1")
            {
                fontColor = graphNode.Element.GetTaggedValueByName("FontColor").Select(x => x.Value).FirstOrDefault();
            }
            if (Int32.TryParse(fontColor, out int result))
            {
                return result;
            }
            return -1;
        }
        public static int GetFillColorEaInt(this IMyGraphNode graphNode)
        {
            // Node "bCol" is read first, and element "BGColor" is the fallback.
            string fillColor = graphNode.GetTaggedValueByName("bCol").Select(x => x.Value).FirstOrDefault();
            if (fillColor == null || fillColor == "1")
            {
                fillColor = graphNode.Element.GetTaggedValueByName("BGColor").Select(x => x.Value).FirstOrDefault();
                // The remapping touches only the element fallback: 16777215 (0xFFFFFF) becomes 1,
                // and -1 becomes 16777215. So an element value of -1 still produces a fill, while
                // a node-level "bCol" is never remapped.
                if (fillColor == "16777215")
                {
                    fillColor = "1";
                }
                if (fillColor == "-1")
                {
                    fillColor = "16777215";
                }
            }

            if (Int32.TryParse(fillColor, out int result))
            {
                return result;
            }
            return -1;
        }


        public static string GetFillColor(this IMyGraphNode graphNode)
        {
            string fillColorHex = null;

            // On a whiteboard diagram no fill is looked up at all. The method then returns null,
            // and GetBoundaryStyle falls back to fill="none".
            if (!(graphNode.Owner as IMyDiagram).IsWhiteboard())
            {
                var fillColorEaInt = graphNode.GetFillColorEaInt();
                if (fillColorEaInt != -1)
                {
                    fillColorHex = fillColorEaInt.DecimalColorToHex();
                }
                else
                {
                    //no explicit definition in diagram node, now test for script shape
                    var script = FindShapeScript(graphNode.Element);
                    // The shape script's colour is used only when the script has no script text
                    // and its colour is not -1.
                    if (script != null && String.IsNullOrEmpty(script.Script) && script.FillColDec != -1)
                    {
                        fillColorHex = script.FillColDec.DecimalColorToHex();
                    }
                }
            }

            if (!String.IsNullOrEmpty(fillColorHex))
            {
                // The trailing space lets callers append further attributes directly, as
                // GetBoundaryStyle does.
                return String.Format("fill=\"{0}\" ", fillColorHex);
            }
            return null;
        }

        /// <summary>
        /// EA stores a pattern parameter in a diagram node tagged value
        /// called EA_pn. The possible pattern values are:
        /// 
        /// 0: Solid (default)
        /// 1: Dashed
        /// 2: Dot
        /// 3: Square
        /// 4: DashDot
        /// 5: DashDotDot
        /// 6: DashDashDot
        /// 7: DashDashDotDot
        /// </summary>
        /// <param name="graphNode"></param>
        /// <returns></returns>
        public static string GetBoundaryStyle(this IMyGraphNode graphNode)
        {
            string boundaryStyle = GetFillColor(graphNode);
            if (String.IsNullOrEmpty(boundaryStyle))
            {
                boundaryStyle = "fill=\"none\" ";
            }

            // The pattern comes from the element's "EA_PNam" tagged value, not from the node's.
            var dashValueString = graphNode.Element.GetTaggedValueByName("EA_PNam").Select(x => x.Value).FirstOrDefault() ?? "0";
            // Only a single-character value selects a dash pattern; a missing value counts as
            // "0" (solid), an empty or longer value resets the style to fill="none".
            if (dashValueString != null && dashValueString.Length == 1)
            {
                char ch = dashValueString[0];
                switch (ch)
                {
                    // Values 0 and 4 keep the fill and add no dash array, so the boundary is drawn
                    // solid.
                    case '0':
                    case '4':
                        break;
                    case '1':
                    case '5':
                        boundaryStyle += "stroke-dasharray=\"9 2\" ";
                        break;
                    case '2':
                    case '6':
                        boundaryStyle += "stroke-dasharray=\"5 1\" ";
                        break;
                    // Any other single character, such as 3 or 7, replaces the whole style with
                    // fill="none" and discards any fill found above.
                    default:
                        boundaryStyle = "fill=\"none\" ";
                        break;
                }
            }
            else
            {
                boundaryStyle = "fill=\"none\" ";
            }

            // Stroke colour and width are appended in every branch. For example, fill X, pattern
            // "1", line colour Y and width 2 give fill="X" stroke-dasharray="9 2" stroke="Y"
            // stroke-width="2".
            boundaryStyle += GetLineStyle(graphNode);

            return boundaryStyle;
        }


        public static string GetLineColor(this IMyGraphNode graphNode)
        {
            string lineColorHex = null;
            // Only -1 suppresses the attribute; any other parsed integer is converted to a hex
            // colour.
            var lineColorEaInt = graphNode.GetLineColorEaInt();
            if (lineColorEaInt != -1)
            {
                lineColorHex = lineColorEaInt.DecimalColorToHex();
            }

            if (!String.IsNullOrEmpty(lineColorHex))
            {
                return String.Format("stroke=\"{0}\" ", lineColorHex);
            }
            return null;
        }


        public static string GetLineStyle(this IMyGraphNode graphNode)
        {
            string lineColor = graphNode.GetLineColor();
            int lineWidth = graphNode.GetLineWidth();
            // Concatenating nulls yields an empty string, so a node with neither colour nor width
            // gets "" here, never null.
            return lineColor + (lineWidth == -1 ? null : String.Format("stroke-width=\"{0}\" ", lineWidth));
        }



        public static string ConstraintKind(this IMyGraphNode graphNode)
        {
            var constraint = graphNode.Element as IMyConstraint;
            if (constraint != null && !String.IsNullOrEmpty(constraint.ConstraintKind))
            {
                // The tripled braces put literal braces around the kind, so "invariant" renders as
                // <br /><strong>{invariant}</strong>. Non-constraints and empty kinds give an
                // empty string.
                return String.Format("<br /><strong>{{{0}}}</strong>", constraint.ConstraintKind);
            }
            return String.Empty;
        }

        public static string GetConstraintAsHtml(this IMyGraphNode graphNode)
        {
            // The parsed note tree is discarded, and only the HTML text is wrapped in a paragraph.
            string documentation = EaText.EaText2Html(graphNode.Element.Documentation, out XElement _, true);
            return "<p>" + documentation + "</p>";
        }

        /// <summary>
        /// Transforms the documentation property of a graph node to a html document string.
        /// </summary>
        /// <param name="graphNode">the graph node</param>
        /// <returns>the documentation as html document</returns>
        public static string GetDocumentationAsHtml(this IMyGraphNode graphNode)
        {
            // Delegates to the element overload and drops the parsed note tree.
            return GetDocumentationAsHtml(graphNode.Element, out XElement _);
        }

        /// <summary>
        /// Transforms the documentation property of a graph node to a html document string.
        /// </summary>
        /// <remarks>Also returns the parsed note xml tree.</remarks>
        /// <param name="graphNodeElement">the graph node element</param>
        /// <param name="noteElement">the note xml tree</param>
        /// <returns>the documentation as html document</returns>
        public static string GetDocumentationAsHtml(this IMyNamedElement graphNodeElement, out XElement noteElement)
        {
            // Both the node overload and the full-document builder below go through this call, so
            // changing its arguments affects both.
            return EaText.EaText2Html(graphNodeElement.Documentation, out noteElement, true);
        }


        /// <summary>
        /// Unlike the extension overloads, this plain static method returns a complete XHTML
        /// document rather than a fragment.
        /// </summary>
        public static string GetDocumentationAsHtml(IMyNamedElement namedElement)
        {
            string documentation = namedElement.GetDocumentationAsHtml(out XElement _);
            // The documentation sits in one paragraph inside a UTF-8 page whose root uses the
            // DiagramGenerator.XHtmlNs namespace.
            return $"<!DOCTYPE html><html xmlns=\"{DiagramGenerator.XHtmlNs}\"><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" /></head><body><p>{documentation}</p></body></html>";
        }

        public static string GetChildDiagramOfUmlDiagramElement(this IMyNamedElement graphNodeElement)
        {
            // A real composite diagram takes priority, and its Guid is returned; the tagged-value
            // path below runs only when there is none.
            if (graphNodeElement is IDiagramOwner diagramOwner && diagramOwner.HasCompositeDiagram && diagramOwner.CompositeDiagram is not null)
            {
                return diagramOwner.CompositeDiagram.Guid;
            }

            var diagramTaggedValue = graphNodeElement.GetTaggedValueByName("drilldown", "Composite Diagram").FirstOrDefault();
            string compositeDiagramTaggedValue = diagramTaggedValue != null ? diagramTaggedValue.Value : null;
            // The drilldown value counts only when the element's "EAStyle" tagged value is exactly
            // "Hyperlink"; otherwise null is returned.
            if (compositeDiagramTaggedValue != null &&
                graphNodeElement.GetTaggedValueByName("EAStyle").Select(x => x.Value).FirstOrDefault() == "Hyperlink")
            {
                return compositeDiagramTaggedValue;
            }
            return null;
        }


        public static string GetDiagramType(this IMyGraphNode graphNode)
        {
            var diagram = graphNode.Owner as IMyDiagram;

            // Every type except Deployment maps to its enum member name in lower case; Deployment
            // alone becomes "deploymentdiagram" instead of "deployment".
            switch (diagram.DiagramType)
            {
                default:
                    return diagram.DiagramType.ToString().ToLower();

                case DiagramTypes.Deployment:
                    return "deploymentdiagram";
            }
        }
    }
}
