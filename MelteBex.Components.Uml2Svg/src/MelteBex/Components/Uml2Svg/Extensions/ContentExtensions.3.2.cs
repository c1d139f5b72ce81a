/*
 * Builds the text content of edge labels and of enumeration or class boxes for SVG diagrams from
 * UML model elements. The XTextLine overloads turn one string or element into a Line element and
 * advance a line counter that the caller passes by ref. They return null for blank input, so
 * callers can Add the result without checking, because XContainer.Add ignores null.
 * XLabelMiddleTop and XLabelMiddleBottom send name, alias, stereotype, trigger, guard and effect
 * text through them into a Label that is dropped when it stays empty. EnumerationLiterals instead
 * writes SVG text markup as a string, and DecimalColorToHex turns a packed color into a hex color
 * string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Components;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.DataModels.MyUml.Uml2.Templates;

namespace MelteBex.Components.Uml2Svg.Extensions
{
	public static partial class ContentExtensions
	{
		/// <summary>
		/// Identifies the line by an Id built from the counter, not by a vertical offset; the
		/// counter advances only when a line is actually returned.
		/// </summary>
		static public XElement XTextLine(string text, ref int lineNr)
		{
			return string.IsNullOrWhiteSpace(text)
						? null
						: new XElement("Line", new XAttribute("Id", $"line_{lineNr++}"), text);
		}

		static public XElement XTextLine(XElement text, ref int lineNr)
		{
			return text == null
						? null
						: new XElement("Line", new XAttribute("Id", $"line_{lineNr++}"), text);
		}

		/// <summary>
		/// Places the line by a vertical offset of 1.3em per earlier line, so lineNr 2 gives a dy
		/// of 2.6em. A null className leaves out the Class attribute because the XElement
		/// constructor ignores null content.
		/// </summary>
		static public XElement XTextLine(string prefix, string text, string postfix, ref int lineNr, string className = null)
		{
			XElement xElement = null;
			if (!string.IsNullOrWhiteSpace(text))
			{
				xElement = new XElement("Line", className == null ? null : new XAttribute("Class", className), new XAttribute("dy", (1.3 * lineNr).ToValidSvgDecimal() + "em"), prefix + text + postfix);
				lineNr++;
			}

			return xElement;
		}

		static public XElement XLabelMiddleTop(this IMyGraphEdge graphEdge)
		{
			XElement xLabel = new XElement("Label");
			int lineNr = 0;

			IMyNamedElement myNamedElement = graphEdge.Element;
			string name = myNamedElement.Name;
			string labelText = ((IMyNamedElementExt)myNamedElement).Alias;
			IMyDiagram diagram = graphEdge.Owner as IMyDiagram;

			if (!string.IsNullOrWhiteSpace(labelText))
			{
				// The alias replaces the name only when the diagram's showLabels property is
				// "true", which is also the value assumed when it is not set.
				if (GetPropertyValue(diagram, "showLabels", "true") == "true")
				{
					name = labelText;
				}
			}

			xLabel.Add(XTextLine(null, name, null, ref lineNr));

			ITemplateBindingConnection templateBindingConnection = myNamedElement as ITemplateBindingConnection;
			if (templateBindingConnection != null)
			{
				string substitutionsText = "";
				List<IMyTemplateParameterSubstitution> parameterSubstitutions = templateBindingConnection.ParameterSubstitutions.ToList();
				int substitutionsCount = parameterSubstitutions.Count;
				for (int i = 0; i < substitutionsCount; i++)
				{
					IMyTemplateParameterSubstitution templateBindingConnectionSubstitution =  parameterSubstitutions[i];
					xLabel.Add(new XElement("Label", 
															new XAttribute("Id", templateBindingConnectionSubstitution.Guid), 
															XTextLine(substitutionsText, templateBindingConnectionSubstitution.Formal?.Name + " -> " + templateBindingConnectionSubstitution.Actual?.Name, i < substitutionsCount - 1 ? "," : "", ref lineNr, "ts")));
					substitutionsText = null;
				}
			}

			// Returning null tells the caller that neither a name nor any substitution produced a
			// line.
			return xLabel.HasElements ? xLabel : null;
		}

		static public XElement XLabelMiddleBottom(this IMyGraphEdge graphEdge)
		{
			XElement xLabel = new XElement("Label");
			int lineNr = 0;

			IMyNamedElement myNamedElement = graphEdge.Element;

			// The stereotype line is numbered by Id but still uses up a number from the same
			// counter, so a following trigger line moves down to dy 1.3em.
			xLabel.Add(XTextLine(XStereotype(graphEdge), ref lineNr));

			if (myNamedElement is IMyTransition transition)
			{
				xLabel.Add(XTextLine("", string.Join(", ", transition.Triggers.Select(t => t.Name)), null, ref lineNr));
				xLabel.Add(XTextLine("", transition.GetTaggedValueByName("_displayedLabel").Select(v => v.Value).FirstOrDefault(), null, ref lineNr));
				xLabel.Add(XTextLine("[", transition.GuardExpression, "]", ref lineNr));
				string operationCallExpression = transition.Behavior?.Name;
				// The behavior name takes precedence, and the tagged value is only a fallback;
				// SingleOrDefault throws if more than one such tag exists.
				if (string.IsNullOrEmpty(operationCallExpression))
				{
					operationCallExpression = transition.GetTaggedValueByName("operationCallExpression").SingleOrDefault()?.Value;
				}
				xLabel.Add(XTextLine("/", operationCallExpression, null, ref lineNr));
			}

			if (myNamedElement is IMyControlFlow controlFlow)
			{
				string flowKind = controlFlow.GetTaggedValueByName("flowKind", null).Select(v => v.Value).FirstOrDefault();
				string guardExpression = controlFlow.Guard?.ValueString ?? "";
				// A flowKind tag replaces the guard entirely. A missing guard becomes an empty
				// string, so no bracket line appears.
				xLabel.Add(string.IsNullOrEmpty(flowKind) ? XTextLine("[", guardExpression, "]", ref lineNr) : XTextLine(flowKind, ref lineNr));
			}

			return xLabel.HasElements ? xLabel : null;
		}

		/// <summary>
		/// Gives an SVG attribute fragment that hides an element whose text is blank; a null string
		/// throws on Trim.
		/// </summary>
		static public string GetDisplay(this string @string) => @string.Trim().Length == 0 ? "display=\"none\"" : "";

		static public string EnumerationLiterals(this IMyGraphNode graphNode)
		{
			string htmlContent = string.Empty;
			List<IMyNamedElement> literalsFiltered = graphNode.Element.OwnedElements.Where(lit => lit is IMyEnumerationLiteral).ToList();

			if (literalsFiltered.Count > 0)
			{
				StringBuilder sb = new StringBuilder("<text><tspan>");
				foreach (IMyNamedElement literal in literalsFiltered)
				{
					sb.AppendFormat("<tspan x='5' dy='1.3em'>{0}</tspan>", HtmlEncode(literal.Name));
				}

				sb.Append("</tspan></text>");
				htmlContent = sb.ToString();
			}
			else
			{
				LiteralFlags literalFlags = new LiteralFlags();
				// The array needs at least seven entries, because indices 1, 2, 3 and 6 are set
				// from the hidden* tagged values. Each flag is true only when that tag's first
				// value is exactly "true".
				literalFlags.flags = new bool[ClassBoxSvgBuilder.MaxErrorCount];
				literalFlags.flags[2] = graphNode.GetTaggedValueByName("hiddenAttributes")
													.Select(v => v.Value).FirstOrDefault() == "true";
				literalFlags.flags[3] = graphNode.GetTaggedValueByName("hiddenProperties")
													.Select(v => v.Value).FirstOrDefault() == "true";
				literalFlags.flags[1] = graphNode.GetTaggedValueByName("hiddenParameters")
													.Select(v => v.Value).FirstOrDefault() == "true";
				literalFlags.flags[6] = graphNode.GetTaggedValueByName("hiddenLiterals")
													.Select(v => v.Value).FirstOrDefault() == "true";

				// Properties that pass the visibility filter are grouped by stereotype name and
				// sorted ordinally, so a null or empty key comes first and its group gets no «»
				// header.
				List<IGrouping<string, IMyProperty>> groupedAttributes = graphNode.Element
														.OwnedElements
														.OfType<IMyProperty>()
														.Where(literalFlags.IsVisiblePublicProperty)
														.GroupBy(DelegateCache.Instance.GetTrimmedStereotypeName)
														.OrderBy(g => g.Key, StringComparer.Ordinal)
														.ToList();

				if (groupedAttributes.Count > 0)
				{
					IMyDiagram diagram = graphNode.Owner as IMyDiagram;
					StringBuilder sb = new StringBuilder();
					foreach (IGrouping<string, IMyProperty> attributes in groupedAttributes)
					{
						if (!string.IsNullOrEmpty(attributes.Key))
						{
							sb.AppendFormat("<text xmlns='{0}'><tspan font-size='smaller'>«{1}»</tspan></text>", DiagramGenerator.XHtmlNs, HtmlEncode(attributes.Key));
						}

						sb.Append("<text><tspan>");
						foreach (IMyProperty attribute in attributes)
						{
							sb.Append("<tspan x='5' dy='1.3em'>");
							string alias = ((IMyNamedElementExt)attribute).Alias;
							if (!string.IsNullOrWhiteSpace(alias))
							{
								if (GetPropertyValue(diagram, "showLabels", "true") == "true")
								{
									sb.AppendFormat("{0}: ", HtmlEncode(alias));
								}
							}

							// The output is an optional "alias: " prefix, then the name, then the
							// default handed to AppendIfAny with a " = " separator; all model text
							// is HTML-encoded before it goes into the markup.
							sb.AppendFormat("{0}{1}", HtmlEncode(attribute.Name), AppendIfAny(string.Empty, " = ", HtmlEncode(attribute.Default)));
							sb.Append("</tspan>");
						}

						sb.Append("</tspan></text>");
					}

					htmlContent = sb.ToString();
				}
			}

			// Empty when the element owns neither enumeration literals nor visible properties.
			return htmlContent;
		}

		static public string DecimalColorToHex(int decimalColor)
		{
			// Treats the value as packed with red in the lowest byte and reverses the byte order:
			// 255 formats as 0000FF and returns #FF0000. Values above 0xFFFFFF, or negative ones,
			// give more than six digits, and only the first six are read.
			string hex = decimalColor.ToString("X6");
			return string.Format("#{0}{1}{2}", hex.Substring(4, 2), hex.Substring(2, 2), hex.Substring(0, 2));
		}
	}
}
