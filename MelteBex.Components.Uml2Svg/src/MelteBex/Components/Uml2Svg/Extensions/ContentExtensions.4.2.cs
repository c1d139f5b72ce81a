using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Components;
using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

// ReSharper disable once CheckNamespace
namespace MelteBex.Components.Uml2Svg.Extensions
{
    /// <summary>
    /// A collection of basic extensions, which help in transforming the content
    /// </summary>
    public static partial class ContentExtensions
    {
        #region Stereotype helper

        /// <summary>
        /// Returns the font name and size from the EA properties. If the graph node is not an extension, then just the default values will be returned.
        /// The default value for the font size is -1 (within SVG, the actual font size will be defaulted to either 1em or 1.24pt)
        /// </summary>
        /// <param name="graphNode"></param>
        /// <param name="fontFamily"></param>
        /// <param name="fontSize"></param>
        /// <param name="fontIsBold"></param>
        /// <param name="fontIsItalic"></param>
        /// <param name="fontIsUnderlined"></param>
        // ReSharper disable once UnusedMember.Global
        public static void GetFontSettings(this IMyGraphNode graphNode, out string fontFamily, out double fontSize,
            out bool fontIsBold, out bool fontIsItalic, out bool fontIsUnderlined)
        {
            // Defaults
            fontSize = -1;

            // Font properties
            var tmpString = graphNode.GetTaggedValueByName("Font_Size")
                .Select(x => x.Value)
                .FirstOrDefault();

            if (tmpString != null)
            {
                // If parsing fails, TryParse leaves fontSize at 0, which the check below turns
                // into -1.
                double.TryParse(tmpString, out fontSize);
                // The tag value is divided by 10 and scaled by 1.24 to get points, e.g. "90" gives
                // 9.0 * 1.24 = 11.16 pt and "80" gives 9.92 pt.
                fontSize = Math.Round((fontSize / 10.0) * 1.24, 2); // Convert annoying EA values to points
                // Any result of 1 or below counts as unset and becomes -1, so FontStyle writes no
                // font-size and the SVG default applies.
                fontSize = fontSize > 1 ? fontSize : -1;
            }

            // ReSharper disable once StringLiteralTypo
            var tmpVal = graphNode.GetTaggedValueByName("Font").Select(x => x.Value).FirstOrDefault();
            // Both a missing and an empty "Font" tag fall back to Helvetica, so fontFamily is
            // never null or empty.
            fontFamily = string.IsNullOrEmpty(tmpVal) ? "Helvetica" : tmpVal;

            var value = graphNode.GetTaggedValueByName("Bold").Select(x => x.Value).FirstOrDefault();
            // Only the exact value "T" switches the flag on; a missing tag, "F" or lower-case "t"
            // leave it off.
            fontIsBold = value == "T";

            // ReSharper disable once StringLiteralTypo
            value = graphNode.GetTaggedValueByName("Italic").Select(x => x.Value).FirstOrDefault();
            fontIsItalic = value == "T";

            value = graphNode.GetTaggedValueByName("Underline").Select(x => x.Value).FirstOrDefault();
            fontIsUnderlined = value == "T";
        }

        /// <summary>
        /// Returns the FontStyle string, which needs to be added directly to the style="" attribute
        /// </summary>
        /// <param name="graphNode"></param>
        /// <returns></returns>
        public static string FontStyle(this IMyGraphNode graphNode)
        {
            string result;

            GetFontSettings(graphNode, out var fontFamily, out var fontSize, out var fontIsBold, out var fontIsItalic,
                out var fontIsUnderlined);
            var fontColor = GetFontColorEaInt(graphNode);
            var fontColorHex = fontColor == -1 ? "000000" : DecimalColorToHex(fontColor);

            result = $"font-weight: {(fontIsBold ? "bold" : "normal")};" +
                     $"font-style: {(fontIsItalic ? "italic" : "normal")};" +
                     $"fill: #{fontColorHex};" +
                     $"font-family: '{fontFamily}';" +
                     $"text-decoration: {(fontIsUnderlined ? "underline" : "none")};";

            var tmpVal = graphNode.GetTaggedValueByName("alignment")
                .Select(x => x.Value)
                .FirstOrDefault(); // Values from EA are: "l", "c" or "r"
            result += tmpVal switch
                      {
                          "l" => $"text-anchor:start;text-align-last:left;",
                          "c" => $"text-anchor:middle;text-align-last:center;",
                          "r" => $"text-anchor:end;text-align-last:right;",
                          _ => $"text-anchor:middle;text-align-last:center;"
                      };

            if (fontSize > 0)
            {
                result += $"font-size:{fontSize.ToValidSvgDecimal()}pt;";
            }

            return result;
        }

        /// <summary>
        /// Returns the given text with a prefix and postfix if there is an actual text
        /// </summary>
        /// <param name="text">Text to check</param>
        /// <param name="prefix">String to put before the text if the text is not empty</param>
        /// <param name="postfix">String to put after the text if the text is not empty</param>
        // ReSharper disable once UnusedParameter.Global
        public static string SurroundIfAny(this string text, string prefix, string postfix) =>
            string.IsNullOrWhiteSpace(text)
                ? ""
                : $"{prefix}{text}{postfix}";


        /// <summary>
        /// Checks if the given text is empty and either returns the given text with the separator or the given text alone
        /// </summary>
        /// <param name="a">Text to check</param>
        /// <param name="separator">String to put between the texts</param>
        /// <param name="b">Text to join</param>
        // ReSharper disable once UnusedMember.Global
        public static string AppendIfAny(this string a, string separator, string b) =>
            string.IsNullOrWhiteSpace(b)
                ? a
                : $"{a}{separator}{b}";


        /// <summary>
        /// Checks if the given texts are empty and joins the given text with the separator
        /// </summary>
        /// <param name="separator">String to put between the texts</param>
        /// <param name="a">First text</param>
        /// <param name="b">Second text</param>
        public static string JoinNonEmpty(this string separator, string a, string b) =>
            string.IsNullOrWhiteSpace(b)
                ? a
                : string.IsNullOrWhiteSpace(a)
                    ? b
                    : $"{a}{separator}{b}";


        /// <summary>
        /// Returns the stereotype of the given graphNode as XElement string
        /// This function gets called very often.
        /// </summary>
        /// <param name="graphNode"></param>
        public static string Stereotype(this IMyGraphNode graphNode) => XStereotype(graphNode)?.ToString(SaveOptions.DisableFormatting).Replace("xmlns=\"\"", "") ??
                                                                       "";


        /// <summary>
        /// Returns the stereotype of the given node representing an UML element
        /// </summary>
        /// <param name="graphNode">The node for which to get the stereotype</param>
        /// <returns></returns>
        public static XElement XStereotype(this IMyGraphNode graphNode)
        {
            var stereotype = graphNode.StereotypeText(false);

            if (!string.IsNullOrEmpty(stereotype))
                return new XElement(DiagramGenerator.XHtmlNs + "p",
                    new XAttribute("class", "stereotype"), stereotype);
            return null;
        }

        public static string StereotypeText(this IMyGraphNode graphNode, bool htmlEncoded)
        {
            var result = string.Empty;

            // When the owning diagram turns stereotype display off, nothing is shown, not even the
            // type keywords such as "component" or "interface".
            if (GetPropertyValue(graphNode.Owner, "type", "displaystereotype") == "false")
                return string.Empty;

            if (graphNode.Element == null) return string.Empty;

            // "dsp_stc_SEP" is a marker joined between stereotype names in place of a real
            // separator; every branch below must use this same marker, so callers can split or
            // swap it.
            var stereotype = string.Join("dsp_stc_SEP",
                GetStereotypeNames(graphNode.Element, StereotypeChoice.NonEaSpecifics).Where(x => !string.IsNullOrEmpty(x)));
            // Guillemets are turned into "<<" and ">>" so that the result uses the same delimiters
            // as the "<<...>>" wrapping done by the callers.
            stereotype = stereotype.Replace("«", "<<").Replace("»", ">>");

            var umlType = graphNode.Element.UmlType;

            #region decide which text to show according to umlType
            switch (umlType)
            {
                case AllUmlTypes.Actor:
                {
                    var diagram = graphNode.Owner as IMyDiagram;
                    // For an actor, the "actor" keyword is only shown on Custom diagrams; on other
                    // diagram types the result stays empty and the stereotype alone is not shown
                    // either. The cast assumes the owner of an actor node is an IMyDiagram.
                    if (diagram.DiagramType == DiagramTypes.Custom)
                        result = "actor".AppendIfAny("dsp_stc_SEP", stereotype);
                    break;
                }
                case AllUmlTypes.Artifact:
                    result = "artifact".AppendIfAny("dsp_stc_SEP", stereotype);
                    break;
                case AllUmlTypes.Component:
                    result = "component".AppendIfAny("dsp_stc_SEP", stereotype);
                    break;
                case AllUmlTypes.Collaboration:
                    // Collaboration and StateMachine show only their stereotype, with
                    // "interaction" or "process" as the text when none is set.
                    result = stereotype;
                    if (string.IsNullOrEmpty(result))
                        result = "interaction";
                    break;
                case AllUmlTypes.Device:
                    result = "device".AppendIfAny("dsp_stc_SEP", stereotype);
                    break;
                case AllUmlTypes.ControlNode:
                    result = "controlnode".AppendIfAny("dsp_stc_SEP", stereotype);
                    break;
                case AllUmlTypes.Package:
                    // If the package already has a "package" stereotype, the keyword is not added
                    // a second time.
                    result = graphNode.Element.HasStereotype("package", StringComparison.InvariantCultureIgnoreCase) ? stereotype : "package".AppendIfAny("dsp_stc_SEP", stereotype);
                    break;
                case AllUmlTypes.Comment:
                    result = "note".AppendIfAny("dsp_stc_SEP", stereotype);
                    break;
                case AllUmlTypes.ExpansionRegion:
                {
                    // The cast assumes every node of type ExpansionRegion holds an
                    // IMyExpansionRegion; its Mode is shown in lower case as the keyword.
                    var expansionRegion = graphNode.Element as IMyExpansionRegion;
                    var expansionKind = expansionRegion.Mode;
                    result = expansionKind.ToString().ToLower().AppendIfAny("dsp_stc_SEP", stereotype);
                    break;
                }
                case AllUmlTypes.StateMachine:
                    result = stereotype;
                    if (string.IsNullOrEmpty(result))
                        result = "process";
                    break;
                case AllUmlTypes.Interface:
                    result = "interface".AppendIfAny("dsp_stc_SEP", stereotype);
                    break;
                case AllUmlTypes.Enumeration:
                    // The enumeration keyword comes in as the placeholder
                    // "-_-_Replace_-_-enumeration" from the stereotype names and is replaced here;
                    // no "enumeration" keyword is added when it is absent.
                    result = stereotype.Replace("-_-_Replace_-_-enumeration", "enumeration");
                    break;
                case AllUmlTypes.ExtensionPoint:
                    result = "extension-point".AppendIfAny("dsp_stc_SEP", stereotype);
                    break;
                case AllUmlTypes.Node:
                    result = "node".AppendIfAny("dsp_stc_SEP", stereotype);
                    break;
                case AllUmlTypes.InformationItem:
                    result = "information".AppendIfAny("dsp_stc_SEP", stereotype);
                    break;
                case AllUmlTypes.CollaborationUse:
                    result = "collaboration".AppendIfAny("dsp_stc_SEP", stereotype);
                    break;
                default:
                    result = stereotype;
                    break;
            }

            #endregion

            if (string.IsNullOrEmpty(result))
              return string.Empty;

            // Encoding is done last, so the separator marker and the "<<"/">>" text get encoded
            // together with the names.
            return htmlEncoded ? HtmlEncode(result) : result;
        }


        /// <summary>
        /// Checks for the name and the stereotype and combines them in a proper way
        /// </summary>
        /// <param name="graphNode"></param>
        public static string NameWithStereotype(this IMyGraphNode graphNode)
        {
            // Include the name
            var namePart = graphNode.Name();
            // The HTML-encoded variant is used because the name and stereotype are put straight
            // into markup text.
            var stereoPart = graphNode.StereotypeText(true);
            // Check for a stereotype
            return string.IsNullOrEmpty(stereoPart) ? namePart : $"<<{stereoPart}>> {namePart}";
        }


        /// <summary>
        /// Returns the stereotype of the given edge as XElement
        /// </summary>
        /// <param name="graphEdge"></param>
        /// <returns></returns>
        public static XElement XStereotype(this IMyGraphEdge graphEdge)
        {
            var result = "";

            // Check for the UmlType
            var umlElement = graphEdge.Element;
            if (umlElement == null)
                return null;

            var umlType = ((IMyNamedElementExt)umlElement).UmlType;
            switch (umlType)
            {
                case AllUmlTypes.Realisation:
                    result = "realisation";
                    break;
                case AllUmlTypes.Generalisation:
                    result = "generalisation";
                    break;
                case AllUmlTypes.EncapsulatedClassifier:
                    result = "encapsulated";
                    break;
                case AllUmlTypes.Deployment:
                    result = "distribution";
                    break;
                case AllUmlTypes.Manifestation:
                    result = "manifest";
                    break;
                default:
                    result = "";
                    break;
            }

            // Check for modifications/overrides to the stereotype
            var tmpVal = GetPropertyValue(graphEdge.Owner, "type", "displaystereotype");
            // The type keyword is kept even when stereotype display is off; only the stereotype
            // names are skipped.
            if (tmpVal != "false")
            {
                // Edges take all stereotype names, while nodes above leave out the EA-specific
                // ones.
                var tmpString = string.Join("dsp_stc_SEP", GetStereotypeNames(umlElement, StereotypeChoice.All).Where(x => !string.IsNullOrEmpty(x)));
                if (!string.IsNullOrEmpty(tmpString))
                {
                    var tmpStringReplaced = tmpString.Replace("-_-_Replace_-_-enumeration", "enumeration");
                    // JoinNonEmpty keeps the type keyword first and adds the stereotypes after it,
                    // without a stray separator when either side is empty.
                    result = JoinNonEmpty("dsp_stc_SEP", result, tmpStringReplaced);
                }
            }

            // Fall back to a default text by element type
            if (string.IsNullOrEmpty(result)) {
              var umlType2 = ((IMyNamedElementExt)umlElement).UmlType;
              switch (umlType2)
              {
                  case AllUmlTypes.Dependency:
                    result = "use";
                    break;
                  case AllUmlTypes.Association:
                    result = "association";
                    break;
                  case AllUmlTypes.Connector:
                    // Only assembly connectors get a default label; other connector kinds stay
                    // empty and return null.
                    if (((IMyConnector)umlElement).Kind == ConnectorKind.Assembly)
                      result = "connect";
                    break;
              }
            }

            // Returning null rather than an empty element lets callers leave the label out
            // entirely.
            if (string.IsNullOrEmpty(result))
              return null;

            // Only write out the stereotype if we got any info
            return new XElement("span", new XAttribute("class", "stereotype"), $"<<{result}>>");
        }
        
        #region computed properties used in decisions

        private static object GetReflectedPropertyValue(this object obj, string propertyName)
        {
            // The property is searched in public and non-public members, so the lookup depends
            // only on the name of the runtime type's property.
            var prop = obj.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
            return prop?.GetValue(obj);
        }

        private static string GetEaTagValue(this IMyNamedElement item, string propertyName)
        {
            var el = item.GetReflectedPropertyValue("UnderlyingModel");
            if (el == null) return null;

            var type = el.GetType();
            // The model object and its property collection are recognised only by type name, so a
            // renamed type yields null instead of an exception.
            if (type.Name != "UnderlyingModel") return null;
            var collection = type.GetProperty("Properties").GetValue(el, null);
            if (collection == null) return null;

            type = collection.GetType();
            if (type.Name != "Properties") return null;
            // GetAt is called with the property name as its only argument; any result that is not
            // a string becomes null.
            var result = type.GetMethod("GetAt").Invoke(collection, new object[] { propertyName }) as string;
            return result;
        }

        public static string GetEaType(this IMyNamedElement element) => element.GetEaTagValue("ObjectType");

        public static string GetEaObjectType(this IMyNamedElement element) => element.GetEaTagValue("MetaType");

        public static string GetEaConnectorType(this IMyNamedElement element) => element.GetEaTagValue("ConnectorType");

        public static string GetNType(this IMyNamedElement element) => element.GetEaTagValue("TypeInfo_Type");

        #endregion

        #endregion


        #region for package header and element icons
        public static string GetBase64Icon(this IMyNamedElement element) {
          var imageName = element.UmlType.ToString().ToLower();

          // A "type" stereotype overrides the icon chosen from the UML type.
          if (element.HasStereotype("type", StringComparison.InvariantCultureIgnoreCase))
            imageName = "type";

          // Element types without their own icon resource fall back to the generic package icon.
          var retValue = DiagramGenerator.StringResources.GetString($"package-{imageName}") ?? DiagramGenerator.StringResources.GetString("package-package");
          return retValue;
        }

        public static int PackageHeaderHeight(this IMyGraphNode graphNode) {
          int heightOffset = 20; // Base offset

          // The "type" check here is case-sensitive, unlike the case-insensitive one in
          // GetBase64Icon, so "Type" falls through to the stereotype-text branch and gets 36
          // instead of 22.
          if (graphNode.Element.HasStereotype("type", StringComparison.Ordinal)) 
            heightOffset = 22;
          else if (StereotypeText(graphNode, true).Length > 0) 
            heightOffset = 36;

          return heightOffset;
        }

      #endregion
    }
}
