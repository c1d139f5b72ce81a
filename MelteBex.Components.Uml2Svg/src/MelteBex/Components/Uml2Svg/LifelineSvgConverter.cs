/*
 * Renders one lifeline against a time axis by appending elements to a given root: tick labels and
 * gridlines, then either a path that steps between state rows or a chain of value bars built from
 * the lifeline's occurrence specifications. RenderLifeline drives the whole process. It parses
 * execution spans from an owner property, merges spans that touch, and hands them to a TimeScale
 * that maps times to x coordinates, squeezing each finished span to a fixed gap.
 * BuildOccurrenceInfos pairs each occurrence with its successor, so each record knows its left and
 * right x and how both ends relate to spans. The remaining helpers turn those records into
 * markers, labels and path text, and only the lowest lifeline in the diagram also gets the axis
 * frame and axis labels.
 */
using System.Text;
using System.Xml.Linq;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using Microsoft.Extensions.Logging;

namespace MelteBex.Components.Uml2Svg;

/// <summary>
/// Holds no state of its own: each RenderLifeline call reads the node and model and writes only
/// into the passed root and BoundsTracker.
/// </summary>
internal class LifelineSvgConverter : DiagramConverterBase
{
    private const string CLifelineCreated = "M{0},{1} v6 v-12 v6 h11 h-10 l4,4 m-4,-4 l4,-4";
    private const string CLifelineDestroyed = "M{0},{1} v6 v-12 v6 h-11 h10 l-4,4 m4,-4 l-4,-4";

    public LifelineSvgConverter(ILoggerFactory loggerFactory, DiagramGenerator diagramGenerator) : base(
        loggerFactory, diagramGenerator)
    {
    }

    /// <summary>
    /// Works in a fixed order: read the time range and the gating tagged value, build the
    /// TimeScale, patch an existing grid element, draw the axis (bottom lifeline only), emit
    /// gridlines, then draw occurrences in one of two layouts. lifelineNode.Owner must hold the
    /// diagram properties and the sibling lifeline nodes, and elements are appended to root in the
    /// order they are created.
    /// </summary>
    public void RenderLifeline(IMyGraphNode lifelineNode, XElement root)
    {
        // A missing time range falls back to 0..100.
        var timeStart = lifelineNode.Owner.GetPropertyValue<int>(ResourceStrings.GetResourceString(20040), 0);
        var timeEnd = lifelineNode.Owner.GetPropertyValue<int>(ResourceStrings.GetResourceString(20057), 100);
        var lifelineShape = lifelineNode.Owner.GetPropertyValue(ResourceStrings.GetResourceString(20139), "");
        var lifeline = lifelineNode.Element;
        // Only the first tagged value with this name counts. A missing one becomes empty, fails
        // the prefix test below, and nothing is drawn.
        var timingMarkAttributeString = lifeline.GetTaggedValueByName(ResourceStrings.GetResourceString(20101))
            .Select(taggedValue => taggedValue.Value).FirstOrDefault() ?? string.Empty;
        if (!timingMarkAttributeString.StartsWith(ResourceStrings.GetResourceString(20196)))
        {
            return;
        }

        // The tenth character picks the layout: '0' selects stacked state rows and any other
        // character selects value bars. The tagged value must therefore be at least ten characters
        // long.
        var isBottomOrientation = timingMarkAttributeString[9] == '0';
        // Pixels per time unit: the node width, minus the 80-pixel origin passed to TimeScale,
        // spread over the range. A width of 1080 over 0..100 gives 1000 / 100 = 10.
        var lifelineTimingMarkInterval = (lifelineNode.Width() - 80L) / (double)(timeEnd - timeStart);
        // The tick step widens as units shrink: above 19.9 px every unit is marked, above 9.9 px
        // every 5th, otherwise every 10th. The 10 px example gives a step of 5.
        var markingStepInterval = lifelineTimingMarkInterval > 19.9 ? 1 : lifelineTimingMarkInterval > 9.9 ? 5 : 10;

        // Tick labels sit 16 pixels below the node.
        var baseY = (int)lifelineNode.Height() + 16;
        // Spans are parsed, sorted by start, merged where one ends exactly where the next starts,
        // and materialised once so TimeScale can index them.
        var allSortedSpans = ConsolidateAdjacentTimeBuckets(FilteredAndSortedExecutionSpecs(lifelineNode)).ToList();
        // TimeStart must be set before any GetX or ResolveX call, because every x is measured from
        // it; the initializer does that here.
        var timeScale = new TimeScale(80, 16, lifelineTimingMarkInterval, allSortedSpans) { TimeStart = timeStart };
        // The visible time line stops 2 pixels short of where timeEnd maps. With no spans and the
        // example numbers, GetX(100) is 1080, so the line ends at 1078.
        var timelineEnd = timeScale.GetX(timeEnd) - 2d;

        // If an element with this resource name already exists, it is widened to the time line
        // and, when the node has a fill colour, recoloured. Only attributes that already exist are
        // changed; none are added.
        var gridXElement = root.Descendants(ResourceStrings.GetResourceString(20206)).FirstOrDefault();
        if (gridXElement != null)
        {
            var xAttribute = gridXElement.Attribute(ResourceStrings.GetResourceString(20203));
            if (xAttribute != null)
            {
                xAttribute.SetValue(timelineEnd + 2d);
            }

            var lifelineBackgroundColor = lifelineNode.GetFillColor();
            if (!string.IsNullOrEmpty(lifelineBackgroundColor))
            {
                var lifelineBackgroundXWritableAttribute =
                    gridXElement.Attribute(ResourceStrings.GetResourceString(20209));
                if (lifelineBackgroundXWritableAttribute != null)
                {
                    lifelineBackgroundXWritableAttribute.SetValue(lifelineBackgroundColor);
                }
            }
        }

        // only the lowest lifeline of the diagram carries the time axis
        var bottomLifelineNode = lifelineNode.Owner.OwnedElements.OfType<IMyGraphNode>()
            .Where(node => node.Element is IMyLifeline)
            .MinBy(node => -node.Bottom());
        // MinBy on the negated bottom edge picks the node with the largest bottom, and on a tie
        // the first one in OwnedElements wins. Nodes are compared by Id, not by reference.
        var isBottomLifeline = bottomLifelineNode.Identifier.Id == lifelineNode.Identifier.Id;
        if (isBottomLifeline)
        {
            // Adds the axis frame element at the node height, reaching to the end of the time
            // line. The 19 it carries matches the extra 19 pixels given to BoundsTracker below the
            // node.
            root.Add(new XElement(
                ResourceStrings.GetResourceString(20206),
                new XAttribute(ResourceStrings.GetResourceString(20223), 0),
                new XAttribute(ResourceStrings.GetResourceString(20217), lifelineNode.Height()),
                new XAttribute(ResourceStrings.GetResourceString(20203), timelineEnd + 2d),
                new XAttribute(ResourceStrings.GetResourceString(20219), 19),
                new XAttribute(ResourceStrings.GetResourceString(20162), ResourceStrings.GetResourceString(20168))));
            BoundsTracker.UpdateBounds(lifelineNode.Right(), lifelineNode.Bottom() + 19L);
        }

        // Collects one gridline entry per visible tick. Every lifeline adds to it, but only the
        // bottom one also gets tick labels.
        var visibleYGridlinePoints = new StringBuilder();

        // Ticks run from timeStart up to, but not including, timeEnd; timeEnd gets its own label
        // after the loop.
        for (var time = timeStart; time < timeEnd; time += markingStepInterval)
        {
            // occurrencePosition tells where the tick falls against the collapsed spans. Ticks
            // inside a span all map to the span's start x.
            var position = timeScale.ResolveX(time, out var occurrencePosition, out _);
            var posString = position.ToValidSvgDecimal();

            if (isBottomLifeline)
            {
                // A tick on a span's end gets the fixed resource label instead of its number, and
                // no gridline. Its offset is 0 at time 1 and -8 otherwise.
                if (occurrencePosition == OccurrencePosition.End)
                {
                    root.Add(new XElement(
                        ResourceStrings.GetResourceString(20266),
                        new XAttribute(ResourceStrings.GetResourceString(20209), ResourceStrings.GetResourceString(20279)),
                        new XAttribute(ResourceStrings.GetResourceString(20223), posString),
                        new XAttribute(ResourceStrings.GetResourceString(20217), baseY),
                        new XAttribute(ResourceStrings.GetResourceString(20242), time == 1 ? 0 : -8),
                        new XAttribute(ResourceStrings.GetResourceString(20253), ResourceStrings.GetResourceString(20248)),
                        ResourceStrings.GetResourceString(20327)));
                }
                else
                {
                    // Ticks at a span start or inside a span are skipped, so a collapsed span
                    // shows no numbers; time 0 is kept even there. With span 20..30 and step 5,
                    // ticks 20 and 25 are skipped, 30 gets the end label, and 35 is drawn
                    // normally.
                    if (occurrencePosition != OccurrencePosition.None && time != 0)
                    {
                        continue;
                    }

                    root.Add(new XElement(
                        ResourceStrings.GetResourceString(20266),
                        new XAttribute(ResourceStrings.GetResourceString(20209), ResourceStrings.GetResourceString(20279)),
                        new XAttribute(ResourceStrings.GetResourceString(20223), posString),
                        new XAttribute(ResourceStrings.GetResourceString(20217), baseY),
                        time));
                    // Bottom-lifeline gridlines get 11 as the last format argument, while the
                    // other branch passes 5.
                    visibleYGridlinePoints.AppendFormat(ResourceStrings.GetResourceString(20323), posString,
                        lifelineNode.Height() - 5L, 11);
                }
            }
            else
            {
                // The same skip rule as on the bottom lifeline, so gridlines line up across
                // lifelines.
                if (occurrencePosition != OccurrencePosition.None && time != 0)
                {
                    continue;
                }

                visibleYGridlinePoints.AppendFormat(ResourceStrings.GetResourceString(20323), posString,
                    lifelineNode.Height() - 5L, 5);
            }
        }

        // Axis-wide labels: the optional shape text at x 4 and the timeEnd value at the end of the
        // time line, both on the tick row.
        if (isBottomLifeline)
        {
            if (lifelineShape != "")
            {
                root.Add(new XElement(
                    ResourceStrings.GetResourceString(20266),
                    new XAttribute(ResourceStrings.GetResourceString(20209), ResourceStrings.GetResourceString(20293)),
                    new XAttribute(ResourceStrings.GetResourceString(20223), 4),
                    new XAttribute(ResourceStrings.GetResourceString(20217), baseY),
                    lifelineShape));
            }

            root.Add(new XElement(
                ResourceStrings.GetResourceString(20266),
                new XAttribute(ResourceStrings.GetResourceString(20209), ResourceStrings.GetResourceString(20399)),
                new XAttribute(ResourceStrings.GetResourceString(20223), timelineEnd),
                new XAttribute(ResourceStrings.GetResourceString(20217), baseY),
                timeEnd.ToString()));
        }

        // All gridline entries go into one element, so an empty builder still yields an element
        // with an empty attribute.
        root.Add(new XElement(
            ResourceStrings.GetResourceString(20367),
            new XAttribute(ResourceStrings.GetResourceString(20209), ResourceStrings.GetResourceString(20372)),
            new XAttribute(ResourceStrings.GetResourceString(20382), visibleYGridlinePoints.ToString())));

        // State invariants are found on the lifeline's owner and matched to this lifeline by Id.
        // Their list order sets the row order.
        var stateInvariants = lifeline.Owner.OwnedElements.OfType<IMyStateInvariant>()
            .Where(stateInvariant => stateInvariant.Covered.Identifier.Id == lifeline.Identifier.Id)
            .ToList();
        // Occurrences are taken in the lifeline's own element order, which BuildOccurrenceInfos
        // treats as time order.
        var occurrences = lifeline.OwnedElements.OfType<IMyOccurrenceSpecification>().ToList();
        var occurrenceInfos = BuildOccurrenceInfos(occurrences, timeScale, timeEnd, timelineEnd);

        // State-row layout: one labelled row per invariant, and a single path that steps between
        // the rows.
        if (isBottomOrientation)
        {
            // Rows split the node height minus 10 into count + 1 slots. With height 110 and 4
            // invariants, rowHeight is 20 and the first row sits at 110 − 20 + 1 = 91, followed by
            // 71, 51 and 31.
            var rowHeight = (lifelineNode.Height() - 10L) / (double)(stateInvariants.Count + 1);
            var firstRowY = lifelineNode.Height() - rowHeight + rowHeight / 20d;
            // Maps a state name to its row's y text. Add throws on a duplicate state name, so
            // names must be unique per lifeline.
            var stateRows = new Dictionary<string, string>();
            var rowY = firstRowY;
            for (var invariantIndex = 0; invariantIndex < stateInvariants.Count; invariantIndex++)
            {
                var stateInvariant = stateInvariants[invariantIndex];
                var stateName = stateInvariant.Invariant.Specification.ValueString;
                var rowYString = rowY.ToValidSvgDecimal();
                stateRows.Add(stateName, rowYString);
                root.Add(new XElement(
                    ResourceStrings.GetResourceString(20376),
                    new XAttribute(ResourceStrings.GetResourceString(20378), stateInvariant.Invariant.Identifier.Id),
                    new XElement(
                        ResourceStrings.GetResourceString(20266),
                        new XAttribute(ResourceStrings.GetResourceString(20162), ResourceStrings.GetResourceString(20453)),
                        new XAttribute(ResourceStrings.GetResourceString(20209), ResourceStrings.GetResourceString(20456)),
                        new XAttribute(ResourceStrings.GetResourceString(20223), 40),
                        new XAttribute(ResourceStrings.GetResourceString(20217), rowYString),
                        stateName)));
                // Rows climb upward from the bottom slot.
                rowY -= rowHeight;
            }

            // previousInsideSpan and lastX carry the hidden-stretch state from one occurrence to
            // the next, so the path can resume at the marker where the hidden stretch began.
            var previousInsideSpan = false;
            string lastX = null;
            var statePath = new StringBuilder();
            for (var infoIndex = 0; infoIndex < occurrenceInfos.Count; infoIndex++)
            {
                var info = occurrenceInfos[infoIndex];
                // An occurrence whose name matches no invariant falls back to a fixed resource y
                // text.
                var stateY = stateRows.TryGetValue(info.Name, out var foundY)
                    ? foundY
                    : ResourceStrings.GetResourceString(19519);
                // insideSpan means both ends of this occurrence's interval lie at or within
                // collapsed spans. Such an interval gets no visible segment, labels or bar.
                var insideSpan = info.SpanPosition is OccurrencePosition.Start or OccurrencePosition.Through
                                 && info.MessageRole is OccurrencePosition.Through or OccurrencePosition.End;
                var left = info.Left;
                var right = info.Right;

                // The path opens at the first occurrence's left edge, on its own row.
                if (infoIndex == 0)
                {
                    statePath.AppendFormat(ResourceStrings.GetResourceString(19515), left.ToValidSvgDecimal(), stateY);
                }

                // Entering at a span start: the marker sits 4 pixels in, on the previous
                // occurrence's row, or on its own row for the first occurrence.
                if (info.SpanPosition == OccurrencePosition.Start)
                {
                    var markerX = (info.Left + 4d).ToValidSvgDecimal();
                    var markerY = infoIndex == 0
                        ? stateY
                        : stateRows.TryGetValue(occurrenceInfos[infoIndex - 1].Name, out var previousY)
                            ? previousY
                            : ResourceStrings.GetResourceString(19519);
                    root.Add(CreateMarker(markerX, markerY));
                    statePath.AppendFormat(ResourceStrings.GetResourceString(19553), markerX);
                }

                // An interval that starts outside all spans, but whose successor falls strictly
                // inside one, gets a marker 4 pixels past the start of that successor's span.
                if (info.SpanPosition == OccurrencePosition.None && info.MessageRole == OccurrencePosition.Through)
                {
                    var markerX = (timeScale.GetX(allSortedSpans[info.TargetLifelineIndex].Start) + 4d)
                        .ToValidSvgDecimal();
                    root.Add(CreateMarker(markerX, stateY));
                    statePath.AppendFormat(ResourceStrings.GetResourceString(19553), markerX);
                }

                string closingSegment = null;
                // The interval runs into a span: its marker sits 4 pixels short of the right edge,
                // on the next occurrence's row. The segment reaching it is kept in closingSegment
                // and appended only after this occurrence's own segment.
                if (info.MessageRole == OccurrencePosition.End)
                {
                    var markerX = (info.Right - 4d).ToValidSvgDecimal();
                    var markerY = infoIndex == occurrenceInfos.Count - 1
                        ? stateY
                        : stateRows.TryGetValue(occurrenceInfos[infoIndex + 1].Name, out var nextY)
                            ? nextY
                            : ResourceStrings.GetResourceString(19519);
                    root.Add(CreateMarker(markerX, markerY));
                    // An occurrence that itself sits on a span end needs only the one-coordinate
                    // form. Otherwise the two-coordinate form also carries the next row's y.
                    closingSegment = info.SpanPosition == OccurrencePosition.End
                        ? string.Format(ResourceStrings.GetResourceString(19553), markerX)
                        : string.Format(ResourceStrings.GetResourceString(19567), markerX, markerY);
                    // Remembered so the first visible occurrence after the span resumes the path
                    // from this x.
                    lastX = markerX;
                }

                // Starting inside a span with a successor outside all spans: the marker sits 4
                // pixels before the end of this occurrence's own span, on its own row.
                if (info.SpanPosition == OccurrencePosition.Through && info.MessageRole == OccurrencePosition.None)
                {
                    var markerX = (timeScale.GetX(allSortedSpans[info.LifelineIndex].End) - 4d).ToValidSvgDecimal();
                    root.Add(CreateMarker(markerX, stateY));
                    closingSegment = string.Format(ResourceStrings.GetResourceString(19567), markerX, stateY);
                    lastX = markerX;
                }

                // For a visible interval, the path is reconnected and drawn to the right edge, and
                // then the labels and span markers are added.
                if (!insideSpan)
                {
                    // After a hidden stretch, the path restarts from lastX on this row. Otherwise
                    // the single-argument form takes only this row's y.
                    if (previousInsideSpan)
                    {
                        statePath.AppendFormat(ResourceStrings.GetResourceString(19567), lastX, stateY);
                    }
                    else
                    {
                        statePath.AppendFormat(ResourceStrings.GetResourceString(19569), stateY);
                    }

                    statePath.AppendFormat(ResourceStrings.GetResourceString(19553), right.ToValidSvgDecimal());
                    AddObservationLabels(root, info, stateY, ResourceStrings.GetResourceString(19583));
                    AddDurationLabel(root, info, 24);
                    // Adds markers for every span lying wholly between this occurrence's time and
                    // the next one's. Each marker is 4 pixels inside its span end, plus 2 more
                    // when the span ends at timeEnd, matching the 2 pixels the time line stops
                    // short of timeEnd.
                    foreach (var span in allSortedSpans.Where(span =>
                                 info.StartIndex <= span.Start && !(span.End > info.EndIndex)))
                    {
                        var spanStartX = timeScale.GetX(span.Start) + 4d;
                        var spanEndX = timeScale.GetX(span.End) - 4d;
                        if (span.End == timeEnd)
                        {
                            spanEndX -= 2d;
                        }

                        root.Add(CreateMarker(spanStartX.ToValidSvgDecimal(), stateY));
                        root.Add(CreateMarker(spanEndX.ToValidSvgDecimal(), stateY));
                    }
                }

                if (closingSegment != null)
                {
                    statePath.Append(closingSegment);
                }

                previousInsideSpan = insideSpan;
            }

            // The state path is emitted as one element and the method returns, so the value-bar
            // code below runs only for the other orientation.
            root.Add(new XElement(
                ResourceStrings.GetResourceString(20367),
                new XAttribute(ResourceStrings.GetResourceString(20209), ResourceStrings.GetResourceString(20372)),
                new XAttribute(ResourceStrings.GetResourceString(20382), statePath.ToString())));
            return;
        }

        // Value-bar layout: each visible interval is a bar centred on the node's vertical middle,
        // truncated to an int.
        var middleY = (int)(lifelineNode.Height() / 2d);
        var valuePath = new StringBuilder();
        for (var infoIndex = 0; infoIndex < occurrenceInfos.Count; infoIndex++)
        {
            var info = occurrenceInfos[infoIndex];
            var insideSpan = info.SpanPosition is OccurrencePosition.Start or OccurrencePosition.Through
                             && info.MessageRole is OccurrencePosition.Through or OccurrencePosition.End;
            if (!insideSpan)
            {
                AddObservationLabels(root, info, middleY.ToString(), ResourceStrings.GetResourceString(19577));
                // Bar ends start out open; the rules below close them.
                var openLeft = true;
                var openRight = true;
                // The last occurrence, or the only one, closes its right end. The first occurrence
                // closes its left end.
                if (infoIndex == occurrenceInfos.Count - 1 || occurrenceInfos.Count == 1)
                {
                    openRight = false;
                }
                if (infoIndex == 0)
                {
                    openLeft = false;
                }

                // A bar that begins at or inside a span is closed on the left, and one that runs
                // into a span is closed on the right.
                if (info.SpanPosition is OccurrencePosition.Start or OccurrencePosition.Through)
                {
                    openLeft = false;
                }

                if (info.MessageRole is OccurrencePosition.Through or OccurrencePosition.End)
                {
                    openRight = false;
                }

                // Appends this bar's outline to the shared valuePath.
                AppendValueBar(info.Left, info.Right, middleY, openLeft, openRight, valuePath);
                AddDurationLabel(root, info, 24);
                // The occurrence name is placed at the bar centre, grouped under the occurrence's
                // Id.
                root.Add(new XElement(
                    ResourceStrings.GetResourceString(20376),
                    new XAttribute(ResourceStrings.GetResourceString(20378), info.Occurrence.Identifier.Id),
                    new XElement(
                        ResourceStrings.GetResourceString(20266),
                        new XAttribute(ResourceStrings.GetResourceString(20162), ResourceStrings.GetResourceString(20453)),
                        new XAttribute(ResourceStrings.GetResourceString(20209), ResourceStrings.GetResourceString(19524)),
                        new XAttribute(ResourceStrings.GetResourceString(20223), info.Center.ToValidSvgDecimal()),
                        new XAttribute(ResourceStrings.GetResourceString(20217), middleY),
                        info.Name)));
            }

            // Span markers use the same 4-pixel inset, and the extra 2 pixels at timeEnd, as in
            // the state layout. Here they cover every consolidated span rather than only those
            // inside this interval.
            foreach (var span in allSortedSpans)
            {
                var spanStartX = timeScale.GetX(span.Start) + 4d;
                var spanEndX = timeScale.GetX(span.End) - 4d;
                if (span.End == timeEnd)
                {
                    spanEndX -= 2d;
                }

                root.Add(CreateMarker(spanStartX.ToValidSvgDecimal(), middleY.ToString()));
                root.Add(CreateMarker(spanEndX.ToValidSvgDecimal(), middleY.ToString()));
            }
        }

        // The outlines of all value bars form one element.
        root.Add(new XElement(
            ResourceStrings.GetResourceString(20367),
            new XAttribute(ResourceStrings.GetResourceString(20209), ResourceStrings.GetResourceString(20372)),
            new XAttribute(ResourceStrings.GetResourceString(20382), valuePath.ToString())));
    }

    /// <summary>
    /// Builds one record per occurrence and fills each record's right side from its successor, so
    /// the list must be in time order. With span 20..30, 10 px per unit and times 0 and 25, the
    /// first record gets Left 80, Right 280 and MessageRole Through. The second gets Left 280 and,
    /// as the last, Right timelineEnd, with MessageRole taken from timeEnd.
    /// </summary>
    private static List<OccurrenceInfo> BuildOccurrenceInfos(List<IMyOccurrenceSpecification> occurrences,
        TimeScale timeScale, int timeEnd, double timelineEnd)
    {
        var occurrenceInfos = new List<OccurrenceInfo>();
        for (var occurrenceIndex = 0; occurrenceIndex < occurrences.Count; occurrenceIndex++)
        {
            var info = new OccurrenceInfo(occurrences[occurrenceIndex]);
            // A time observation name that is not an integer is treated as time 0.
            int.TryParse(info.TimeObservation.Name, out var time);
            info.StartIndex = time;
            info.Left = timeScale.ResolveX(time, out var spanPosition, out var spanIndex);
            info.SpanPosition = spanPosition;
            info.LifelineIndex = spanIndex;

            if (occurrenceIndex > 0)
            {
                var previous = occurrenceInfos[occurrenceIndex - 1];
                previous.EndIndex = info.StartIndex;
                previous.Right = info.Left;
                var previousStartsSpan =
                    previous.SpanPosition is OccurrencePosition.Start or OccurrencePosition.Through;
                // If the predecessor already starts at or inside a span and this occurrence starts
                // a span, the predecessor's right end is marked End. Otherwise the predecessor
                // copies where this occurrence falls.
                previous.MessageRole = previousStartsSpan && info.SpanPosition == OccurrencePosition.Start
                    ? OccurrencePosition.End
                    : info.SpanPosition;
                previous.TargetLifelineIndex = info.LifelineIndex;
            }

            occurrenceInfos.Add(info);
        }

        // The last record runs to timeEnd and the end of the time line. Its MessageRole tells
        // whether timeEnd itself lies in a span.
        if (occurrenceInfos.Count > 0)
        {
            var last = occurrenceInfos[occurrenceInfos.Count - 1];
            last.EndIndex = timeEnd;
            last.Right = timelineEnd;
            timeScale.ResolveX(timeEnd, out var endPosition, out var endSpanIndex);
            last.MessageRole = endPosition;
            last.TargetLifelineIndex = endSpanIndex;
        }

        return occurrenceInfos;
    }

    /// <summary>
    /// Parses the execution-span property: ':' separates entries, ',' separates start and end, and
    /// only entries ending with the resource suffix count. An empty property yields no spans. The
    /// result is lazy and ordered by start.
    /// </summary>
    private static IEnumerable<Span> FilteredAndSortedExecutionSpecs(
        IMyGraphNode lifelineGraphNodeViewModel)
    {
        var sortedExecutionSpecString =
            lifelineGraphNodeViewModel.Owner.GetPropertyValue(ResourceStrings.GetResourceString(31593), "");
        if (sortedExecutionSpecString == null)
        {
            return new List<Span>();
        }

        var sortedExecutionSpecArray = sortedExecutionSpecString.Split(new[] { ':' },
            StringSplitOptions.RemoveEmptyEntries);
        var sortedExecutionSpecsList = sortedExecutionSpecArray
            .Where(s => s.EndsWith(ResourceStrings.GetResourceString(19886)))
            .Select(s =>
            {
                // Only the first two comma fields are used; any later ones are ignored.
                var fromToList = s.Split(',');
                return new Span(fromToList[0], fromToList[1]);
            })
            .OrderBy(specElement => specElement.Start);
        return sortedExecutionSpecsList;
    }

    /// <summary>
    /// Merges spans that touch end-to-start, walking backward so a whole chain folds into its first
    /// span. For 10..20, 20..30 and 30..40, the second first becomes 20..40, then the first becomes
    /// 10..40, and the later two are dropped. Span objects are changed in place, the input must be
    /// sorted by start, and overlapping spans that do not meet exactly stay separate.
    /// </summary>
    private static IEnumerable<Span> ConsolidateAdjacentTimeBuckets(
        IEnumerable<Span> timeBucketPairsUnOrdered)
    {
        // Now, we can iterate back down the list with a pair of adjacent TBs
        //  If 2 TBs are adjacent, we can combine the TBs
        List<Span> chainedTimeBuckets = timeBucketPairsUnOrdered.ToList();
        var localIndex = chainedTimeBuckets.Count - 1;

        while (localIndex > 0)
        {
            if (chainedTimeBuckets[localIndex - 1].End == chainedTimeBuckets[localIndex].Start)
            {
                chainedTimeBuckets[localIndex - 1].End = chainedTimeBuckets[localIndex].End;
                // Mark the folded bucket to be skipped
                chainedTimeBuckets[localIndex].Start = -1;
            }

            localIndex -= 1;
        }

        // The filter is lazy; the caller's ToList fixes the result.
        return (chainedTimeBuckets).Where(specElement => specElement.Start > -1);
    }

    /// <summary>
    /// Writes up to two labels at the occurrence's left x on row y. The first is the change
    /// expression of its time observation's event, when that event is a change event; the second is
    /// the min/max text of its time constraint. The second label is shifted right by the measured
    /// width of the expression text, using an empty string when there is none.
    /// </summary>
    private static void AddObservationLabels(XElement root, OccurrenceInfo info, string y, string anchor)
    {
        var changeEvent = info.TimeObservation.Event as IMyChangeEvent;
        var changeExpression = changeEvent?.ChangeExpression;
        if (!string.IsNullOrEmpty(changeExpression?.ValueString))
        {
            root.Add(new XElement(
                ResourceStrings.GetResourceString(31573),
                new XAttribute(ResourceStrings.GetResourceString(31580), changeEvent.Identifier.Id),
                new XElement(
                    ResourceStrings.GetResourceString(31653),
                    new XAttribute(ResourceStrings.GetResourceString(31628), ResourceStrings.GetResourceString(31626)),
                    new XAttribute(ResourceStrings.GetResourceString(31645), ResourceStrings.GetResourceString(31643)),
                    new XAttribute(ResourceStrings.GetResourceString(30726), info.Left.ToValidSvgDecimal()),
                    new XAttribute(ResourceStrings.GetResourceString(30722), y),
                    new XAttribute(ResourceStrings.GetResourceString(30728), anchor),
                    changeExpression?.ValueString)));
        }

        // SingleOrDefault throws when the occurrence owns more than one time constraint.
        var timeConstraint = info.Occurrence.OwnedElements.OfType<IMyTimeConstraint>().SingleOrDefault();
        var timeInterval = timeConstraint?.Specification;
        var timing = timeInterval != null
            ? getTiming(timeInterval.Min?.Expression.ValueString, timeInterval.Max?.Expression.ValueString)
            : null;
        if (!string.IsNullOrEmpty(timing))
        {
            root.Add(new XElement(
                ResourceStrings.GetResourceString(31573),
                new XAttribute(ResourceStrings.GetResourceString(31580), timeInterval.Identifier.Id),
                new XElement(
                    ResourceStrings.GetResourceString(31653),
                    new XAttribute(ResourceStrings.GetResourceString(31628), ResourceStrings.GetResourceString(31626)),
                    new XAttribute(ResourceStrings.GetResourceString(31645), ResourceStrings.GetResourceString(31643)),
                    new XAttribute(ResourceStrings.GetResourceString(30726),
                        (info.Left + CoordinateExtensions.GetWidthInPixels(changeExpression?.ValueString ?? ""))
                        .ToValidSvgDecimal()),
                    new XAttribute(ResourceStrings.GetResourceString(30722), y),
                    new XAttribute(ResourceStrings.GetResourceString(30728), anchor),
                    timing)));
        }
    }

    /// <summary>
    /// x and y arrive as formatted text, so callers can pass the resource fallback y unchanged.
    /// </summary>
    private static XElement CreateMarker(string x, string y)
    {
        return new XElement(
            ResourceStrings.GetResourceString(31018),
            new XAttribute(ResourceStrings.GetResourceString(31031), ResourceStrings.GetResourceString(31037)),
            new XAttribute(ResourceStrings.GetResourceString(30983),
                string.Format(ResourceStrings.GetResourceString(30977), x, y)));
    }

    /// <summary>
    /// Draws the duration constraint's min/max text at the interval centre and height y. It is
    /// grouped under the interval's Id with two boundary lines at the left and right x. Nothing is
    /// added when there is no duration constraint or the timing text is empty.
    /// </summary>
    private static void AddDurationLabel(XElement root, OccurrenceInfo info, int y)
    {
        var intervalId = info.Interval?.Identifier.Id;
        var timing = info.Interval != null
            ? getTiming(info.Interval.Min.ValueString, info.Interval.Max.ValueString)
            : null;
        if (!string.IsNullOrEmpty(timing))
        {
            root.Add(new XElement(
                ResourceStrings.GetResourceString(31100),
                new XAttribute(ResourceStrings.GetResourceString(31102), intervalId),
                new XElement(
                    ResourceStrings.GetResourceString(31097),
                    new XAttribute(ResourceStrings.GetResourceString(31046), ResourceStrings.GetResourceString(31052)),
                    new XAttribute(ResourceStrings.GetResourceString(31063), ResourceStrings.GetResourceString(31069)),
                    new XAttribute(ResourceStrings.GetResourceString(31213), info.Center.ToValidSvgDecimal()),
                    new XAttribute(ResourceStrings.GetResourceString(31215), y),
                    timing),
                CreateBoundaryLine(info.Left, y, ResourceStrings.GetResourceString(31209)),
                CreateBoundaryLine(info.Right, y, ResourceStrings.GetResourceString(31192))));
        }
    }

    /// <summary>
    /// Exactly one of the four flag combinations runs. An open end uses points 4 pixels in from it
    /// (right − 4, left + 4) with offsets 4 and 10. When both ends are closed, two segments at y +
    /// 10 and y − 10 run from left to right. For left 100, right 200, y 50 with both ends open, the
    /// first format gets 100, 50, 4, 10, 196, 200, 50.
    /// </summary>
    private static void AppendValueBar(double left, double right, int y, bool openLeft, bool openRight,
        StringBuilder path)
    {
        if (openLeft & openRight)
        {
            path.AppendFormat(ResourceStrings.GetResourceString(32264), left.ToValidSvgDecimal(), y, 4, 10,
                (right - 4d).ToValidSvgDecimal(), right.ToValidSvgDecimal(), y);
            path.AppendFormat(ResourceStrings.GetResourceString(32361), -4, -10, (left + 4d).ToValidSvgDecimal(),
                left.ToValidSvgDecimal(), y);
        }

        if (!openLeft & openRight)
        {
            path.AppendFormat(ResourceStrings.GetResourceString(32321), left.ToValidSvgDecimal(), y + 10,
                (right - 4d).ToValidSvgDecimal(), right.ToValidSvgDecimal(), y);
            path.AppendFormat(ResourceStrings.GetResourceString(32345), -4, -10, left.ToValidSvgDecimal());
        }

        if (openLeft && !openRight)
        {
            path.AppendFormat(ResourceStrings.GetResourceString(32424), left.ToValidSvgDecimal(), y, 4, 10,
                right.ToValidSvgDecimal());
            path.AppendFormat(ResourceStrings.GetResourceString(32321), right.ToValidSvgDecimal(), y - 10,
                (left + 4d).ToValidSvgDecimal(), left.ToValidSvgDecimal(), y);
        }

        if (!openLeft && !openRight)
        {
            path.AppendFormat(ResourceStrings.GetResourceString(32384), left.ToValidSvgDecimal(), y + 10,
                right.ToValidSvgDecimal());
            path.AppendFormat(ResourceStrings.GetResourceString(32384), left.ToValidSvgDecimal(), y - 10,
                right.ToValidSvgDecimal());
        }
    }

    /// <summary>
    /// The two callers pass different formats for the left and right boundaries; each is filled
    /// with x and y.
    /// </summary>
    private static XElement CreateBoundaryLine(double x, double y, string format)
    {
        return new XElement(
            ResourceStrings.GetResourceString(32452),
            new XAttribute(ResourceStrings.GetResourceString(32470), ResourceStrings.GetResourceString(32476)),
            new XAttribute(ResourceStrings.GetResourceString(32516),
                string.Format(format, x.ToValidSvgDecimal(), y.ToValidSvgDecimal())));
    }

    /// <summary>
    /// Returns range text when min and max differ, and single-value text when they are equal and
    /// non-empty; otherwise it returns an empty string. Differing includes one value being null, so
    /// min "2" with max null still gives range text, while both null or both empty give an empty
    /// string.
    /// </summary>
    private static string getTiming(string min, string max)
    {
        if (min != max)
        {
            return string.Format(ResourceStrings.GetResourceString(32522), min, max);
        }

        if (!string.IsNullOrEmpty(min))
        {
            return string.Format(ResourceStrings.GetResourceString(32512), min);
        }

        return "";
    }

    /// <summary>
    /// Per-occurrence drawing record. StartIndex and EndIndex hold times, Left and Right the mapped
    /// x values. SpanPosition is where the occurrence's own time falls relative to spans, and
    /// MessageRole is where its successor's time, or timeEnd, falls. LifelineIndex and
    /// TargetLifelineIndex are the matching span indices, and -1 when the time is outside every
    /// span.
    /// </summary>
    private class OccurrenceInfo
    {
        public OccurrenceInfo(IMyOccurrenceSpecification occurrence)
        {
            Occurrence = occurrence;
            // Single throws unless the occurrence owns exactly one time observation, whose name is
            // parsed as the time.
            TimeObservation = occurrence.OwnedElements.OfType<IMyTimeObservation>().Single();
            // At most one duration constraint is allowed; its interval feeds AddDurationLabel.
            DurationConstraint = occurrence.OwnedElements.OfType<IMyDurationConstraint>().SingleOrDefault();
            Interval = DurationConstraint?.Specification;
        }

        public IMyOccurrenceSpecification Occurrence { get; }

        public IMyTimeObservation TimeObservation { get; }

        public IMyDurationConstraint DurationConstraint { get; }

        public IMyInterval Interval { get; }

        /// <summary>
        /// Also serves as the key into the state-row map in the state layout.
        /// </summary>
        public string Name => Occurrence.Name;

        public int StartIndex { get; set; }

        public int EndIndex { get; set; }

        public double Left { get; set; }

        public double Right { get; set; }

        public double Center => (Left + Right) / 2d;

        public OccurrencePosition SpanPosition { get; set; }

        public OccurrencePosition MessageRole { get; set; }

        public int LifelineIndex { get; set; }

        public int TargetLifelineIndex { get; set; }
    }

    /// <summary>
    /// A mutable pair of times. ConsolidateAdjacentTimeBuckets edits the fields in place and uses
    /// Start -1 as a deletion mark.
    /// </summary>
    private class Span
    {
        public int Start;
        public int End;

        public Span(string start, string end)
        {
            // An unparsable bound becomes int.MaxValue. An unparsable start sorts the span last,
            // and an unparsable end makes the span cover every later time.
            if (!int.TryParse(start, out Start))
            {
                Start = int.MaxValue;
            }

            if (!int.TryParse(end, out End))
            {
                End = int.MaxValue;
            }
        }
    }

    /// <summary>
    /// Maps times to x on a line that starts at coordinateOffset with timeScaleLength pixels per
    /// unit, where each span that has ended by a given time is squeezed to spanGap pixels.
    /// sortedSpans is searched in order, so the first span containing a time wins.
    /// </summary>
    private class TimeScale
    {
        private readonly int _spanGap;
        private readonly double _timeScaleLength;
        private readonly int _coordinateOffset;
        private readonly List<Span> _sortedSpans;
        /// <summary>
        /// The time that maps to coordinateOffset. It is 0 until set after construction.
        /// </summary>
        public int TimeStart;

        public TimeScale(int coordinateOffset, int spanGap, double timeScaleLength, List<Span> sortedSpans)
        {
            _coordinateOffset = coordinateOffset;
            _spanGap = spanGap;
            _timeScaleLength = timeScaleLength;
            _sortedSpans = sortedSpans;
        }

        public double GetX(int time)
        {
            return ResolveX(time, out _, out _);
        }

        /// <summary>
        /// With span 20..30, offset 80, 10 px per unit, gap 16 and TimeStart 0: time 25 is Through,
        /// snaps to 20 and gives 280. Time 30 is End, and because the span already counts as closed
        /// it gives 80 + 300 − 100 + 16 = 296. Time 100 gives 1080 − 100 + 16 = 996, so the span
        /// occupies 16 pixels.
        /// </summary>
        public double ResolveX(int time, out OccurrencePosition position, out int spanIndex)
        {
            spanIndex = -1;
            position = OccurrencePosition.None;
            // Both bounds are inclusive.
            var span = _sortedSpans.FirstOrDefault(pair => pair.Start <= time && !(time > pair.End));
            if (span != null)
            {
                // IndexOf finds this same object, since Span does not override equality.
                spanIndex = _sortedSpans.IndexOf(span);
                if (span.Start == time)
                {
                    position = OccurrencePosition.Start;
                }
                else if (span.End == time)
                {
                    position = OccurrencePosition.End;
                }
                else
                {
                    position = OccurrencePosition.Through;
                    // Every time strictly inside a span shares the span's start x.
                    time = span.Start;
                }
            }

            var drawPosition = _coordinateOffset + (time - TimeStart) * _timeScaleLength;
            // collapsed spans before this time only take a fixed gap
            var closedSpans = _sortedSpans.Where(pair => pair.End <= time).ToList();
            foreach (var closedSpan in closedSpans)
            {
                drawPosition -= (closedSpan.End - closedSpan.Start) * _timeScaleLength;
                drawPosition += _spanGap;
            }

            return drawPosition;
        }
    }

    /// <summary>
    /// Where a time falls against the collapsed spans: outside all of them, on a span's start,
    /// strictly inside one, or on its end. BuildOccurrenceInfos also sets End for an interval that
    /// runs from a span into the start of another.
    /// </summary>
    public enum OccurrencePosition
    {
        None = 0,
        Start = 1,
        Through = 2,
        End = 3,
    }
}
