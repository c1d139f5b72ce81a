/*
 * Builds the template-parameter box for a graph node, and works out which side of its owner's node
 * a part node lies on. BuildTemplateParameterElements makes one group holding a sized child
 * element and one text entry per parameter. It places that group relative to the node and
 * registers three of its corners with DiagramGenerator. ComputeNodeSide compares a node's bounds
 * with its owner node's bounds to get a primary and a secondary side, and GetNodeSide keeps only
 * the primary one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using System.Linq.Expressions;
using MelteBex.Components.Uml2Svg.Extensions;
using System.Runtime.CompilerServices;

internal partial class ClassBoxSvgBuilder : DiagramComponentBase
{
    private List<XElement> BuildTemplateParameterElements(IMyGraphNode gn)
    {
        List<XElement> list = new List<XElement>();
       
        // Composite structure diagrams get no template box, and the empty list adds nothing.
        if (this.Diagram.DiagramType == DiagramTypes.CompositeStructureDiagram)
        {
            return list;
        }
        // Elements that are not templateable, or that have no signature, also yield an empty list.
        if (!(gn.Element is IMyTemplateableElement tbElement) || tbElement.TemplateSignature == null)
        {
            return list;
        }
        var parameters = tbElement.TemplateSignature.OwnedParameters.ToList();
        int width;
        // The vertical extent is 10 per parameter plus 8, with a floor of 30: two parameters give
        // 30 and four give 48.
        width = Math.Max(30, parameters.Count * 10 + 8);
        // The box starts width - 5 above the node's top, so its lowest 5 units overlap the node;
        // with width 48, dy is -43.
        int dy = 5 - width;
        var rec = new XElement(StringLookup.Lookup(23253),
                            new XAttribute(StringLookup.Lookup(23255), StringLookup.Lookup(23245)),
                            new XAttribute(StringLookup.Lookup(23359), StringLookup.Lookup(23349)));
        // The box is anchored 45 units in from the node's right edge, in node-relative
        // coordinates.
        var x = gn.Width()-45;
        float headerMaxWidth = 0;
        for(int i = 0; i<parameters.Count; i++)
        {
            IMyTemplateParameter parameter = parameters[i];
            // The text is the parameter name, then the tagged value found under the looked-up
            // name, then the default's name, each passed through AppendIfAny with its own
            // separator.
            var paramText = parameter.Name.AppendIfAny(StringLookup.Lookup(23334),
                parameter.GetTaggedValueByName(StringLookup.Lookup(23330), "").SingleOrDefault()?.Value);
            paramText = paramText.AppendIfAny(StringLookup.Lookup(23303), parameter.Default?.Name);

            var par = new XElement(StringLookup.Lookup(23253), new XAttribute(StringLookup.Lookup(23299), parameter.Guid),
            new XElement(StringLookup.Lookup(23422),
                new XAttribute(StringLookup.Lookup(23255), StringLookup.Lookup(23419)),
                new XAttribute(StringLookup.Lookup(23406), StringLookup.Lookup(23400)),
                new XAttribute(StringLookup.Lookup(23402), StringLookup.Lookup(23400)),
                new XAttribute(StringLookup.Lookup(23396), string.Format(StringLookup.Lookup(23399), i + 1)),
                paramText)
        );
            // The widest measured text decides the box width below.
            var pix = paramText.GetWidthInPixels();
            if (pix > headerMaxWidth)
            {
                headerMaxWidth = pix;
            }
            rec.Add(par);
        }
        // The box width is the widest parameter text in pixels, truncated to an int, but never
        // less than 65.
        int rx=Math.Max(65, (int) headerMaxWidth);
        var d = new XElement(StringLookup.Lookup(23253),
                            new XAttribute(StringLookup.Lookup(23299), tbElement.TemplateSignature.Guid),
                            new XAttribute(StringLookup.Lookup(23389), string.Format(StringLookup.Lookup(23383), x, dy)));
        d.Add(new XElement(StringLookup.Lookup(23362),
                            new XAttribute(StringLookup.Lookup(23255), StringLookup.Lookup(23487)),
                            new XAttribute(StringLookup.Lookup(23406), 0),
                            new XAttribute(StringLookup.Lookup(23402), 0),
                            new XAttribute(StringLookup.Lookup(23459), rx),
                            new XAttribute(StringLookup.Lookup(23449), width)));
        
        d.Add(rec);  
        list.Add(d); 

        var left = gn.Left();
        var top = gn.Top();
        // Records the top-left, top-right and bottom-right corners in diagram coordinates by
        // adding the node's left and top to the relative offsets.
        this.DiagramGenerator.AddPoint(left + x, top + dy);
        this.DiagramGenerator.AddPoint(left + x + rx, top + dy);
        this.DiagramGenerator.AddPoint(left + x + rx, top + dy + width);
        return list; 
    }

    private GeometryHelpers.Side GetNodeSide(IMyGraphNode partDN)
    {
        GeometryHelpers.Side secondarySide;
        // Only the primary side is needed here, so the secondary side is discarded.
        return ComputeNodeSide(partDN, out secondarySide);
    }

    private GeometryHelpers.Side ComputeNodeSide(IMyGraphNode partDN, out GeometryHelpers.Side secondarySide)
    {
        secondarySide = GeometryHelpers.Side.Top;
        // The owner node is the first graph node whose element is the part element's owner.
        var ownerDN = (from n in Diagram.GraphNodes
                      where n.Element == partDN.Element.Owner
                      select n).FirstOrDefault();
        if (ownerDN == null)
        {
            // With no owner node, both sides are Top.
            return GeometryHelpers.Side.Top;
        }
        // A part reaching past the owner's left edge is Left; its secondary side compares vertical
        // centres, and a tie gives Bottom.
        if(partDN.Left()<ownerDN.Left())
        {
            secondarySide = partDN.Top() + partDN.Height() / 2 < ownerDN.Top() + ownerDN.Height() / 2
                    ? GeometryHelpers.Side.Top
                    : GeometryHelpers.Side.Bottom;
            return GeometryHelpers.Side.Left;
        }
        else
        {
            // Reaching past the right edge gives Right. Left is tested first, so a part
            // overhanging both edges counts as Left.
            if (partDN.Right()>ownerDN.Right())
            {
                secondarySide = partDN.Top() + partDN.Height() / 2 < ownerDN.Top() + ownerDN.Height() / 2
                    ? GeometryHelpers.Side.Top
                    : GeometryHelpers.Side.Bottom;
                return GeometryHelpers.Side.Right;
            }
            else
            {
                // Inside the owner's horizontal span, horizontal centres give the secondary side
                // and top edges the primary. For example, a part top of 10 against an owner top of
                // 50 gives Top, and equal tops give Bottom.
                secondarySide = partDN.Left() + partDN.Width() / 2 < ownerDN.Left() + ownerDN.Width() / 2
                    ? GeometryHelpers.Side.Left
                    : GeometryHelpers.Side.Right;
                return partDN.Top() < ownerDN.Top()
                    ? GeometryHelpers.Side.Top
                    : GeometryHelpers.Side.Bottom;
            }
        }
    }
}
