/*
 * Builds the SVG text content for diagram labels and the HTML markup for class and enumeration
 * boxes. Edge labels are assembled as a parent tspan of child tspans, each placed on its own line
 * through one of the two XTextLine overloads, which share a caller-owned line counter passed by
 * ref. Node content is produced as an HTML string from either enumeration literals or
 * visibility-filtered, stereotype-grouped properties. Two small helpers turn text into a CSS
 * display value and an integer colour into a hex string.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Components;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.DiagramInterchange;

namespace MelteBex.Components.Uml2Svg.Extensions
{
    public static partial class ContentExtensions
    {
        /// <summary>
        /// Wraps an existing element in a line tspan; the offset is the line number followed by
        /// ".3", so 0, 1, 2 give 0.3em, 1.3em, 2.3em, and the counter advances only when text is
        /// not null.
        /// </summary>
        public static XElement XTextLine(XElement text, ref int lineNr)
        {
            return text == null ? null : new XElement("tspan", new XAttribute("y", $"{lineNr++}.3em"), text);
        }

        /// <summary>
        /// Emits a tspan only for text that is not blank, and only then advances lineNr, so skipped
        /// parts leave no empty line. The offset is lineNr times 1.3em, so 0, 1, 2 give 0em, 1.3em,
        /// 2.6em. Prefix and postfix are added only around text that is shown.
        /// </summary>
        public static XElement XTextLine(string prefix, string text, string postfix, ref int lineNr, string className = null)
        {
            XElement result = null;

            if (!string.IsNullOrWhiteSpace(text))
            {
                result = new XElement("tspan", className == null ? null : new XAttribute("class", className), new XAttribute("y", $"{(lineNr * 1.3).ToValidSvgDecimal()}em"), prefix + text + postfix);
                lineNr++;
            }

            return result;
        }

        /// <summary>
        /// Returns the edge name, or the alias under the diagram setting tested below, plus one
        /// line per template parameter substitution; returns null when nothing was added.
        /// </summary>
        public static XElement XLabelMiddleTop(this IMyGraphEdge graphEdge)
        {
            XElement propList = new XElement("tspan");

            int lineNr = 0;
            var element = graphEdge.Element;
            string name = element.Name;
            string alias = element.Alias;
            var diagram = graphEdge.Owner as IMyDiagram;
            // The alias replaces the name only when it is not blank and the diagram's "Label"
            // property reads "Name".
            if (!string.IsNullOrWhiteSpace(alias) && GetPropertyValue(diagram, "Label", "Name") == "Name")
            {
                name = alias;
            }
            propList.Add(XTextLine(null, name, null, ref lineNr));

            var templateBindingConnection = element as ITemplateBindingConnection;
            if (templateBindingConnection != null)
            {
                string prefix = "bind(";
                var substitutions = templateBindingConnection.ParameterSubstitutions.ToList();
                var substitutionsCount = substitutions.Count;
                // For two substitutions T→int and U→string, this yields the lines "bind(T=int,"
                // and "U=string)": the prefix is cleared after the first line, and only the last
                // line gets the closing parenthesis.
                for (int i = 0; i < substitutionsCount; i++)
                {
                    var substitution = substitutions[i];
                    // The "=" keeps the text non-blank even when Formal or Actual is null, so
                    // every substitution gets its own id-tagged line.
                    propList.Add(new XElement("tspan",
                        new XAttribute("id", substitution.Identifier.Id),
                        XTextLine(prefix, 
                            (substitution.Formal == null ? null : substitution.Formal.Name) + "=" + (substitution.Actual == null ? null : substitution.Actual.Name), 
                            i < substitutionsCount - 1 ? "," : ")",
                            ref lineNr,
                            "templateBinding")));



                    prefix = null;
                }
            }


            // Adding null children is ignored by XContainer.Add, so HasElements is false exactly
            // when every part was blank.
            return propList.HasElements ? propList : null;
        }

        /// <summary>
        /// Stacks the stereotype line and, for transitions or control flows, their label parts in a
        /// fixed order: triggers, number, guard, then behaviour.
        /// </summary>
        public static XElement XLabelMiddleBottom(this IMyGraphEdge graphEdge)
        {
            XElement propList = new XElement("tspan");

            int lineNr = 0;

            propList.Add(XTextLine(XStereotype(graphEdge), ref lineNr));
            var element = graphEdge.Element;

            var transition = element as IMyTransition;
            if (transition != null)
            {
                // All trigger names share one tspan, separated by newline characters rather than
                // separate lines.
                propList.Add(XTextLine(null, string.Join("\n", transition.Triggers.Select(trigger => trigger.Name)), null, ref lineNr));
                propList.Add(XTextLine(null, transition.GetTaggedValueByName("/NumberWorker").Select(taggedValue => taggedValue.Value).FirstOrDefault(), null, ref lineNr));
                propList.Add(XTextLine("[", transition.GuardExpression, "]", ref lineNr));
                string text = transition.Behavior?.Name;
                if (string.IsNullOrEmpty(text))
                {
                    // Falls back to the "SliceCall" tagged value when the behaviour has no name;
                    // SingleOrDefault throws if the transition carries more than one such value.
                    text = transition.GetTaggedValueByName("SliceCall").SingleOrDefault()?.Value;
                }
                propList.Add(XTextLine("/ ", text, null, ref lineNr));

            }

            var controlFlow = element as IMyControlFlow;
            if (controlFlow != null)
            {
                var prefix = controlFlow.GetTaggedValueByName("/NumberWorker", null).Select(taggedValue => taggedValue.Value).FirstOrDefault();
                var guard = controlFlow.Guard?.ValueString ?? "";
                // A "/NumberWorker" value, when present, is shown instead of the guard. Otherwise
                // an empty guard yields no line, because blank text is skipped.
                propList.Add(string.IsNullOrEmpty(prefix) ? XTextLine("[", guard, "]", ref lineNr) : XTextLine(prefix, ref lineNr));
            }

            return propList.HasElements ? propList : null;
        }

        /// <summary>
        /// Maps blank text to "none" and anything else to "inline", ready for a display attribute;
        /// a null string throws at Trim.
        /// </summary>
        public static string GetDisplay(this string @string)
        {
            var display = "none";
            if (@string.Trim().Length > 0)
            {
                display = "inline";
            }

            return display;
        }

        /// <summary>
        /// Returns an HTML table of enumeration literals if the element owns any. Otherwise it
        /// returns markup for its visible properties, or an empty string when there are none.
        /// </summary>
        public static string EnumerationLiterals(this IMyGraphNode graphNode)
        {
            var enumerationLiterals = string.Empty;
            var enumerationLiteralsElements = graphNode.Element.OwnedElements.Where(element => element is IMyEnumerationLiteral).ToList();
            if (enumerationLiteralsElements.Count > 0)
            {
                var enumBuilder = new StringBuilder("<table>");
                foreach (var enumerationLiteralsElement in enumerationLiteralsElements)
                {
                    enumBuilder.AppendFormat("<tr><td>{0}</td></tr>", HtmlEncode(GetSafeName(enumerationLiteralsElement)));
                }

                enumBuilder.Append("</table>");
                enumerationLiterals = enumBuilder.ToString();
            }
            else
            {
                // Each slot marks one visibility as hidden, indexed by the integer value of
                // Visibility. A slot is set when the node's matching tagged value equals the
                // shared resource string, and unset slots stay false.
                var hiddenVisibilities = new bool[ClassDiagramLayouter.FlagCount];
                hiddenVisibilities[2] = graphNode.GetTaggedValueByName(ResourceStrings.GetResourceString(16603)).Select(taggedValue => taggedValue.Value).FirstOrDefault() == ResourceStrings.GetResourceString(16641);
                hiddenVisibilities[3] = graphNode.GetTaggedValueByName(ResourceStrings.GetResourceString(16643)).Select(taggedValue => taggedValue.Value).FirstOrDefault() == ResourceStrings.GetResourceString(16641);
                hiddenVisibilities[1] = graphNode.GetTaggedValueByName(ResourceStrings.GetResourceString(16745)).Select(taggedValue => taggedValue.Value).FirstOrDefault() == ResourceStrings.GetResourceString(16641);
                hiddenVisibilities[6] = graphNode.GetTaggedValueByName(ResourceStrings.GetResourceString(16727)).Select(taggedValue => taggedValue.Value).FirstOrDefault() == ResourceStrings.GetResourceString(16641);

                // Properties with no stereotype get a null key, which the ordinal comparer sorts
                // before all named groups.
                var propertyGroups = graphNode.Element.OwnedElements.OfType<IMyProperty>()
                    .Where(property => !hiddenVisibilities[(int)property.Visibility])
                    .GroupBy(property => property.Stereotype?.Name.Trim())
                    .OrderBy(group => group.Key, StringComparer.Ordinal)
                    .ToList();
                if (propertyGroups.Count > 0)
                {
                    var diagram = graphNode.Owner as IMyDiagram;
                    var attributeBuilder = new StringBuilder();
                    foreach (var propertyGroup in propertyGroups)
                    {
                        // Only named groups get a heading; the unstereotyped group starts directly
                        // with its table markup.
                        if (!string.IsNullOrEmpty(propertyGroup.Key))
                        {
                            attributeBuilder.AppendFormat(ResourceStrings.GetResourceString(16829), DiagramGenerator.XHtmlNs, HtmlEncode(propertyGroup.Key));
                        }

                        attributeBuilder.Append(ResourceStrings.GetResourceString(18040));
                        foreach (var property in propertyGroup)
                        {
                            attributeBuilder.Append(ResourceStrings.GetResourceString(18015));
                            var alias = property.Alias;
                            if (!string.IsNullOrWhiteSpace(alias) && GetPropertyValue(diagram, ResourceStrings.GetResourceString(18084), ResourceStrings.GetResourceString(16641)) == ResourceStrings.GetResourceString(18100))
                            {
                                attributeBuilder.AppendFormat(ResourceStrings.GetResourceString(18102), HtmlEncode(alias));
                            }

                            attributeBuilder.AppendFormat(ResourceStrings.GetResourceString(18109), HtmlEncode(property.Name), AppendIfAny(string.Empty, ResourceStrings.GetResourceString(18052), HtmlEncode(property.Default)));
                            attributeBuilder.Append(ResourceStrings.GetResourceString(18048));
                        }

                        attributeBuilder.Append("</table>");
                    }

                    enumerationLiterals = attributeBuilder.ToString();
                }
            }

            return enumerationLiterals;
        }

        /// <summary>
        /// Formats the value as eight hex digits and emits the third, second and first digit pairs
        /// in that order, so 0x00112233 gives "221100".
        /// </summary>
        public static string DecimalColorToHex(this int decimalColor)
        {
            var hexColor = decimalColor.ToString("X8");
            return string.Format("{0}{1}{2}", hexColor.Substring(4, 2), hexColor.Substring(2, 2), hexColor.Substring(0, 2));
        }
    }
}
