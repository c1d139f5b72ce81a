/*
 * Turns one lifeline of a timetable-tagged diagram into XML drawing instructions appended to a
 * graph definition element: a shared time axis with ticks and labels, then either one row per
 * state invariant with a stepped path between rows, or a single band of value segments. Time spans
 * listed in an owner property as activation ranges are merged and collapsed by TimelineLayout to a
 * fixed 16 px gap, so every x position goes through that layout. RenderLifelineAndMessages drives
 * the work: it reads the owner's properties, builds the merged ranges and the layout, pairs
 * occurrence specifications through BuildOccurrences, and calls the static helpers to emit
 * elements. The renderer and the layout share one range list, so the range indices stored on each
 * OccurrenceInfo can index the renderer's list directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using MelteBex.Components.Uml2Svg;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using Microsoft.Extensions.Logging;

/// <summary>
/// Uses the base class's DiagramGenerator only to grow the diagram bounds when this lifeline draws
/// the shared time axis.
/// </summary>
internal class SequenceDiagramRenderer : DiagramComponentBase
{
	private const string ArrowPathStringPrefix6 = "M{0},{1} v6 v-12 v6 h11 h-10 l4,4 m-4,-4 l4,-4";
	private const string ArrowPathStringSuffix5 = "M{0},{1} v6 v-12 v6 h-11 h10 l-4,4 m4,-4 l-4,-4";
	public SequenceDiagramRenderer(ILoggerFactory loggerFactory, DiagramGenerator diagramGenerator) : base(loggerFactory, diagramGenerator) {}
	/// <summary>
	/// Appends all output to targetGraphDefinition; it also edits any timeaxis element already
	/// there. It returns without output unless the lifeline's first "timingDiagramSort" tagged
	/// value starts with "timetable".
	/// </summary>
	public void RenderLifelineAndMessages(IMyGraphNode sourceNode, XElement targetGraphDefinition) {
		// The owner's BeginTime and EndTime default to 0 and 100; an empty TimeUnit suppresses the
		// unit label.
		var beginTime = sourceNode.Owner.GetPropertyValue<int>("BeginTime", 0);
		var endTime = sourceNode.Owner.GetPropertyValue<int>("EndTime", 100);
		var timeUnit = sourceNode.Owner.GetPropertyValue<string>("TimeUnit", "");

		IMyNamedElement lifeline = sourceNode.Element;
		var timing = ((IMyNamedElementExt)lifeline).GetTaggedValueByName("timingDiagramSort").Select(e => e.Value).FirstOrDefault();
		if (timing == null)
		{
			timing = string.Empty;
		}
		if (!timing.StartsWith("timetable"))
		{
			return;
		}
		// The character right after the "timetable" prefix picks the rendering: '0' selects the
		// state-row branch below, any other character selects the value-band branch.
		var relativeTiming = timing[9] == '0';

		// Pixels per time unit over the node width less the 80 px left margin. Example: width 480,
		// times 0 to 100 give 400 / 100 = 4.
		var conversionScale = (double)(sourceNode.Width() - 80) / (endTime - beginTime);
		// Tick spacing widens as the scale shrinks: above 19.9 px per unit every unit gets a tick,
		// above 9.9 every 5 units, otherwise every 10; the example scale of 4 gives 10.
		var timeIncrement = conversionScale > 19.9 ? 1 : conversionScale > 9.9 ? 5 : 10;
		// Ticks sit 16 px below the node's height.
		var height = (int)sourceNode.Height() + 16;
		// Materialized once so the layout and the later settings[index] lookups see the same list
		// and indices.
		var settings = MergeActivationRanges(ReadActivationRanges(sourceNode)).ToList();
		// The first two arguments are the 80 px left margin and the 16 px width each collapsed
		// range keeps; OriginTime maps BeginTime to that margin.
		var firstRuler = new TimelineLayout(80, 16, conversionScale, settings) { OriginTime = beginTime };
		// The axis ends 2 px before the end time's position; BuildOccurrences uses this as the
		// last occurrence's right edge.
		var firstRulerAbsoluteX = firstRuler.ToPosition(endTime) - 2;
		// An existing timeaxis element gets this lifeline's axis end and, if the node has a fill
		// color, that color as its style.
		var timeaxisElement = targetGraphDefinition.Descendants("timeaxis").FirstOrDefault();
		if (timeaxisElement != null)
		{
			var endAbsoluteXAttr = timeaxisElement.Attribute("endAbsoluteX");
			if (endAbsoluteXAttr != null)
			{
				endAbsoluteXAttr.SetValue(firstRulerAbsoluteX + 2);
			}
			var timeunitFillcolor = sourceNode.GetFillColor();
			if (!string.IsNullOrEmpty(timeunitFillcolor))
			{
				var styleAttr = timeaxisElement.Attribute("style");
				if (styleAttr != null)
				{
					styleAttr.SetValue(timeunitFillcolor);
				}
			}
		}
		var childNodes = sourceNode.Owner.OwnedElements.OfType<IMyGraphNode>();
		// MinBy on the negated bottom picks the lifeline reaching lowest; only that one adds the
		// time axis, its ticks and its end labels.
		var longestTimeline = childNodes.Where(x => x.Element is IMyLifeline).MinBy(x => -x.Bottom());
		var ownIsLongest = longestTimeline.Guid == sourceNode.Guid;
		if (ownIsLongest)
		{
			targetGraphDefinition.Add(new XElement("timeaxis",
				new XAttribute("startAbsoluteX", 0),
				new XAttribute("startAbsoluteY", sourceNode.Height()),
				new XAttribute("endAbsoluteX", firstRulerAbsoluteX + 2),
				new XAttribute("unit", 19),
				new XAttribute("timeunit", "ns")
				));
			// Grows the diagram bounds 19 px below the node to make room for the axis.
			DiagramGenerator.ExtendBounds(sourceNode.Right(), sourceNode.Bottom() + 19);
		}
		var lifelineLabelRulerValues = new StringBuilder();
		// Stops before endTime; the end label is added after the loop.
		for (var time = beginTime; time < endTime; time += timeIncrement)
		{
			var absoluteX = firstRuler.ToPositionWithKind(time, out var rulerUnitStyle, out var rangeIndex);
			var sAbsoluteX = absoluteX.ToValidSvgDecimal();
			if (ownIsLongest)
			{
				// A tick that lands on the end of a collapsed range gets a special marker; its
				// absolutePos is 0 when time is 1 and -8 otherwise.
				if (rulerUnitStyle == EndpointKind.End)
				{
					targetGraphDefinition.Add(new XElement("line", new XAttribute("style", "timeaxisticks"), new XAttribute("startAbsoluteX", sAbsoluteX), new XAttribute("startAbsoluteY", height), new XAttribute("absolutePos", time == 1 ? 0 : -8), new XAttribute("pos", "after"), StringLookup.Lookup(27456)));
				}
				else
				{
					// Times at the start of or inside a collapsed range share one x position, so
					// they are skipped, except time 0.
					if (rulerUnitStyle != EndpointKind.None && time != 0)
					{
						continue;
					}
					targetGraphDefinition.Add(new XElement("line", new XAttribute("style", "timeaxisticks"), new XAttribute("startAbsoluteX", sAbsoluteX), new XAttribute("startAbsoluteY", height), time));
					lifelineLabelRulerValues.AppendFormat("<text style=\"timeaxislabels\" absoluteX=\"{0}\" absoluteY=\"{1}\" resizeWithSourceNode=\"yes\">{2}</text>",
						sAbsoluteX, sourceNode.Height() - 5, 11);
				}
			}
			else
			{
				// Other lifelines get the same filtering but only collect labels, no tick lines.
				if (rulerUnitStyle != EndpointKind.None && time != 0)
				{
					continue;
				}
				lifelineLabelRulerValues.AppendFormat("<text style=\"timeaxislabels\" absoluteX=\"{0}\" absoluteY=\"{1}\" resizeWithSourceNode=\"yes\">{2}</text>",
				sAbsoluteX, sourceNode.Height() - 5, 5);
			}
		}
		if (ownIsLongest)
		{
			if (timeUnit != "")
			{
				targetGraphDefinition.Add(new XElement("line", new XAttribute("style", "timeaxisticks"), new XAttribute("startAbsoluteX", 4), new XAttribute("startAbsoluteY", height), timeUnit));
			}
			// endTime is never reached by the loop, so its label is placed explicitly at the axis
			// end.
			targetGraphDefinition.Add(new XElement("line", new XAttribute("style", "timeaxisticks"), new XAttribute("startAbsoluteX", firstRulerAbsoluteX), new XAttribute("startAbsoluteY", height), endTime.ToString()));
		}
		// All collected label markup goes into one text element as a single attribute string.
		targetGraphDefinition.Add(new XElement("text",
			new XAttribute("style", "timeaxiscaption"),
			new XAttribute("value", lifelineLabelRulerValues.ToString())
			));

		// Only state invariants whose Covered lifeline has this lifeline's Guid count.
		var stateInvariants = lifeline.Owner.OwnedElements.OfType<IMyStateInvariant>().Where(s => s.Covered.Guid == lifeline.Guid).ToList();
		var specifications = lifeline.OwnedElements.OfType<IMyOccurrenceSpecification>().ToList();
		var occurrences = BuildOccurrences(specifications, firstRuler, endTime, firstRulerAbsoluteX);
		if (relativeTiming)
		{
			// Rows are spread evenly. Example: height 110 and 4 states give spacing 100 / 5 = 20;
			// the first row is at 110 - 20 + 1 = 91, then 71, 51, 31.
			var stateSpacing = (double)(sourceNode.Height() - 10) / (stateInvariants.Count + 1);
			var firstStateY = sourceNode.Height() - stateSpacing + stateSpacing / 20;
			var statePositions = new Dictionary<string, string>();
			var stateY = firstStateY;
			for (var i = 0; i < stateInvariants.Count; i++)
			{
				var stateInvariant = stateInvariants[i];
				var stateName = stateInvariant.Invariant.Specification.ValueString;
				var sStateY = stateY.ToValidSvgDecimal();
				// Two state invariants with the same specification text make Dictionary.Add throw.
				statePositions.Add(stateName, sStateY);
				targetGraphDefinition.Add(new XElement(StringLookup.Lookup(27614),
					new XAttribute(StringLookup.Lookup(27608), stateInvariant.Invariant.Guid),
					new XElement("line",
						new XAttribute("timeunit", StringLookup.Lookup(27611)),
						new XAttribute("style", StringLookup.Lookup(27598)),
						new XAttribute("startAbsoluteX", 40),
						new XAttribute("startAbsoluteY", sStateY),
						stateName)));
				// Each later state is drawn one row higher.
				stateY -= stateSpacing;
			}
			// These two values carry over between iterations: whether the previous occurrence lay
			// inside collapsed time, and the x of the last closing marker.
			var previousSpansGap = false;
			string lastAbsoluteX = null;
			var statePath = new StringBuilder();
			for (var i = 0; i < occurrences.Count; i++)
			{
				var occurrence = occurrences[i];
				// An occurrence whose name matches no state row falls back to a fixed looked-up y
				// value.
				var occurrenceY = statePositions.TryGetValue(occurrence.EventName, out var foundY) ? foundY : StringLookup.Lookup(27773);
				var startsInRange = occurrence.EndKind == EndpointKind.Start || occurrence.EndKind == EndpointKind.Middle;
				// True when the occurrence both starts and ends inside collapsed ranges; such an
				// occurrence gets no level segment of its own.
				var spansGap = startsInRange && (occurrence.SecondEndKind == EndpointKind.Middle || occurrence.SecondEndKind == EndpointKind.End);
				var top = occurrence.Top;
				var bottom = occurrence.Bottom;
				// The first occurrence opens the path at its left edge and row.
				if (i == 0)
				{
					statePath.AppendFormat(StringLookup.Lookup(27775), top.ToValidSvgDecimal(), occurrenceY);
				}
				// An occurrence starting exactly at a range start gets its marker 4 px right of
				// its left edge, at the previous occurrence's row (its own row if it is first).
				if (occurrence.EndKind == EndpointKind.Start)
				{
					var markerX = (occurrence.Top + 4).ToValidSvgDecimal();
					var markerY = i == 0 ? occurrenceY : statePositions.TryGetValue(occurrences[i - 1].EventName, out var previousY) ? previousY : StringLookup.Lookup(27773);
					targetGraphDefinition.Add(CreateTickMarker(markerX, markerY));
					statePath.AppendFormat(StringLookup.Lookup(27760), markerX);
				}
				// An occurrence that starts outside any range but ends inside one gets a marker 4
				// px right of that range's start; EndIndex names the range.
				if (occurrence.EndKind == EndpointKind.None && occurrence.SecondEndKind == EndpointKind.Middle)
				{
					var markerX = (firstRuler.ToPosition(settings[occurrence.EndIndex].Start) + 4).ToValidSvgDecimal();
					targetGraphDefinition.Add(CreateTickMarker(markerX, occurrenceY));
					statePath.AppendFormat(StringLookup.Lookup(27760), markerX);
				}
				string closingSegment = null;
				// Ending at a range end puts a marker 4 px left of the right edge at the next
				// occurrence's row. The closing segment is held back so it follows this
				// occurrence's own segments in the path.
				if (occurrence.SecondEndKind == EndpointKind.End)
				{
					var markerX = (occurrence.Bottom - 4).ToValidSvgDecimal();
					var nextY = i == occurrences.Count - 1 ? occurrenceY : statePositions.TryGetValue(occurrences[i + 1].EventName, out var followingY) ? followingY : StringLookup.Lookup(27773);
					targetGraphDefinition.Add(CreateTickMarker(markerX, nextY));
					closingSegment = occurrence.EndKind == EndpointKind.End
						? string.Format(StringLookup.Lookup(27760), markerX)
						: string.Format(StringLookup.Lookup(27758), markerX, nextY);
					lastAbsoluteX = markerX;
				}
				// Starting inside a range and ending outside all ranges: the marker goes 4 px left
				// of the end of the range named by StartIndex.
				if (occurrence.EndKind == EndpointKind.Middle && occurrence.SecondEndKind == EndpointKind.None)
				{
					var markerX = (firstRuler.ToPosition(settings[occurrence.StartIndex].End) - 4).ToValidSvgDecimal();
					targetGraphDefinition.Add(CreateTickMarker(markerX, occurrenceY));
					closingSegment = string.Format(StringLookup.Lookup(27758), markerX, occurrenceY);
					lastAbsoluteX = markerX;
				}
				if (!spansGap)
				{
					// After an occurrence in collapsed time the path continues from the last
					// closing marker; otherwise it only moves to this occurrence's row.
					if (previousSpansGap)
					{
						statePath.AppendFormat(StringLookup.Lookup(27758), lastAbsoluteX, occurrenceY);
					}
					else
					{
						statePath.AppendFormat(StringLookup.Lookup(27744), occurrenceY);
					}
					statePath.AppendFormat(StringLookup.Lookup(27760), bottom.ToValidSvgDecimal());
					AddEventLabels(targetGraphDefinition, occurrence, occurrenceY, StringLookup.Lookup(27869));
					AddDurationConstraint(targetGraphDefinition, occurrence, 24);
					// Only ranges lying wholly within this occurrence's time span get edge markers
					// on its row.
					foreach (var range in settings.Where(r => occurrence.StartTime <= r.Start && !(r.End > occurrence.EndTime)))
					{
						var rangeStartX = firstRuler.ToPosition(range.Start) + 4;
						var rangeEndX = firstRuler.ToPosition(range.End) - 4;
						// A range ending at endTime is pulled in 2 more px to match the axis end,
						// which sits 2 px before endTime's position.
						if (range.End == endTime)
						{
							rangeEndX -= 2;
						}
						targetGraphDefinition.Add(CreateTickMarker(rangeStartX.ToValidSvgDecimal(), occurrenceY));
						targetGraphDefinition.Add(CreateTickMarker(rangeEndX.ToValidSvgDecimal(), occurrenceY));
					}
				}
				if (closingSegment != null)
				{
					statePath.Append(closingSegment);
				}
				previousSpansGap = spansGap;
			}
			targetGraphDefinition.Add(new XElement("text",
				new XAttribute("style", "timeaxiscaption"),
				new XAttribute("value", statePath.ToString())
				));
			// Returning here keeps the value-band branch below from also running.
			return;
		}
		// The value band is drawn at half the node height.
		var halfHeight = (int)(sourceNode.Height() / 2d);
		var absoluteTickMarksValues = new StringBuilder();
		for (var i = 0; i < occurrences.Count; i++)
		{
			var occurrence = occurrences[i];
			var startsInRange = occurrence.EndKind == EndpointKind.Start || occurrence.EndKind == EndpointKind.Middle;
			var spansGap = startsInRange && (occurrence.SecondEndKind == EndpointKind.Middle || occurrence.SecondEndKind == EndpointKind.End);
			if (!spansGap)
			{
				AddEventLabels(targetGraphDefinition, occurrence, halfHeight.ToString(), StringLookup.Lookup(27971));
				var connectsLeft = true;
				var connectsRight = true;
				// A segment joins its left neighbour unless it is first or starts in a range, and
				// joins its right neighbour unless it is last, the only one, or ends in a range.
				if (i == occurrences.Count - 1 || occurrences.Count == 1)
				{
					connectsRight = false;
				}
				if (i == 0)
				{
					connectsLeft = false;
				}
				if (occurrence.EndKind == EndpointKind.Start || occurrence.EndKind == EndpointKind.Middle)
				{
					connectsLeft = false;
				}
				if (occurrence.SecondEndKind == EndpointKind.Middle || occurrence.SecondEndKind == EndpointKind.End)
				{
					connectsRight = false;
				}
				AppendValuePath(occurrence.Top, occurrence.Bottom, halfHeight, connectsLeft, connectsRight, absoluteTickMarksValues);
				AddDurationConstraint(targetGraphDefinition, occurrence, 24);
				targetGraphDefinition.Add(new XElement(StringLookup.Lookup(27614),
					new XAttribute(StringLookup.Lookup(27608), occurrence.Occurrence.Guid),
					new XElement("line",
						new XAttribute("timeunit", StringLookup.Lookup(27611)),
						new XAttribute("style", StringLookup.Lookup(28083)),
						new XAttribute("startAbsoluteX", occurrence.Center.ToValidSvgDecimal()),
						new XAttribute("startAbsoluteY", halfHeight),
						occurrence.EventName)));
			}
			// Every merged range gets markers 4 px inside both its edges at half height, using the
			// same 2 px correction at endTime.
			foreach (var range in settings)
			{
				var rangeStartX = firstRuler.ToPosition(range.Start) + 4;
				var rangeEndX = firstRuler.ToPosition(range.End) - 4;
				if (range.End == endTime)
				{
					rangeEndX -= 2;
				}
				targetGraphDefinition.Add(CreateTickMarker(rangeStartX.ToValidSvgDecimal(), halfHeight.ToString()));
				targetGraphDefinition.Add(CreateTickMarker(rangeEndX.ToValidSvgDecimal(), halfHeight.ToString()));
			}
		}
		targetGraphDefinition.Add(new XElement("text",
			new XAttribute("style", "timeaxiscaption"),
			new XAttribute("value", absoluteTickMarksValues.ToString())
			));
	}
	/// <summary>
	/// Pairs occurrence specifications in list order: each one's start time and left x come from
	/// its time observation, and its end time and right x from the next one's start. The last one
	/// ends at endTime and at axisEnd.
	/// </summary>
	private static List<OccurrenceInfo> BuildOccurrences(List<IMyOccurrenceSpecification> specifications, TimelineLayout layout, int endTime, double axisEnd)
	{
		var result = new List<OccurrenceInfo>();
		for (var i = 0; i < specifications.Count; i++)
		{
			var current = new OccurrenceInfo(specifications[i]);
			// The time observation's name is parsed as the start time; a name that is not an
			// integer gives 0.
			int.TryParse(current.TimeObservation.Name, out var startTime);
			current.StartTime = startTime;
			current.Top = layout.ToPositionWithKind(startTime, out var kind, out var index);
			current.EndKind = kind;
			current.StartIndex = index;
			if (i > 0)
			{
				var previous = result[i - 1];
				previous.EndTime = current.StartTime;
				previous.Bottom = current.Top;
				var previousStartsInRange = previous.EndKind == EndpointKind.Start || previous.EndKind == EndpointKind.Middle;
				// If the previous occurrence started inside a range and this one starts at a range
				// start, the previous one counts as ending at a range end; otherwise it takes this
				// one's start kind.
				previous.SecondEndKind = previousStartsInRange && current.EndKind == EndpointKind.Start ? EndpointKind.End : current.EndKind;
				previous.EndIndex = current.StartIndex;
			}
			result.Add(current);
		}
		if (result.Count > 0)
		{
			var last = result[result.Count - 1];
			last.EndTime = endTime;
			last.Bottom = axisEnd;
			// Only the kind and range index of endTime are used; the position comes from axisEnd.
			layout.ToPositionWithKind(endTime, out var lastKind, out var lastIndex);
			last.SecondEndKind = lastKind;
			last.EndIndex = lastIndex;
		}
		return result;
	}
	/// <summary>
	/// Reads the owner property named by the lookup, with "" as the default. The result is sorted
	/// by start and lazily evaluated.
	/// </summary>
	private static IEnumerable<ActivationRange> ReadActivationRanges(IMyGraphNode sourceNode)
	{
		var value = sourceNode.Owner.GetPropertyValue<string>(StringLookup.Lookup(25357), "");
		if (value == null)
		{
			return new List<ActivationRange>();
		}
		// Segments are separated by ':'; only those ending in "MaxRange" are kept.
		var segments = value.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
		return segments
			.Where(s => s.EndsWith("MaxRange"))
			.Select(s =>
			{
				// The text before the first comma is the start and the text after it up to the
				// next comma is the end; a kept segment needs at least one comma.
				var values = s.Split(',');
				return new ActivationRange(values[0], values[1]);
			})
			.OrderBy(r => r.Start);
	}
	/// <summary>
	/// Joins ranges whose end equals the next one's start, walking backwards so chains collapse
	/// into the first range. Example: [10,20], [20,30], [30,40] become [10,40]. Overlapping ranges
	/// that do not touch exactly stay separate. The ActivationRange objects are modified in place.
	/// </summary>
	private static IEnumerable<ActivationRange> MergeActivationRanges(IEnumerable<ActivationRange> ranges)
	{
		var list = ranges.ToList();
		for (var i = list.Count - 1; i > 0; i--)
		{
			if (list[i - 1].End == list[i].Start)
			{
				list[i - 1].End = list[i].End;
				// A start of -1 marks the absorbed range for removal.
				list[i].Start = -1;
			}
		}
		// The filter also drops any range whose parsed start is negative.
		return list.Where(r => r.Start > -1);
	}
	/// <summary>
	/// Emits up to two labels at the occurrence's left edge: the change event's expression, then
	/// the time constraint's range text shifted right by that expression's pixel width so the two
	/// do not overlap.
	/// </summary>
	private static void AddEventLabels(XElement target, OccurrenceInfo occurrence, string absoluteY, string anchor)
	{
		var changeEvent = occurrence.TimeObservation.Event as IMyChangeEvent;
		var changeExpression = changeEvent?.ChangeExpression;
		if (!string.IsNullOrEmpty(changeExpression?.ValueString))
		{
			target.Add(new XElement(StringLookup.Lookup(25446),
				new XAttribute(StringLookup.Lookup(25437), changeEvent.Guid),
				new XElement(StringLookup.Lookup(25432),
					new XAttribute(StringLookup.Lookup(25424), StringLookup.Lookup(25525)),
					new XAttribute(StringLookup.Lookup(25512), StringLookup.Lookup(25510)),
					new XAttribute(StringLookup.Lookup(25558), occurrence.Top.ToValidSvgDecimal()),
					new XAttribute(StringLookup.Lookup(25552), absoluteY),
					new XAttribute(StringLookup.Lookup(25554), anchor),
					changeExpression.ValueString)));
		}
		// SingleOrDefault throws if the occurrence owns more than one time constraint.
		var timeConstraint = occurrence.Occurrence.OwnedElements.OfType<IMyTimeConstraint>().SingleOrDefault();
		var timeInterval = timeConstraint?.Specification;
		var rangeText = timeInterval != null
			? FormatRange(timeInterval.Min?.Expression.ValueString, timeInterval.Max?.Expression.ValueString)
			: null;
		if (!string.IsNullOrEmpty(rangeText))
		{
			var changeText = changeExpression?.ValueString ?? "";
			target.Add(new XElement(StringLookup.Lookup(25446),
				new XAttribute(StringLookup.Lookup(25437), timeInterval.Guid),
				new XElement(StringLookup.Lookup(25432),
					new XAttribute(StringLookup.Lookup(25424), StringLookup.Lookup(25525)),
					new XAttribute(StringLookup.Lookup(25512), StringLookup.Lookup(25510)),
					new XAttribute(StringLookup.Lookup(25558), (occurrence.Top + CoordinateExtensions.GetWidthInPixels(changeText)).ToValidSvgDecimal()),
					new XAttribute(StringLookup.Lookup(25552), absoluteY),
					new XAttribute(StringLookup.Lookup(25554), anchor),
					rangeText)));
		}
	}
	/// <summary>
	/// Builds one small marker element; its coordinates are formatted into a single attribute.
	/// </summary>
	private static XElement CreateTickMarker(string absoluteX, string absoluteY)
	{
		return new XElement(StringLookup.Lookup(25689),
			new XAttribute(StringLookup.Lookup(25676), StringLookup.Lookup(25674)),
			new XAttribute(StringLookup.Lookup(25788), string.Format(StringLookup.Lookup(25790), absoluteX, absoluteY)));
	}
	/// <summary>
	/// Adds a labelled span only when the occurrence has a duration interval with non-empty range
	/// text: the label at the centre and one arrow at each edge, all at absoluteY.
	/// </summary>
	private static void AddDurationConstraint(XElement target, OccurrenceInfo occurrence, int absoluteY)
	{
		var intervalGuid = occurrence.Interval?.Guid;
		var rangeText = occurrence.Interval != null
			? FormatRange(occurrence.Interval.Min.ValueString, occurrence.Interval.Max.ValueString)
			: null;
		if (!string.IsNullOrEmpty(rangeText))
		{
			target.Add(new XElement(StringLookup.Lookup(25737),
				new XAttribute(StringLookup.Lookup(25739), intervalGuid),
				new XElement(StringLookup.Lookup(25734),
					new XAttribute(StringLookup.Lookup(25731), StringLookup.Lookup(25849)),
					new XAttribute(StringLookup.Lookup(25836), StringLookup.Lookup(25834)),
					new XAttribute(StringLookup.Lookup(25882), occurrence.Center.ToValidSvgDecimal()),
					new XAttribute(StringLookup.Lookup(25876), absoluteY),
					rangeText),
				CreateArrow(occurrence.Top, absoluteY, StringLookup.Lookup(25878)),
				CreateArrow(occurrence.Bottom, absoluteY, StringLookup.Lookup(25957))));
		}
	}
	/// <summary>
	/// Appends one segment of the value band. Exactly one of the four flag combinations runs, each
	/// with two appends; ends that connect are drawn with 4 px horizontal and 10 px vertical
	/// offsets, while open ends use two straight lines at absoluteY + 10 and absoluteY - 10.
	/// </summary>
	private static void AppendValuePath(double startX, double endX, int absoluteY, bool connectsLeft, bool connectsRight, StringBuilder path)
	{
		if (connectsLeft & connectsRight)
		{
			path.AppendFormat(StringLookup.Lookup(26037), startX.ToValidSvgDecimal(), absoluteY, 4, 10, (endX - 4).ToValidSvgDecimal(), endX.ToValidSvgDecimal(), absoluteY);
			path.AppendFormat(StringLookup.Lookup(26006), -4, -10, (startX + 4).ToValidSvgDecimal(), startX.ToValidSvgDecimal(), absoluteY);
		}
		if (!connectsLeft & connectsRight)
		{
			path.AppendFormat(StringLookup.Lookup(26110), startX.ToValidSvgDecimal(), absoluteY + 10, (endX - 4).ToValidSvgDecimal(), endX.ToValidSvgDecimal(), absoluteY);
			path.AppendFormat(StringLookup.Lookup(26086), -4, -10, startX.ToValidSvgDecimal());
		}
		if (connectsLeft && !connectsRight)
		{
			path.AppendFormat(StringLookup.Lookup(26069), startX.ToValidSvgDecimal(), absoluteY, 4, 10, endX.ToValidSvgDecimal());
			path.AppendFormat(StringLookup.Lookup(26110), endX.ToValidSvgDecimal(), absoluteY - 10, (startX + 4).ToValidSvgDecimal(), startX.ToValidSvgDecimal(), absoluteY);
		}
		if (!connectsLeft && !connectsRight)
		{
			path.AppendFormat(StringLookup.Lookup(26173), startX.ToValidSvgDecimal(), absoluteY + 10, endX.ToValidSvgDecimal());
			path.AppendFormat(StringLookup.Lookup(26173), startX.ToValidSvgDecimal(), absoluteY - 10, endX.ToValidSvgDecimal());
		}
	}
	/// <summary>
	/// pathFormat receives the x and y as SVG decimals in slots 0 and 1.
	/// </summary>
	private static XElement CreateArrow(double absoluteX, double absoluteY, string pathFormat)
	{
		return new XElement(StringLookup.Lookup(26156),
			new XAttribute(StringLookup.Lookup(26153), StringLookup.Lookup(26151)),
			new XAttribute(StringLookup.Lookup(26137), string.Format(pathFormat, absoluteX.ToValidSvgDecimal(), absoluteY.ToValidSvgDecimal())));
	}
	/// <summary>
	/// Equal bounds give a single-value label, or "" when both are null or empty; different bounds,
	/// including one null, use the two-value format.
	/// </summary>
	private static string FormatRange(string min, string max)
	{
		if (min == max)
		{
			if (!string.IsNullOrEmpty(min))
			{
				return string.Format(StringLookup.Lookup(26139), min);
			}
			return "";
		}
		return string.Format(StringLookup.Lookup(26131), min, max);
	}
	/// <summary>
	/// Mutable per-occurrence record filled in by BuildOccurrences; the start fields are set first
	/// and the end fields only once the next occurrence or the axis end is known.
	/// </summary>
	private class OccurrenceInfo
	{
		private readonly IMyOccurrenceSpecification source;
		private readonly IMyTimeObservation destination;
		private readonly IMyDurationConstraint myDurationConstraint;
		private readonly IMyInterval whenObservation;
		private int validFrom;
		private int validTo;
		private double startAbsoluteX;
		private double endAbsoluteX;
		private EndpointKind arrowType1;
		private EndpointKind arrowType2;
		private int sourceLifelineNumber;
		private int destinationLifelineNumber;
		public OccurrenceInfo(IMyOccurrenceSpecification source)
		{
			this.source = source;
			// Single throws unless the specification owns exactly one time observation.
			destination = source.OwnedElements.OfType<IMyTimeObservation>().Single();
			// The duration constraint is optional; at most one is allowed.
			myDurationConstraint = source.OwnedElements.OfType<IMyDurationConstraint>().SingleOrDefault();
			whenObservation = myDurationConstraint?.Specification;
		}
		public IMyOccurrenceSpecification Occurrence
		{
			get
			{
				return source;
			}
		}
		public IMyTimeObservation TimeObservation
		{
			get
			{
				return destination;
			}
		}
		public IMyDurationConstraint DurationConstraint
		{
			get
			{
				return myDurationConstraint;
			}
		}
		public IMyInterval Interval
		{
			get
			{
				return whenObservation;
			}
		}
		public string EventName
		{
			get
			{
				return Occurrence.Name;
			}
		}
		public int StartTime
		{
			get
			{
				return validFrom;
			}
			set
			{
				validFrom = value;
			}
		}
		public int EndTime
		{
			get
			{
				return validTo;
			}
			set
			{
				validTo = value;
			}
		}
		/// <summary>
		/// Top and Bottom hold the left and right x positions, not vertical coordinates.
		/// </summary>
		public double Top
		{
			get
			{
				return startAbsoluteX;
			}
			set
			{
				startAbsoluteX = value;
			}
		}
		public double Bottom
		{
			get
			{
				return endAbsoluteX;
			}
			set
			{
				endAbsoluteX = value;
			}
		}
		public double Center
		{
			get
			{
				return (Top + Bottom) / 2;
			}
		}
		/// <summary>
		/// EndKind describes the start time and SecondEndKind the end time, relative to the
		/// collapsed ranges.
		/// </summary>
		public EndpointKind EndKind
		{
			get
			{
				return arrowType1;
			}
			set
			{
				arrowType1 = value;
			}
		}
		public EndpointKind SecondEndKind
		{
			get
			{
				return arrowType2;
			}
			set
			{
				arrowType2 = value;
			}
		}
		/// <summary>
		/// Indexes into the shared range list, or -1 when that time lies in no range.
		/// </summary>
		public int StartIndex
		{
			get
			{
				return sourceLifelineNumber;
			}
			set
			{
				sourceLifelineNumber = value;
			}
		}
		public int EndIndex
		{
			get
			{
				return destinationLifelineNumber;
			}
			set
			{
				destinationLifelineNumber = value;
			}
		}
	}
	/// <summary>
	/// Its public fields are changed in place by MergeActivationRanges.
	/// </summary>
	private class ActivationRange
	{
		public int Start;
		public int End;
		public ActivationRange(string fromValue, string toValue)
		{
			// A bound that is not an integer becomes int.MaxValue.
			if (!int.TryParse(fromValue, out Start))
			{
				Start = int.MaxValue;
			}
			if (!int.TryParse(toValue, out End))
			{
				End = int.MaxValue;
			}
		}
	}
	/// <summary>
	/// Maps times to x positions and squeezes every range to the fixed width passed as height. The
	/// range list must be sorted and merged, since lookups take the first range that contains a
	/// time.
	/// </summary>
	private class TimelineLayout
	{
		private readonly int beginTime;
		private readonly double conversionScale;
		private readonly int height;
		private readonly List<ActivationRange> settings;
		/// <summary>
		/// Set after construction; it is the time drawn at the left margin.
		/// </summary>
		public int OriginTime;
		public TimelineLayout(int beginTime, int height, double conversionScale, List<ActivationRange> settings)
		{
			this.beginTime = beginTime;
			this.height = height;
			this.conversionScale = conversionScale;
			this.settings = settings;
		}
		public double ToPosition(int moment)
		{
			EndpointKind unit;
			int index;
			return ToPositionWithKind(moment, out unit, out index);
		}
		/// <summary>
		/// Times inside a range snap to its start, and a range end lies exactly height px past its
		/// start. Example: scale 4, origin 0, margin 80, range 20–50: time 20 gives 160, 35 gives
		/// 160, 50 gives 176, and 60 gives 80 + 240 - 120 + 16 = 216.
		/// </summary>
		public double ToPositionWithKind(int moment, out EndpointKind type, out int index)
		{
			index = -1;
			type = EndpointKind.None;
			var setting = settings.FirstOrDefault(r => r.Start <= moment && !(moment > r.End));
			if (setting != null)
			{
				index = settings.IndexOf(setting);
				if (setting.Start == moment)
				{
					type = EndpointKind.Start;
				}
				else if (setting.End == moment)
				{
					type = EndpointKind.End;
				}
				else
				{
					type = EndpointKind.Middle;
					moment = setting.Start;
				}
			}
			double ret2 = beginTime + (moment - OriginTime) * conversionScale;
			// Every range ending at or before the time has its real span removed and the fixed gap
			// added back.
			List<ActivationRange> usedRanges = settings.Where(r => r.End <= moment).ToList();
			foreach (ActivationRange r in usedRanges)
			{
				ret2 -= (r.End - r.Start) * conversionScale;
				ret2 += height;
			}
			return ret2;
		}
	}
	/// <summary>
	/// Where a time lies relative to the collapsed ranges: outside all of them, at a range start,
	/// strictly inside one, or at a range end.
	/// </summary>
	public enum EndpointKind
	{
		None = 0,
		Start = 1,
		Middle = 2,
		End = 3
	}
}
