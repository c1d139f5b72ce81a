/*
 * Builds a tagged-value description from either a table row of cells or a tagged-value type
 * element. Both sources carry a brace-enclosed key=value string. Both factory methods take the
 * name and description from their source, then parse that string with one shared regular
 * expression into type, default, values and a stereotype list. If the string is missing, empty or
 * does not match, they return null rather than a partly filled row.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace MelteBex.WeltaTro.Adapter.ReadEaProfile;

[DebuggerDisplay("{Name} {Type} Default:{Default} Values:{Values} Description:{Description} Stereotypes:{string.Join(',', Stereotypes)}")]
public class TaggedValueRow
{
	public string Name { get; private set; }
	public string[] Stereotypes { get; private set; }
	public string Description { get; private set; }
	public string Type { get; private set; }
	public string Default { get; private set; }
	public string Values { get; private set; }

	/// <summary>
	/// Each lookahead requires its key somewhere inside the braces, in any order, so all four of
	/// type, stereotypes, default and values must be present or the match fails. Each value ends
	/// before the separators ahead of the next key or the closing brace.
	/// </summary>
	private const string ValueEnd = @"(?=[\s;,]*(?:\b(?:type|stereotypes|default|values)=|}$))";
	/// <summary>
	/// For "{type=Enum;values=A,B;default=A;stereotypes=X, Y}" the groups are type Enum, values A,B
	/// (the comma before B is not followed by a key), default A and stereotypes "X, Y".
	/// </summary>
	private static readonly Regex expr = new Regex(@"^{(?=.*type=(?<type>.*?)" + ValueEnd + @")(?=.*\bstereotypes=(?<stereotypes>.*?)" + ValueEnd + @")(?=.*\bdefault=(?<default>.*?)" + ValueEnd + @")(?=.*\bvalues=(?<values>.*?)" + ValueEnd + @").*}$", RegexOptions.Compiled);

	/// <summary>
	/// Private, so rows can only be created through the factory methods below.
	/// </summary>
	private TaggedValueRow()
	{
	}

	public static TaggedValueRow CreateFromDataRow(XElement rowElement)
	{
		var taggedValueRow = new TaggedValueRow();
		// Cells are matched by local name, so any XML namespace on them is ignored.
		var cells = rowElement.Elements().Where(elem => elem.Name.LocalName == "Cell");
		taggedValueRow.Name = cells.FirstOrDefault(elem => elem.GetAttributeValue("type") == "string")
			?.GetAttributeValue("content") ?? "";
		taggedValueRow.Description = cells.FirstOrDefault(elem => elem.GetAttributeValue("type") == "text")
			?.GetAttributeValue("content") ?? "";
		// The first cell with type "ref" holds the key=value string; if there are several, the
		// later ones are ignored.
		var valuesString = cells.FirstOrDefault(elem => elem.GetAttributeValue("type") == "ref")?.GetAttributeValue("content");
		if (!string.IsNullOrEmpty(valuesString))
		{
			var matches = expr.Match(valuesString);
			if (matches.Success)
			{
				taggedValueRow.Type = matches.Groups["type"]?.Value ?? "";
				taggedValueRow.Default = matches.Groups["default"]?.Value ?? "";
				taggedValueRow.Values = matches.Groups["values"]?.Value ?? "";
				// The list is split on commas, each entry is trimmed and blank entries are
				// dropped, so "X, Y" becomes X and Y.
				taggedValueRow.Stereotypes = matches.Groups["stereotypes"]?.Value.Split(",", StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
				return taggedValueRow;
			}
		}

		return null;
	}

	public static TaggedValueRow CreateFromTvType(XElement typeElement)
	{
		var taggedValueRow = new TaggedValueRow
		{
			Name = typeElement.GetAttributeValue("name") ?? "",
			Description = typeElement.GetAttributeValue("description") ?? ""
		};

		// Here the key=value string comes from the value attribute rather than from a cell.
		var valuesString = typeElement.GetAttributeValue("value");
		if (!string.IsNullOrEmpty(valuesString))
		{
			var matches = expr.Match(valuesString);
			if (matches.Success)
			{
				taggedValueRow.Type = matches.Groups["type"]?.Value ?? "";
				taggedValueRow.Default = matches.Groups["default"]?.Value ?? "";
				taggedValueRow.Values = matches.Groups["values"]?.Value ?? "";
				taggedValueRow.Stereotypes = matches.Groups["stereotypes"]?.Value.Split(",", StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
				return taggedValueRow;
			}
		}

		return null;
	}
}
