/*
 * Turns a UML model element and its connector geometry into SVG XML fragments. It draws note links
 * from a connector segment's midpoint to tagged diagram nodes, and builds property compartment
 * boxes positioned against the nearest side of an end node. It also turns a straight connector
 * into a four-point jogged route. Node lookups and the note search read the shared Diagram's graph
 * nodes. DelegateCache holds static delegates bound to its single Instance, created on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.InformationFlows;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;

using MelteBex.Components.Uml2Svg.Extensions;
using Microsoft.Extensions.Logging;

internal partial class ConnectorSvgBuilder : DiagramComponentBase
{
    /// <summary>
    /// Returns one link element per graph node that the label context accepts for this element.
    /// Each link runs from that node toward the midpoint of one connector segment. coordinates
    /// needs at least two points, or three when the second segment is chosen, otherwise indexing
    /// throws. An empty list comes back when no node matches.
    /// </summary>
    public List<XElement> BuildConnectorElements(IMyNamedElement element, List<Tuple<long, long>> coordinates, Dictionary<string, string> scaleConfig)
    {
        long noteSlopeX;
        long noteSlopeY;
        List<XElement> noteElements;
        int lineStart;
        var labelContext = new ConnectorLabelContext();
        labelContext.Element = element;
        // A null scaleConfig makes both settings empty strings, so the segment choice then depends
        // only on those values and the point count.
        string scaleStyle = scaleConfig == null ? "" : scaleConfig.GetValue(StringLookup.Lookup(20268), "");
        string scaleMode = scaleConfig == null ? "" : scaleConfig.GetValue(StringLookup.Lookup(20265), StringLookup.Lookup(20262));
        // With lineStart 1 the midpoint comes from the second segment instead of the first.
        // Example: points (0,0),(10,20),(30,20) give midpoint (20,20) when this branch is taken,
        // or (5,10) otherwise.
        if ((scaleMode != StringLookup.Lookup(20256)) && (scaleStyle != StringLookup.Lookup(20258)) && (scaleStyle != StringLookup.Lookup(20252)) && (coordinates.Count >= 3))
            lineStart = 1;
        else
            lineStart = 0;
        // The sum is halved as a double and then cast, which truncates toward zero: x values 0 and
        // 5 give 2.5, stored as 2.
        noteSlopeX = (long)((coordinates[lineStart].Item1 + coordinates[lineStart+1].Item1) / 2.0);
        noteSlopeY = (long)((coordinates[lineStart].Item2 + coordinates[lineStart+1].Item2) / 2.0);
        IEnumerable<MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphNode> p = Diagram.GraphNodes.Where(labelContext.HasMatchingTaggedValue);
        noteElements = new List<XElement>();
        foreach( var pp in p)
        {
            // Width and height are halved with integer division, so a node at Left 10 with Width
            // 15 has centerX 17.
            long centerX = pp.Left() + pp.Width()/2;
            long centerY = pp.Top() + pp.Height()/2;
            long slopeX = noteSlopeX;
            long slopeY = noteSlopeY;

            // centerX and centerY are passed by ref, so the start point written below is whatever
            // ClipSegmentToNode leaves in them. The slope pair stays at the connector midpoint.
            List<double> record = new List<double> { centerX, centerY, slopeX, slopeY };
            ClipSegmentToNode(record, pp, ref centerX, ref centerY);

            // The outer element's attribute takes one looked-up value when the node's element is
            // an IMyComment and another value otherwise. The child joins the four numbers in the
            // order start x, start y, midpoint x, midpoint y.
            noteElements.Add(new XElement(StringLookup.Lookup(20254),
                new XAttribute(StringLookup.Lookup(20248), pp.Element is IMyComment ? StringLookup.Lookup(20348) : StringLookup.Lookup(20246)),
                new XElement(StringLookup.Lookup(20338), 
                    new XAttribute(StringLookup.Lookup(20331), string.Join(StringLookup.Lookup(20322),
                    new object[] { centerX, centerY, slopeX, slopeY })))));
        }
        return noteElements;
    }

    /// <summary>
    /// Builds an unpositioned box listing the property's owned IMyProperty items, one text row
    /// each. It returns null with width and height 0 when cl is null or owns none. Height is 12 per
    /// row plus 8, so three rows give 44. Width is the widest row's pixel width, truncated.
    /// </summary>
    private static XElement BuildPropertyCompartment(IMyProperty cl, out int width, out int height)
    {
        width = height = 0;
        List<IMyProperty> attributes = cl == null ? null : cl.OwnedElements.OfType<IMyProperty>().ToList();

        if (
            attributes == null || attributes.Count <= 0)
        {
            return null;
        }
        // calculate height based on attributes
        height = attributes.Count * 12 + 8;
        var textBuilder = new XElement(StringLookup.Lookup(20316),
            new XAttribute(StringLookup.Lookup(20318), StringLookup.Lookup(20308)),
            new XAttribute(StringLookup.Lookup(20409), StringLookup.Lookup(20407)));

        int width2Set = 0;
        float indentedWidth = 0;
        // Each row carries the attribute's Guid and a 1-based row number formatted into its text
        // element, so the first attribute gets 1.
        for (int i = 0; i < attributes.Count; i++)
        {
            var a = attributes[i];
            var text = ContentExtensions.JoinNonEmpty(StringLookup.Lookup(20354), a.Name, a.TypeString());
            textBuilder.Add(new XElement(StringLookup.Lookup(20316),
                new XAttribute(StringLookup.Lookup(20384), a.Guid),
                new XElement(StringLookup.Lookup(20387),
                    new XAttribute(StringLookup.Lookup(20318), StringLookup.Lookup(20376)),
                    new XAttribute(StringLookup.Lookup(20371), StringLookup.Lookup(20365)),
                    new XAttribute(StringLookup.Lookup(20367), StringLookup.Lookup(20365)),
                    new XAttribute(StringLookup.Lookup(20361), string.Format(StringLookup.Lookup(20356), i + 1)),
                    text
            )));
            // Only the maximum text width is kept; rows are not summed.
            var textWidth = text.GetWidthInPixels();
            if (textWidth > indentedWidth)
                indentedWidth = textWidth;
        }
        // The cast truncates, so a widest row of 87.6 pixels yields width 87.
        width2Set = (int)indentedWidth;

        width = width2Set;
        // The sizing element sits at 0,0 with the computed width and height. The caller places the
        // whole group by adding a position attribute to the returned shape.
        var sizePreset = new XElement(StringLookup.Lookup(20453),
            new XAttribute(StringLookup.Lookup(20318), StringLookup.Lookup(20450)),
            new XAttribute(StringLookup.Lookup(20371), 0),
            new XAttribute(StringLookup.Lookup(20367), 0),
            new XAttribute(StringLookup.Lookup(20422), width),
            new XAttribute(StringLookup.Lookup(16444), height));

        // make up the shape
        var shape = new XElement(StringLookup.Lookup(20316), new XAttribute(StringLookup.Lookup(20318), StringLookup.Lookup(20477)),
            sizePreset,
            textBuilder);
        return shape;
    }

    private static long RoundToLong(double a)
    {
        return (long)Math.Round(a);
    }

    /// <summary>
    /// Places the compartment from BuildPropertyCompartment beside one connector end, chosen by
    /// takeLast. coordinates is a flat x,y,x,y list, so takeLast reads the final pair and otherwise
    /// the first pair. The out values receive the rounded intersection point from
    /// ComputeIntersectionIndex, not a size. When there is nothing to show, it returns null and
    /// both out values stay 0.
    /// </summary>
    private XElement BuildEndLabel(IMyProperty element, IMyGraphNode graphNode, List<double> coordinates, bool takeLast, out long bboxWidth, out long bboxHeight)
    {
        bboxWidth = bboxHeight = 0;
        double sizeX, sizeY;

        XElement shape = BuildPropertyCompartment(element, out var width2Set, out var height);

        if (shape != null)
        {
            sizeX = 0;
            sizeY = 0;
            var slope1x = takeLast ? coordinates[coordinates.Count-2] : coordinates[0];
            var slope1y = takeLast ? coordinates[coordinates.Count - 1] : coordinates[1];

            // The end point is rounded before finding which side of graphNode's bounding box it is
            // nearest to; the unrounded values are used for the offsets below.
            GeometryHelpers.Side bb = GeometryHelpers.GetNearestSide(RoundToLong(slope1x), RoundToLong(slope1y),
                graphNode.Left(), graphNode.Top(), graphNode.Right(), graphNode.Bottom());
            // Each side picks where the box's top-left corner goes relative to the end point.
            // Example: point (100,200), width 60, height 44. Top gives (40,178): the box is left
            // of the point and vertically centred. Right gives (100,178). Bottom gives (70,156):
            // the box is above the point and horizontally centred. Left gives (70,200). Any other
            // result leaves the corner at (0,0).
            switch (bb)
            {
                case GeometryHelpers.Side.Top:
                    sizeX = slope1x - width2Set;
                    sizeY = slope1y - height / 2d;
                    break;

                case GeometryHelpers.Side.Right:
                    sizeX = slope1x;
                    sizeY = slope1y - height / 2d;
                    break;

                case GeometryHelpers.Side.Bottom:
                    sizeX = slope1x - width2Set / 2d;
                    sizeY = slope1y - height;
                    break;

                case GeometryHelpers.Side.Left:
                    sizeX = slope1x - width2Set / 2d;
                    sizeY = slope1y;
                    break;
                default:
                    break;
            }

            // DiagramGenerator.atl gets the box's top-left corner here and its bottom-right corner
            // after the intersection. Both corners are truncated to long.
            DiagramGenerator.atl((long)sizeX, (long)sizeY);

            double intersectionX = 0;
            double intersectionY = 0;
            // The box is passed as left, top, right, bottom. The intersection outputs start at 0
            // and keep that value unless the helper writes them.
            GeometryHelpers.ComputeIntersectionIndex(coordinates.ToArray(), new double[] { sizeX, sizeY, sizeX + width2Set, sizeY + height }, takeLast, ref intersectionX, ref intersectionY);
            bboxWidth = RoundToLong(intersectionX);
            bboxHeight = RoundToLong(intersectionY);

            DiagramGenerator.atl((long)sizeX + width2Set, (long)sizeY + height);

            // The position is formatted with ToValidSvgDecimal so it is written in SVG-ready
            // decimal form.
            shape.Add(
                new XAttribute(
                    StringLookup.Lookup(16443), 
                    string.Format(StringLookup.Lookup(16429), 
                    sizeX.ToValidSvgDecimal(), 
                    sizeY.ToValidSvgDecimal())));
        }
        return shape;
    }

    /// <summary>
    /// Uses only the first and last points, so any intermediate bends are dropped. It returns
    /// start, a point 20 past the midpoint shifted 10 against the normal, a point 20 before it
    /// shifted 10 along the normal, and end. The two inner points mirror each other about the
    /// midpoint, so the middle segment crosses it. Example: (0,0) to (100,0) with normal (0,1)
    /// gives (70,-10) and (30,10). Coordinates are truncated to long.
    /// </summary>
    private static List<Tuple<long, long>> BuildRoutePoints(List<Tuple<long, long>> points)
    {
        double startX = points[0].Item1;
        double startY = points[0].Item2;
        double endX = points[points.Count - 1].Item1;
        double endY = points[points.Count - 1].Item2;
        var (unitX, unitY, length) = GeometryHelpers.GetUnitVectorAndLength(startX, startY, endX, endY);
        var (normalX, normalY) = GeometryHelpers.GetPerpendicularUnitVector(startX, startY, endX, endY);
        double halfLength = length / 2d;
        return new List<Tuple<long, long>>
        {
            Tuple.Create((long)startX, (long)startY),
            Tuple.Create((long)(startX + unitX * (halfLength + 20d) - 10d * normalX), (long)(startY + unitY * (halfLength + 20d) - 10d * normalY)),
            Tuple.Create((long)(startX + unitX * (halfLength - 20d) + 10d * normalX), (long)(startY + unitY * (halfLength - 20d) + 10d * normalY)),
            Tuple.Create((long)endX, (long)endY)
        };
    }

    /// <summary>
    /// Returns the first graph node accepted by NodeElementMatcher for element, or null when none
    /// is.
    /// </summary>
    IMyGraphNode FindGraphNode(IMyNamedElement element)
    {
        var matcher = new NodeElementMatcher();
        matcher.Target = element;
        return Diagram.GraphNodes.FirstOrDefault(matcher.MatchesElement);
    }
    /// <summary>
    /// Same search as FindGraphNode but with ElementLookupContext's matching rule, so the two can
    /// return different nodes.
    /// </summary>
    IMyGraphNode FindGraphNodeByElement(IMyNamedElement element)
    {
        var lookup = new ElementLookupContext();
        lookup.Element = element;
        return Diagram.GraphNodes.FirstOrDefault(lookup.MatchesElement);
    }

    /// <summary>
    /// A mutable coordinate pair that ToTuple converts into a Tuple for the route lists.
    /// </summary>
    private class AnchorPoint
    {
        public long X;
        public long Y;

        public AnchorPoint(long x, long y)
        {
            X = x;
            Y = y;
        }
    }

    [Serializable]
    private sealed partial class DelegateCache
    {
        /// <summary>
        /// Each static field caches a delegate bound to a method of Instance.
        /// SelectConveyedClassifierNames fills ClassifierLabelConverter with ??= on first use and
        /// reuses it afterwards. A field stays null until something assigns it.
        /// </summary>
        public static Func<ICollection<double>, bool> MultiPointPredicate;
        public static Func<AnchorPoint, Tuple<long, long>> PairToTupleConverter;
        public static Func<Tuple<long, long>, string> TupleToTextConverter;
        public static Func<IConnectionEnd, IMyNamedElement> ConnectionEndToElement;
        public static Func<IMyGraphEdge, IMyNamedElement> GraphEdgeToElement;
        public static Func<ITaggedValue, string> TaggedValueTextSelector;
        public static Func<ITaggedValue, string> TaggedValueLabelSelector;
        public static Func<XElement, bool> AttributeEndsWithPrimaryPredicate;
        public static Func<XElement, bool> AttributeEndsWithSecondaryPredicate;
        public static Func<XElement, bool> AttributeEndsWithTertiaryPredicate;
        public static Func<XElement, bool> AttributeEndsWithQuaternaryPredicate;
        public static Func<XElement, bool> AttributeEndsWithQuinaryPredicate;
        public static Func<ITaggedValue, string> TaggedValueTitleSelector;
        public static Func<ITaggedValue, string> TaggedValueKeySelector;
        public static Func<IMyClassifier, string> ClassifierNameConverter;
        public static Func<IMyGraphNode, bool> NoConnectionPredicate;
        public static Func<ITaggedValue, string> TaggedValueDisplaySelector;
        public static Func<ITaggedValue, string> TaggedValueNoteSelector;
        public static Func<ITaggedValue, string> TaggedValueTagSelector;
        public static Func<ITaggedValue, string> TaggedValueMarkSelector;
        public static Func<IMyClassifier, string> ClassifierLabelConverter;
        public static Func<IMyInformationFlow, IEnumerable<string>> ConveyedClassifierNamesConverter;
        public static Func<IConnectionEnd, IConnectable> ConnectionEndToConnectable;
        public static Func<ITaggedValue, string> TaggedValueRawSelector;
        public static Func<ITaggedValue, string> TaggedValueDataSelector;
        public static Func<ITaggedValue, string> TaggedValuePayloadSelector;
        public static Func<ITaggedValue, string> TaggedValueContentSelector;
        public static Func<IMyValueSpecification, string> ValueSpecificationTextConverter;
        public static Func<IMyParameter, string> ParameterTypeTextConverter;
        public static Func<IMyParameter, string> ParameterSignatureConverter;
        public static Func<IMyParameter, string> ParameterNameConverter;
        public static Func<IMyProperty, bool> PropertyKindOnePredicate;
        public static Func<IMyProperty, string> PropertyNameConverter;
        public static Func<ITaggedValue, string> TaggedValueBodySelector;
        public static Func<ITaggedValue, string> TaggedValueSlotOneSelector;
        public static Func<ITaggedValue, string> TaggedValueSlotTwoSelector;
        public static Func<ITaggedValue, string> TaggedValueSlotThreeSelector;

        /// <summary>
        /// The single instance that the cached delegates bind to; the methods keep no per-instance
        /// state.
        /// </summary>
        public static readonly DelegateCache Instance = new DelegateCache();

        /// <summary>
        /// True for two or more entries, so a single coordinate value does not count.
        /// </summary>
        internal bool HasMultiplePoints(ICollection<double> points)
        {
            return points.Count > 1;
        }

        internal Tuple<long, long> ToTuple(AnchorPoint point)
        {
            return Tuple.Create(point.X, point.Y);
        }

        /// <summary>
        /// Formats X before Y with a looked-up format string.
        /// </summary>
        internal string FormatTuple(Tuple<long, long> point)
        {
            return string.Format(StringLookup.Lookup(32108), point.Item1, point.Item2);
        }

        /// <summary>
        /// Returns null when the connected element is not an IMyNamedElement. GetConnectedElement
        /// returns it unfiltered.
        /// </summary>
        internal IMyNamedElement AsNamedElement(IConnectionEnd connectionEnd)
        {
            return connectionEnd.ConnectedElement as IMyNamedElement;
        }

        internal IMyNamedElement GetEdgeElement(IMyGraphEdge edge)
        {
            return edge.Element;
        }

        /// <summary>
        /// This and the other tagged-value selectors all return Value unchanged; only their names
        /// differ.
        /// </summary>
        internal string GetTaggedValueText(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        internal string GetTaggedValueLabel(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        /// <summary>
        /// True only when the attribute exists and its value ends with the looked-up suffix,
        /// compared case-insensitively under the invariant culture. A missing attribute gives
        /// false. The four sibling predicates follow the same rule with their own attribute name
        /// and suffix.
        /// </summary>
        internal bool AttributeEndsWithPrimary(XElement element)
        {
            XAttribute attribute = element.Attribute(StringLookup.Lookup(32100));
            return attribute != null && attribute.Value.EndsWith(StringLookup.Lookup(32103), StringComparison.InvariantCultureIgnoreCase);
        }

        internal bool AttributeEndsWithSecondary(XElement element)
        {
            XAttribute attribute = element.Attribute(StringLookup.Lookup(32093));
            return attribute != null && attribute.Value.EndsWith(StringLookup.Lookup(32088), StringComparison.InvariantCultureIgnoreCase);
        }

        internal bool AttributeEndsWithTertiary(XElement element)
        {
            XAttribute attribute = element.Attribute(StringLookup.Lookup(32075));
            return attribute != null && attribute.Value.EndsWith(StringLookup.Lookup(32070), StringComparison.InvariantCultureIgnoreCase);
        }

        internal bool AttributeEndsWithQuaternary(XElement element)
        {
            XAttribute attribute = element.Attribute(StringLookup.Lookup(32182));
            return attribute != null && attribute.Value.EndsWith(StringLookup.Lookup(32177), StringComparison.InvariantCultureIgnoreCase);
        }

        internal bool AttributeEndsWithQuinary(XElement element)
        {
            XAttribute attribute = element.Attribute(StringLookup.Lookup(32164));
            return attribute != null && attribute.Value.EndsWith(StringLookup.Lookup(32162), StringComparison.InvariantCultureIgnoreCase);
        }

        internal string GetTaggedValueKey(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        internal string GetTaggedValueTitle(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        internal string GetClassifierName(IMyClassifier classifier)
        {
            return classifier.Name;
        }

        /// <summary>
        /// True when the node has no Connection set.
        /// </summary>
        internal bool HasNoConnection(IMyGraphNode node)
        {
            return node.Connection == null;
        }

        internal string GetTaggedValueDisplay(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        internal string GetTaggedValueNote(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        internal string GetTaggedValueTag(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        internal string GetTaggedValueMark(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        internal IEnumerable<string> SelectConveyedClassifierNames(IMyInformationFlow flow)
        {
            // The first call stores the FormatClassifierLabel delegate, and later calls reuse it.
            // Names are produced lazily as the result is enumerated.
            return flow.ConveyedClassifiers.Select(ClassifierLabelConverter ??= Instance.FormatClassifierLabel);
        }

        /// <summary>
        /// Surrounds the stereotype name with the two looked-up strings when SurroundIfAny gets
        /// one. That result is then combined with the classifier name through JoinNonEmpty.
        /// </summary>
        internal string FormatClassifierLabel(IMyClassifier classifier)
        {
            return ContentExtensions.JoinNonEmpty(StringLookup.Lookup(32149),
                ContentExtensions.SurroundIfAny(ContentExtensions.GetStereotypeName(classifier), StringLookup.Lookup(32245), StringLookup.Lookup(32213)),
                classifier.Name);
        }

        internal IConnectable GetConnectedElement(IConnectionEnd connectionEnd)
        {
            return connectionEnd.ConnectedElement;
        }

        internal string GetTaggedValueRaw(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        internal string GetTaggedValueData(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        internal string GetTaggedValuePayload(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        internal string GetTaggedValueContent(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        internal string GetValueSpecificationText(IMyValueSpecification specification)
        {
            return specification.ValueString;
        }

        internal string GetParameterTypeText(IMyParameter parameter)
        {
            return parameter.TypeString();
        }

        /// <summary>
        /// Plain concatenation of name, separator and type string; a null Name adds nothing to the
        /// result.
        /// </summary>
        internal string FormatParameterSignature(IMyParameter parameter)
        {
            return parameter.Name + StringLookup.Lookup(32208) + parameter.TypeString();
        }

        internal string GetParameterName(IMyParameter parameter)
        {
            return parameter.Name;
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException when the property does not implement
        /// IMyPropertyExt. Otherwise the result is true only for PropertyKind value 1.
        /// </summary>
        internal bool IsKindOneProperty(IMyProperty property)
        {
            return ((IMyPropertyExt)property).PropertyKind == (PropertyKinds)1;
        }

        internal string GetPropertyName(IMyProperty property)
        {
            return property.Name;
        }

        internal string GetTaggedValueBody(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }
    }
}
