/*
 * Builds SVG group elements for a diagram from the classes it owns, gated by the diagram's own
 * property values. BuildClassElement lays the classes out as consecutive bands along one axis and
 * advances a running offset by each band's size. BuildClassListElement draws a grid of rule lines
 * with member text cells, using rows read through SelectorCache. Both methods extend the shared
 * DiagramGenerator bounds before and after drawing, and they return null when the gating property
 * does not match or no class qualifies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using MelteBex.Components.Uml2Svg;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;

internal partial class ClassBoxSvgBuilder : DiagramComponentBase
{
	/// <summary>
	/// Returns null unless the gating property matches, the settings dictionary is non-empty and at
	/// least one class passes IsNamedClass. Qualifying classes are drawn in ParseClassTagInt order.
	/// </summary>
	internal XElement BuildClassElement()
	{
		XElement result = null;
		var settings = this.Diagram.GetPropertyValues(StringLookup.Lookup(15864));
		if (((IMyNamedElement)this.Diagram).GetPropertyValue(StringLookup.Lookup(15858), StringLookup.Lookup(15835)) == StringLookup.Lookup(15829) && settings.Count > 0)
		{
			var classes = ((IMyNamedElement)this.Diagram).OwnedElements.OfType<IMyClass>().Where(SelectorCache.Instance.IsNamedClass).OrderBy(SelectorCache.Instance.ParseClassTagInt).ToArray();
			if (classes.Length > 0)
			{
				// With no graph nodes, each band's cross-axis length is a fixed lookup value
				// rather than the generator's Width or Height, and the bounds are later extended
				// to the diagram's Cx and Cy.
				bool noGraphNodes = !this.Diagram.GraphNodes.Any();
				bool inColumn = settings.GetValue(StringLookup.Lookup(15831), "") == StringLookup.Lookup(15829);
				// The cross-axis extent is read from the generator's current SvgWidth or SvgHeight
				// minus 6, so it reflects whatever was laid out before this call.
				this.DiagramGenerator.ExtendBounds(0, 0);
				if (inColumn)
				{
					this.DiagramGenerator.ExtendBounds(this.DiagramGenerator.SvgWidth - 6, 0);
				}
				else
				{
					this.DiagramGenerator.ExtendBounds(0, this.DiagramGenerator.SvgHeight - 6);
				}
				// The stored value is incremented, so a missing setting still yields a border of
				// 1.
				int border = settings.GetValueInt(StringLookup.Lookup(15819), 0) + 1;
				int color = settings.GetValueInt(StringLookup.Lookup(15886), 0);
				string colorHex = color.DecimalColorToHex();
				bool hideText = settings.GetValue(StringLookup.Lookup(15876), "") == StringLookup.Lookup(15874);
				// This shared style is later joined with each class's own row colour, so every
				// band carries the same border and a colour of its own.
				string style = string.Format(StringLookup.Lookup(15809), border, colorHex);
				string labelStyle = BuildNameLabel(settings, inColumn);
				result = new XElement(DiagramGenerator.SvgNs + StringLookup.Lookup(15904), new XAttribute(StringLookup.Lookup(15906), ((IModelObject)this.Diagram).Guid + StringLookup.Lookup(15901)), new XAttribute(StringLookup.Lookup(15888), labelStyle));
				// The running offset is the sum of the band sizes so far. For example, sizes 100
				// and 60 place the bands at 0 and 100 and leave the offset at 160, which becomes
				// the main-axis bound.
				int offset = 0;
				foreach (var cls in classes)
				{
					// Takes the text of the first matching tagged value. If there is none, text is
					// null and the text element is added with no content.
					var text = ((IMyNamedElementExt)cls)
						.GetTaggedValueByName(StringLookup.Lookup(15999), null)
						.Select(SelectorCache.Instance.GetTagTextM)
						.FirstOrDefault();
					var values = cls.GetPropertyValues(StringLookup.Lookup(15958));
					// A class without this value gets a band of size 100.
					int size = values.GetValueInt(StringLookup.Lookup(15966), 100);
					// Overwriting color is harmless here, because the diagram-level colour has
					// already been turned into colorHex.
					color = values.GetValueInt(StringLookup.Lookup(15961), 0);
					string rowColorHex = color.DecimalColorToHex();
					if (inColumn)
					{
						result.Add(new XElement(DiagramGenerator.SvgNs + StringLookup.Lookup(15938), new XAttribute(StringLookup.Lookup(16063), StringLookup.Lookup(15835)), new XAttribute(StringLookup.Lookup(16057), offset), new XAttribute(StringLookup.Lookup(15819), noGraphNodes ? StringLookup.Lookup(16059) : this.DiagramGenerator.Width.ToString()), new XAttribute(StringLookup.Lookup(16048), size), new XAttribute(StringLookup.Lookup(15888), style + StringLookup.Lookup(16047) + rowColorHex)));
						if (!hideText)
						{
							// In column mode the label sits 15 units into the band. In row mode it
							// is centred at offset + size / 2 with integer division, so offset 100
							// and size 61 give 130.
							result.Add(new XElement(DiagramGenerator.SvgNs + StringLookup.Lookup(16037), new XAttribute(StringLookup.Lookup(16063), StringLookup.Lookup(16034)), new XAttribute(StringLookup.Lookup(16057), offset + 15), text));
						}
					}
					else
					{
						result.Add(new XElement(DiagramGenerator.SvgNs + StringLookup.Lookup(15938), new XAttribute(StringLookup.Lookup(16063), offset), new XAttribute(StringLookup.Lookup(16057), StringLookup.Lookup(15835)), new XAttribute(StringLookup.Lookup(15819), size), new XAttribute(StringLookup.Lookup(16048), noGraphNodes ? StringLookup.Lookup(16059) : this.DiagramGenerator.Height.ToString()), new XAttribute(StringLookup.Lookup(15888), style + StringLookup.Lookup(16047) + rowColorHex)));
						if (!hideText)
						{
							result.Add(new XElement(DiagramGenerator.SvgNs + StringLookup.Lookup(16037), new XAttribute(StringLookup.Lookup(16063), offset + size / 2), new XAttribute(StringLookup.Lookup(16057), StringLookup.Lookup(16028)), text));
						}
					}
					offset += size;
				}

				// Covers the full stacked length of all the bands along the main axis.
				if (inColumn)
				{
					this.DiagramGenerator.ExtendBounds(0, offset);
				}
				else
				{
					this.DiagramGenerator.ExtendBounds(offset, 0);
				}
				if (result.HasElements && noGraphNodes)
				{
					this.DiagramGenerator.ExtendBounds(this.Diagram.Cx, this.Diagram.Cy);
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Matches word="value" pairs. A value cannot contain a double quote, and a key that appears
	/// twice makes the ToDictionary call below throw.
	/// </summary>
	private static readonly Regex TokenPattern = new Regex(@"(\w+)\=""([^""]*)""");

	/// <summary>
	/// Starts from default width, dash, fill and font values and overrides them from the settings.
	/// The first format argument depends on the layout axis.
	/// </summary>
	private static string BuildNameLabel(Dictionary<string, string> settings, bool inColumn)
	{
		int colorAsDecimal = settings.GetValueInt(StringLookup.Lookup(16031), 0);
		string colorAsHex = colorAsDecimal.DecimalColorToHex();
		// Width and dash start from the same default lookup value.
		string widthValue = StringLookup.Lookup(16001);
		string dashValue = StringLookup.Lookup(16001);
		string fillValue = StringLookup.Lookup(16017);
		string fontValue = StringLookup.Lookup(16020);
		if (settings.GetValue(StringLookup.Lookup(16015), "") == StringLookup.Lookup(16004))
		{
			widthValue = StringLookup.Lookup(16015);
		}

		string colorAttr = settings.GetValue(StringLookup.Lookup(16120), "");
		var opts = Enumerable.Cast<Match>(TokenPattern.Matches(colorAttr))
			.ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);

		// Dash and font are only overridden when their option equals the same lookup value. Fill
		// takes any non-empty option as it is.
		if (opts.GetValue(StringLookup.Lookup(16109), "") == StringLookup.Lookup(16105)) {
			dashValue = StringLookup.Lookup(16107);
		}
		if (opts.GetValue(StringLookup.Lookup(16098), "") == StringLookup.Lookup(16105)) {
			fontValue = StringLookup.Lookup(16094);
		}
		string fillColor = opts.GetValue(StringLookup.Lookup(16080), "");
		if (!string.IsNullOrEmpty(fillColor)) {
			fillValue = fillColor;
		}
		return string.Format(StringLookup.Lookup(16079), inColumn ? StringLookup.Lookup(16313) : StringLookup.Lookup(16194), colorAsHex, fillValue, widthValue, dashValue, fontValue);
	}

	/// <summary>
	/// Returns null unless the gating property matches. Rows come from classes passing
	/// IsNamedClassB, ordered by ReadCount, mapped by ReadParts and filtered by IsNotExcluded.
	/// </summary>
	internal XElement BuildClassListElement()
	{
		XElement result = null;
		if (((IMyNamedElement)this.Diagram).GetPropertyValue(StringLookup.Lookup(16311), StringLookup.Lookup(16285)) == StringLookup.Lookup(16287))
		{
			var rows = ((IMyNamedElement)this.Diagram).OwnedElements.OfType<IMyClass>()
				.Where(SelectorCache.Instance.IsNamedClassB)
				.OrderBy(SelectorCache.Instance.ReadCount)
				.Select(SelectorCache.Instance.ReadParts)
				.Where(SelectorCache.Instance.IsNotExcluded)
				.ToArray();
			if (rows.Length > 0)
			{
				this.DiagramGenerator.ExtendBounds(0, 0);
				// A property that does not parse as an integer falls back to a border of 1 and a
				// colour of 0.
				if (!int.TryParse(((IMyNamedElement)this.Diagram).GetPropertyValue(StringLookup.Lookup(16281), StringLookup.Lookup(16287)), out int border))
				{
					border = 1;
				}

				if (!int.TryParse(((IMyNamedElement)this.Diagram).GetPropertyValue(StringLookup.Lookup(16258), StringLookup.Lookup(16285)), out int color))
				{
					color = 0;
				}

				string colorHex = color.DecimalColorToHex();
				result = new XElement(DiagramGenerator.SvgNs + StringLookup.Lookup(16361), new XAttribute(StringLookup.Lookup(16363), ((IModelObject)this.Diagram).Guid + StringLookup.Lookup(16358)), new XAttribute(StringLookup.Lookup(16350), string.Format(StringLookup.Lookup(16340), border, colorHex)));
				// The grid's total width and height are sums over rows chosen by separate
				// predicates, so they need not equal the extents the column and row loops reach.
				int width = rows.Where(SelectorCache.Instance.IsFirstKindMatch).Sum(SelectorCache.Instance.GetFirstIndex);
				int height = rows.Where(SelectorCache.Instance.IsSecondKindMatch).Sum(SelectorCache.Instance.GetSecondIndex);
				int x = 0;
				// Draws a left edge, then for each column places text at x + FontSize / 2 and a
				// divider after it. Font sizes 40 and 60 put the texts at 20 and 70 and the
				// dividers at 40 and 100.
				AddRuleLine(result, 0, 0, 0, height);
				foreach (var column in rows.Where(SelectorCache.Instance.IsThirdKindMatch))
				{
					AddMemberTexts(result, x + column.FontSize / 2, 0, column);
					x += column.FontSize;
					AddRuleLine(result, x, 0, x, height);
				}

				AddRuleLine(result, 0, 0, width, 0);
				int y = 0;
				// Row text is indented by half its FontSize, and y advances by LineSpacing before
				// each horizontal divider is drawn.
				foreach (var row in rows.Where(SelectorCache.Instance.IsFourthKindMatch))
				{
					AddMemberTexts(result, row.FontSize / 2, y, row);
					y += row.LineSpacing;
					AddRuleLine(result, 0, y, width, y);
				}

				// The bounds use the summed width and height, not the final x or y.
				this.DiagramGenerator.ExtendBounds(width, height);
			}
		}

		return result;
	}

	private static void AddRuleLine(XElement parent, int x1, int y1, int x2, int y2)
	{
		parent.Add(new XElement(DiagramGenerator.SvgNs + StringLookup.Lookup(12344), new XAttribute(StringLookup.Lookup(12341), x1), new XAttribute(StringLookup.Lookup(12336), y1), new XAttribute(StringLookup.Lookup(12339), x2), new XAttribute(StringLookup.Lookup(12334), y2)));
	}

	/// <summary>
	/// Reads up to three entries at the same index across the row's parallel arrays. An entry is
	/// skipped when its name is empty or its VisibleFlags value is set.
	/// </summary>
	private static void AddMemberTexts(XElement parent, int x, int y, MemberRow row)
	{
		// line only counts drawn entries, so they stack at y + 20, y + 40 and so on with no gaps.
		// If entry 0 is skipped, entries 1 and 2 land at y + 20 and y + 40.
		for (int line = 1, index = 0; index < 3; index++)
		{
			if (!string.IsNullOrEmpty(row.Names[index]) && !row.VisibleFlags[index])
			{
				string decoration = StringLookup.Lookup(12329);
				// When bold or strike is set, the default decoration is replaced by the bold part
				// followed by the strike part, so setting both yields both parts.
				if (row.BoldFlags[index] || row.StrikeFlags[index])
				{
					decoration = row.BoldFlags[index] ? StringLookup.Lookup(12326) : string.Empty;
					decoration += row.StrikeFlags[index] ? StringLookup.Lookup(12312) : string.Empty;
				}
				string style = string.Format(StringLookup.Lookup(12302), row.Colors[index], row.Values[index], row.UnderlineFlags[index] ? StringLookup.Lookup(12532) : StringLookup.Lookup(12541), row.ItalicFlags[index] ? StringLookup.Lookup(12529) : StringLookup.Lookup(12541), decoration, row.Texts[index]);
				parent.Add(new XElement(DiagramGenerator.SvgNs + StringLookup.Lookup(12520), new XAttribute(StringLookup.Lookup(12517), x), new XAttribute(StringLookup.Lookup(12519), y + line * 20), new XAttribute(StringLookup.Lookup(12513), style), row.Names[index]));
				line++;
			}
		}
	}
}
