/*
 * Turns diagram-node model data into HTML fragments and SVG/CSS style strings. Colour and width
 * numbers are read first from a graph-node tagged value whose name ends in STATIC and, when that
 * is missing or "0", from the same tag without the suffix on the node's element; the number
 * getters return -1 when nothing parses. The style builders turn those numbers into declarations
 * such as "fill: #…" or "stroke: #…", and the boundary style joins fill, dash pattern and line
 * style. Other methods emit HTML for package contents, constraints and documentation, and resolve
 * linked diagrams and use-case generalization targets.
 */
using System.Text;
using System.Xml.Linq;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using SkiaSharp;

namespace MelteBex.Components.Uml2Svg.Extensions;

public static partial class ContentExtensions
{
    public static string PackageChildrenList(this IMyGraphNode graphNode)
    {
        var sb = new StringBuilder();
        // A list is built unless the owner is a diagram with ShowPackageContents turned off, so a
        // node owned by anything that is not a diagram still gets its children listed.
        if (graphNode.Owner is not IMyDiagram { ShowPackageContents: false })
        {
            var children = graphNode.Element.OwnedElements.Where(child =>
                child is not MelteBex.DataModels.MyUml.Uml2.CompositeStructure.IMyConnectorEnd { PartWithPort: not null }).ToList();
            // With no remaining children the result is an empty string, not an empty "<ul></ul>".
            if (children.Count > 0)
            {
                sb.Append("<ul>");
                // Children are sorted by UML type first, then by name with ordinal, case-sensitive
                // comparison, so the order stays the same across cultures.
                foreach (var child in children.OrderBy(e => e.UmlType).
                             ThenBy(e => (e as IMyNamedElement)?.Name, StringComparer.Ordinal))
                {
                    // Every child left after the filter must be an IMyNamedElement; any other
                    // element makes this cast throw.
                    IMyNamedElement namedChild = (IMyNamedElement)child;
                    sb.AppendFormat("<li><img src=\"{0}\"/> {1}</li>", namedChild.GetBase64Icon(), namedChild.Name.HtmlEncode());
                }
                sb.Append("</ul>");
            }
        }

        return sb.ToString();
    }

    public static bool IsWhiteboard(this IMyDiagram diagram)
    {
        // Exact, case-sensitive match on the "style" property in the "sysgen" group.
        return diagram.GetPropertyValue("sysgen", "style") == "whiteboard";
    }

    public static SKColor ColorFromEaInt(this int colorInt)
    {
        // The int holds red in its lowest byte, green in the next and blue in the third; anything
        // above bit 23 is ignored.
        var r = (byte)(colorInt & 0xFF);
        var g = (byte)((colorInt >> 8) & 0xFF);
        var b = (byte)((colorInt >> 16) & 0xFF);

        return new SKColor(r, g, b);
    }

    public static int GetLineWidth(this IMyGraphNode graphNode)
    {
        var strStatic = graphNode.GetTaggedValueByName("$LWSTATIC").Select(t => t.Value).FirstOrDefault();
        // A value of "0" counts as unset, so an explicit zero on the node falls through to the
        // element's "$LW".
        if (strStatic == null || strStatic == "0")
        {
            strStatic = graphNode.Element.GetTaggedValueByName("$LW").Select(t => t.Value).FirstOrDefault();
        }
        if (strStatic != null && int.TryParse(strStatic, out var lwInt))
        {
            // Zero or negative widths map to -1 like a missing or unparsable value. Example:
            // "$LWSTATIC" absent and "$LW" "3" gives 3; "$LW" "0" gives -1.
            if (lwInt >= 1)
                return lwInt;
            else 
                return -1;
        }

        return -1;
    }

    public static int GetLineColorEaInt(this IMyGraphNode graphNode)
    {
        var lncStatic = graphNode.GetTaggedValueByName("$LNCSTATIC").Select(t => t.Value).FirstOrDefault();
        if (lncStatic == null || lncStatic == "0")
        {
            lncStatic = graphNode.Element.GetTaggedValueByName("$LNC").Select(t => t.Value).FirstOrDefault();
        }

        // Unlike the width, any parsed number is returned as it stands, including 0 or negatives.
        if (lncStatic != null && int.TryParse(lncStatic, out var lncInt))
        {
            return lncInt;
        }

        return -1;
    }

    public static int GetFontColorEaInt(this IMyGraphNode graphNode)
    {
        var fcStatic = graphNode.GetTaggedValueByName("$FCSTATIC").Select(t => t.Value).FirstOrDefault();
        if (fcStatic == null || fcStatic == "0")
        {
            fcStatic = graphNode.Element.GetTaggedValueByName("$FC").Select(t => t.Value).FirstOrDefault();
        }

        if (fcStatic != null && int.TryParse(fcStatic, out var fcInt))
        {
            return fcInt;
        }

        return -1;
    }

    public static int GetFillColorEaInt(this IMyGraphNode graphNode)
    {
        var bcStatic = graphNode.GetTaggedValueByName("$BCSTATIC").Select(t => t.Value).FirstOrDefault();
        if (bcStatic == null || bcStatic == "0")
        {
            bcStatic = graphNode.Element.GetTaggedValueByName("$BC").Select(t => t.Value).FirstOrDefault();
        
            // The two checks run in this order, so the value produced by the second is not
            // remapped by the first; it then fails TryParse and yields -1. These remaps apply only
            // on the element fallback path.
            if (bcStatic == "TOP_RIGHT_TO_BOT_LEFT")
                bcStatic = "0";
        
            if (bcStatic == "TOP_LEFT_TO_BOT_RIGHT")
                bcStatic = "TOP_RIGHT_TO_BOT_LEFT";
        }
        
        if (bcStatic != null && int.TryParse(bcStatic, out var bcInt))
        {
            return bcInt;
        }

        return -1;
    }
    
    public static string? GetFillColor(this IMyGraphNode graphNode)
    {
        string? strFillColorHex = null;
        // Whiteboard diagrams get no fill colour, which makes GetBoundaryStyle fall back to "fill:
        // white".
        if (!(graphNode.Owner as IMyDiagram).IsWhiteboard())
        {
            var fillColorInt = graphNode.GetFillColorEaInt();
            if (fillColorInt != -1)
            {
                strFillColorHex = fillColorInt.DecimalColorToHex();
            }
            else
            {
                var scriptElement = FindShapeScript(graphNode.Element);

                // The shape-script colour is used only when the script text is empty and a colour
                // is set.
                if (scriptElement != null && string.IsNullOrEmpty(scriptElement.Script) && scriptElement.FillColDec != -1)
                {
                    strFillColorHex = scriptElement.FillColDec.DecimalColorToHex();
                }
            }
        }

        if (!string.IsNullOrEmpty(strFillColorHex)) //return { fill: #f96 } if it is possible and otherwise null -> style=\"{0}\"
               return string.Format("fill: #{0}", strFillColorHex);
        return null;
    }
    

    public static string GetBoundaryStyle(this IMyGraphNode graphNode)
    {
        // A node-level fill colour is kept only when the "$LW" switch below picks a known pattern.
        var style = GetFillColor(graphNode);
        if (string.IsNullOrEmpty(style))
        {
            style = "fill: white";
        }

        // This reads the element's "$LW" directly and ignores "$LWSTATIC", yet GetLineStyle below
        // uses the same tag as a width. Example: "$LW" "5" with no "$LWSTATIC", no fill and no
        // line colour gives "fill: white; stroke-dasharray: 1 2; stroke-width: 5".
        var lw = graphNode.Element.GetTaggedValueByName("$LW").Select(t => t.Value).FirstOrDefault() ?? "0";

        // Only a single-character "$LW" picks a dash pattern: 0/4 solid, 1/5 dotted, 2/6 dashed. A
        // missing "$LW" counts as "0".
        switch (lw is { Length: 1 } ? lw[0] : default)
        {
            case '0':
            case '4':
                break;
            case '1':
            case '5':
                style += "; stroke-dasharray: 1 2";
                break;
            case '2':
            case '6':
                style += "; stroke-dasharray: 3 2";
                break;
            default:
                // An empty, multi-character or other "$LW" value also drops any fill colour set
                // above.
                style = "fill: white";
                break;
        }

        var lineStyle = graphNode.GetLineStyle();
        return string.IsNullOrEmpty(lineStyle) ? style : style + "; " + lineStyle;
    }

    public static string GetLineColor(this IMyGraphNode graphNode)
    {
        string? strLineColorHex = null;
        // Declared string but returns null when no line colour parses; GetLineStyle drops that
        // null part.
        var lineColorInt = graphNode.GetLineColorEaInt();
        if (lineColorInt != -1)
        {
            strLineColorHex = lineColorInt.DecimalColorToHex();
        }

        if (!string.IsNullOrEmpty(strLineColorHex))
            return string.Format("stroke: #{0}", strLineColorHex);
        return null;
    }
    
    public static string GetLineStyle(this IMyGraphNode graphNode)
    {
        var strLine = graphNode.GetLineColor();
        
        var lineWidthInt = graphNode.GetLineWidth();
        var strLineWidth = lineWidthInt == -1 ? null : string.Format("stroke-width: {0}", lineWidthInt);

        // Only non-empty parts are joined, so the result is "", a single declaration, or "stroke:
        // #…; stroke-width: n".
        return string.Join("; ", new[] { strLine, strLineWidth }.Where(s => !string.IsNullOrEmpty(s)));
    }

    public static string ConstraintKind(this IMyGraphNode graphNode)
    {
        // Returns an underlined, HTML-encoded kind followed by a line break, or an empty string
        // when the element is not a constraint or its kind is empty.
        if (graphNode.Element is IMyConstraint { ConstraintKind.Length: > 0 } constraint)
            return string.Format("<span style=\"text-decoration:underline\">{0}</span><br/>",
                constraint.ConstraintKind.HtmlEncode());
        return string.Empty;
    }

    public static string GetConstraintAsHtml(this IMyGraphNode graphNode)
    {
        // The note element produced by the conversion is discarded here.
        var text = EaText.EaText2Html(graphNode.Element.Documentation, out _, true);
        return "<p class=\"r\">" + text + "</p>";
    }

    public static string GetDocumentationAsHtml(this IMyGraphNode graphNode)
    {
        return graphNode.Element.GetDocumentationAsHtml(out _);
    }


    public static string GetDocumentationAsHtml(this IMyNamedElement graphNodeElement, out XElement? noteElement)
    {
        return EaText.EaText2Html(graphNodeElement.Documentation, out noteElement, true);
    }

    public static string GetDocumentationAsHtml(IMyNamedElement namedElement)
    {
        var html = namedElement.GetDocumentationAsHtml(out _);

        // The $$ raw string treats single braces as literal CSS and only double braces as
        // interpolation; the XHTML namespace lets the markup be embedded in SVG, and the scoped
        // style keeps converted paragraphs inline.
        return $$"""
                <div xmlns="{{DiagramGenerator.XHtmlNs}}">
                    <style scoped="">
                        p { display:inline; }		
                    </style>		
                    {{html}}
                </div>
                """;
    }
    
    //return the diagram which is associated with the package instance
    public static string GetChildDiagramOfUmlDiagramElement(this IMyNamedElement graphNodeElement)
    {
        // A composite diagram's id takes precedence over any tagged values.
        if (graphNodeElement is IDiagramOwner { HasCompositeDiagram: true } diagramOwner
            && diagramOwner.CompositeDiagram != null) 
            return diagramOwner.CompositeDiagram.Identifier.Id;
        
        var docType = graphNodeElement.GetTaggedValueByName("$edocType", "documentType").FirstOrDefault();
        var strDocType = docType?.Value;

        // The document-type value is returned only when the element's "type" tag is exactly
        // "diagram"; otherwise the result is null.
        if (strDocType != null && 
            graphNodeElement.GetTaggedValueByName("type").Select(t => t.Value).FirstOrDefault() == "diagram")
        {
            return strDocType;
        }

        return null;
    }

    public static string? GetDiagramType(this IMyGraphNode graphNode)
    {
        var diagram = graphNode.Owner as IMyDiagram;
        // The owner must be a diagram; otherwise reading DiagramType throws a
        // NullReferenceException.
        DiagramTypes diagramType = diagram!.DiagramType;
        if (diagramType == DiagramTypes.Package)
            return "packagediag";

        // Other diagram types use their enum name lower-cased, so only Package gets a custom name.
        return diagramType.ToString().ToLower();
    }
    
    public static string? Generalizes(this IMyGraphNode graphNode)
    {
        var diagram = graphNode.Owner as IMyDiagram;
        // Only use-case diagrams, flagged through the "sysgen" property group, produce a
        // generalization label; all others get an empty string.
        var isUsecaseDiagram = diagram.GetPropertyValue("sysgen", "UseCaseDiagram") == "UseCaseDiagram";
        if (isUsecaseDiagram)
        {
            var owner = graphNode.Element;
            var hasRealSubject = owner.GetTaggedValueByName("base_UseCase", "realSubject").
                Select(tv => tv.Value).FirstOrDefault();
            // An explicit "realSubject" tagged value wins over any generalization relationship.
            if (!string.IsNullOrEmpty(hasRealSubject))
                return hasRealSubject;
            IMyUmlElement? realSubject = owner.Outgoings.OfType<IMyGeneralization>()
                .Select(g => g.Target as IMyUmlElement).FirstOrDefault();
            // The first generalization target is named only when that target is not drawn on the
            // same diagram, so the label appears only when the link itself cannot be seen.
            if (realSubject != null && diagram.GraphNodes.All(gn => gn.Element != realSubject))
                return realSubject.GetSafeName();
        }

        return string.Empty;
    }
}
