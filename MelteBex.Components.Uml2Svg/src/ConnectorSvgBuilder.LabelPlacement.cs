/*
 * Builds the SVG elements for connector labels and works out where they go along a connector's
 * polyline. BuildLabelElement wraps the text in a foreignObject holding an XHTML span, positions
 * it from style offsets and grows BoundsTracker to cover the label's box. CalculateLabelAnchor and
 * PlaceEdgeLabel each derive an anchor point from the list of bend points.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Xml.Linq;
using MelteBex.Components.ConfigurationStore;
using MelteBex.Components.EAShapeScript2Svg;
using MelteBex.Components.Uml2Svg;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.WeltaTro.MetaData;
using Microsoft.Extensions.Logging;
using SkiaSharp;

internal partial class ConnectorSvgBuilder : DiagramConverterBase
{
	private XElement BuildLabelElement(string text, string labelStyleKey, Dictionary<string, string> values, long left, long top, bool secondLine = false)
	{
		var subValues = values.GetSubPropValues(labelStyleKey);
		var dx = subValues.GetValueInt("labelOffsetX", 0);
		var dy = subValues.GetValueInt("labelOffsetY", 0);
		// The style width is widened by 30%, so a style width of 100 gives a box 130 wide.
		var width = (int)(subValues.GetValueInt("eaStyleWidth", 0) * 1.3f);
		var height = subValues.GetValueInt("eaStyleHeight", 0);
		// For a second line, x is moved left by the text's measured pixel width.
		var x = left + dx - (secondLine ? (int)text.GetWidthInPixels() : 0);
		var y = top + dy;
		// Both the top-left and bottom-right corners are recorded so the tracked bounds cover the
		// whole label box.
		BoundsTracker.UpdateBounds(x, y);
		BoundsTracker.UpdateBounds(x + width, y + height);
		if (!subValues.TryGetValue("eaStyleTextAlign", out var textAlign)) textAlign = "Left";
		// The parse result is ignored, so an alignment that doesn't parse leaves align at Kind's
		// default value.
		_ = Enum.TryParse(textAlign, out Kind align);
		return new XElement("foreignObject",
			new XAttribute("width", width),
			new XAttribute("height", height),
			new XAttribute("transform", $"translate({x} {y})"),
			new XElement(DiagramGenerator.XHtmlNs + "div",
				new XAttribute("style", "background-color: transparent;"),
				new XElement(DiagramGenerator.XHtmlNs + "span",
					new XAttribute("style", $"color: black; text-align: {align}; line-height: 125%;"),
					text)
			)
		);
	}

	private static void CalculateLabelAnchor(List<Tuple<long,long>> points, out long centerX, out long centerY, bool forBox)
	{
		if (points.Count == 2)
		{
			var firstPoint = points[0];
			var lastPoint = points[1];
			// With a single segment from (0,0) to (100,40), forBox gives (75,30) and otherwise
			// (25,10).
			centerX = firstPoint.Item1 + (long)((lastPoint.Item1 - firstPoint.Item1) * (forBox ? 0.75 : 0.25));
			centerY = firstPoint.Item2 + (long)((lastPoint.Item2 - firstPoint.Item2) * (forBox ? 0.75 : 0.25));
			return;
		}

		// With more points, the anchor is the midpoint of the last segment for a box, or of the
		// first segment otherwise.
		var beforeIndex = forBox ? points.Count - 2 : 0; // if so use the next last position, else the first one
		var before = points[beforeIndex];
		var after = points[beforeIndex + 1];
		centerX = before.Item1 + (long)((after.Item1 - before.Item1) * 0.5d);
		centerY = before.Item2 + (long)((after.Item2 - before.Item2) * 0.5d);
	}
	
	
	private static void PlaceEdgeLabel(IMyGraphNode start, IMyGraphNode end, List<Tuple<long,long>> points, string textAlignmentHorz, string textAlignmentVert, out long centerX, out long centerY)
	{
		long posByX;
		if (textAlignmentHorz == ("Left"))
		{
			if (textAlignmentVert == "Bottom")
			{
				posByX = (points[0].Item1 + points[1].Item1) / 2;

				centerX = posByX;
				// Left/Bottom labels take x from the middle of the first segment and y from the
				// vertical center of the start node.
				centerY = start.Top() + start.Height() / 2;
				
				return;
			}
			else
			{
				// For 4 points this gives index 1, for 5 it gives 2, and for 6 or 7 it gives 3, so
				// the label sits on segment midPoint to midPoint+1.
				var midPoint = points.Count < 6 ? (int) Math.Ceiling(points.Count / 2d) -1 : (int) Math.Floor(points.Count / 2d);
				centerX = (points[midPoint].Item1 + points[midPoint+1].Item1) / 2;
				centerY = (points[midPoint].Item2 + points[midPoint+1].Item2) / 2;
				return;
			}
						
		}
		else
		{
			var midPoint = points.Count < 6 ? (int) Math.Ceiling(points.Count / 2d) -1 : (int) Math.Floor(points.Count / 2d);
			centerX = (points[midPoint].Item1 + points[midPoint+1].Item1) / 2;
			centerY = (points[midPoint].Item2 + points[midPoint+1].Item2) / 2;
		}
	}
}
