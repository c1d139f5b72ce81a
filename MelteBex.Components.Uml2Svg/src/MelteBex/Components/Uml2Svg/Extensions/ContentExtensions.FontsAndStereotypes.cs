using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Components;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.MyUml.Uml2.Profile;
#endif
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using System.Xml.XPath;
using IDiagram = MelteBex.DataModels.MyUml.DiagramInterchange.IMyDiagram;

namespace MelteBex.Components.Uml2Svg.Extensions;

public static partial class ContentExtensions
{
    public static void GetFontSettings(
        this IMyGraphNode graphNode,
        out string fontFamily,
        out double fontSize,
        out bool fontIsBold,
        out bool fontIsItalic,
        out bool fontIsUnderlined)
    {
        fontSize = -1;
        string? fontSizeString = graphNode.GetTaggedValueByName("font.size").Select(item => item.Value).FirstOrDefault();
        if (fontSizeString != null)
        {
            double.TryParse(fontSizeString, out fontSize);
            // The tagged value is divided by 10 and scaled by 1.24, then rounded to two places;
            // for example "90" gives 9 × 1.24 = 11.16.
            fontSize = Math.Round(fontSize  / 10 * 1.24, 2 );
            // A failed parse leaves 0, and any result of 1 or less becomes -1, which FontStyle
            // reads as no size.
            fontSize = fontSize > 1 ? fontSize : -1;
        }

        var fontFace = graphNode.GetTaggedValueByName("font.face").Select(item => item.Value).FirstOrDefault();
        // A missing or empty face falls back to Arial.
        fontFamily = string.IsNullOrEmpty(fontFace) ? "Arial" : fontFace;

        var style = graphNode.GetTaggedValueByName("font.weight").Select(item => item.Value).FirstOrDefault();
        // Only the exact string "True" counts. "true" or "1" leave the flag off.
        fontIsBold = style == "True";

        style = graphNode.GetTaggedValueByName("font.style").Select(item => item.Value).FirstOrDefault();
        fontIsItalic = style == "True";

        style = graphNode.GetTaggedValueByName("font.underlined").Select(item => item.Value).FirstOrDefault();
        fontIsUnderlined = style == "True";
    }


    public static string FontStyle(this IMyGraphNode graphNode)
    {
        string outStyle = null;

        graphNode.GetFontSettings(out string fontFamily, out double fontSize, out var fontIsBold, out var fontIsItalic, out var fontIsUnderlined);
        var styleFontWeight = fontIsBold ? "bold" : "normal";
        var styleFontStyle = fontIsItalic ? "italic" : "normal";
        var styleFontDecoration = fontIsUnderlined ? "underline" : "normal";
        var fontColor = GetFontColorEaInt(graphNode);
        // A colour of -1 counts as unset and renders black.
        var styleFontColor = fontColor == -1 ? "#000000" : DecimalColorToHex(fontColor);
        var styleFontTransform =
            graphNode.GetTaggedValueByName("font.textTransform").Select(item => item.Value).FirstOrDefault() switch
            {
                "UPPERCASE" => "uppercase",
                "LOWERCASE" => "lowercase",
                "CAPITALIZE" => "capitalize",
                _ => "none"
            };

        outStyle = $"font-weight: {styleFontWeight}; font-style: {styleFontStyle}; text-decoration: {styleFontDecoration};" +
                   $"font-family: '{fontFamily}'; fill: {styleFontColor}; text-transform: {styleFontTransform};";

        // With no positive size the font-size property is left out.
        if (fontSize > 0)
            outStyle += $" font-size: {fontSize.ToValidSvgDecimal()}pt;";

        return outStyle;
    }

    public static string SurroundIfAny(this string text, string prefix, string postfix)
    {
        // Whitespace-only text gives an empty string, not the bare prefix and postfix.
        if (!string.IsNullOrWhiteSpace(text))
        {
            return prefix + text + postfix;
        }

        return "";
    }

    public static string AppendIfAny(this string a, string separator, string b)
    {
        // Only b is tested. a is returned as given, even when blank.
        if (string.IsNullOrWhiteSpace(b))
        {
            return a;
        }

        return a + separator + b;
    }

    public static string JoinNonEmpty(this string separator, string a, string b)
    {
        // Whitespace-only parts are dropped. If both are blank, a is returned unchanged.
        if (string.IsNullOrWhiteSpace(b))
        {
            return a;
        }

        if (string.IsNullOrWhiteSpace(a))
        {
            return b;
        }

        return a + separator + b;
    }

    /// <summary>
    /// Gets the stereotype of this element as a &lt;div class="stereotype"&gt;…&lt;/div&gt; string for embedding
    /// in SVG &lt;foreignObject&gt; containers.
    /// </summary>
    public static string Stereotype(this IMyGraphNode graphNode)
    {
        var element = graphNode.XStereotype();
        // DisableFormatting keeps the markup on one line. Removing the XHTML xmlns attribute keeps
        // each embedded snippet from declaring the namespace again.
        return element?.ToString(SaveOptions.DisableFormatting).Replace(" xmlns=\"http://www.w3.org/1999/xhtml\"", "") ?? "";
    }

    /// <summary>
    /// Gets the stereotype of this element as a &lt;div class="stereotype"&gt;…&lt;/div&gt; XElement for embedding
    /// in SVG &lt;foreignObject&gt; containers.
    /// </summary>
    public static XElement XStereotype(this IMyGraphNode graphNode)
    {
        string stereotypes = graphNode.StereotypeText(false);

        if (!string.IsNullOrEmpty(stereotypes))
        {
            return new XElement(DiagramGenerator.XHtmlNs + "div", 
                new XAttribute("class", "stereotype"),
                stereotypes);
        }

        return null;
    }

    public static string StereotypeText(this IMyGraphNode graphNode, bool htmlEncoded)
    {
        string stereotypeText = String.Empty;

        // Stereotypes are hidden only when the property is exactly "False"; a missing value shows
        // them.
        var setHideStereotypes = graphNode.Owner.GetPropertyValue("setShowStereotypes", "notation") == "False";
        if (!setHideStereotypes)
        {
            if (graphNode.Element != null)
            {
                var stereotypeNames = String.Join("|",graphNode.Element.GetStereotypeNames(StereotypeChoice.NonEaSpecifics)
                    .Where(stereotypeName => !stereotypeName.StartsWith("LOGICALPACKAGE", StringComparison.InvariantCultureIgnoreCase)));   // force EA's Logical Packages to look unstereotyped.
                stereotypeNames = stereotypeNames.Replace("«usecase»", "").Replace("«use case»", "");
                var umlType = graphNode.Element.UmlType;
                switch (umlType)
                {
                    case AllUmlTypes.Component:
                        // Gives "«component»", or "«component»|«x»" when stereotype «x» is
                        // present.
                        stereotypeText = AppendIfAny("«component»", "|", stereotypeNames);
                        break;
                    case AllUmlTypes.Constraint:
                        stereotypeText = stereotypeNames;
                        // The default keyword is used only when there are no stereotypes.
                        // Otherwise the stereotypes replace it.
                        if (String.IsNullOrEmpty(stereotypeText))
                        {
                            stereotypeText = "«constraint»";
                        }
                        break;
                    case AllUmlTypes.Class:
                        stereotypeText = AppendIfAny("«class»", "|", stereotypeNames);
                        break;
                    case AllUmlTypes.Artifact:
                        stereotypeText = AppendIfAny("«artifact»", "|", stereotypeNames);
                        break;
#if OTHER_VERSION // AllUmlTypes (060) has no Database
                    case AllUmlTypes.Database:
                        stereotypeText = AppendIfAny("«database»", "|", stereotypeNames);
                        break;
#endif

                    case AllUmlTypes.Duration:
                        stereotypeText = stereotypeNames;
                        if (String.IsNullOrEmpty(stereotypeText))
                        {
                            stereotypeText = "«duration»";
                        }
                        break;

                    case AllUmlTypes.ExpansionRegion:
                        var region = graphNode.Element as IMyExpansionRegion;
                        var mode = region.Mode;
                        // The mode's enum name in lowercase, without guillemets, comes before any
                        // stereotypes.
                        stereotypeText = AppendIfAny(mode.ToString().ToLower(), "|", stereotypeNames);
                        break;
#if OTHER_VERSION // AllUmlTypes (060) has no Diagram or DestructorOperation, and MyUml has no IDiagram
                    case AllUmlTypes.Diagram:
                        var owner = graphNode.Owner as IDiagram;
                        // Only activity diagrams get a label; other diagram types give an empty
                        // string.
                        if (owner.DiagramType == DiagramTypes.Activity)
                        {
                            stereotypeText = AppendIfAny("«activity»", "|", stereotypeNames);
                        }

                        break;
                    case AllUmlTypes.DestructorOperation:
                        stereotypeText = AppendIfAny("«destroy»", "|", stereotypeNames);
                        break;
#endif
                    case AllUmlTypes.Device:
                        // Adds "block" without guillemets only when the element lacks a block
                        // stereotype, so the label never appears twice.
                        stereotypeText =
                            graphNode.Element.HasStereotype("block", StringComparison.InvariantCultureIgnoreCase)
                                ? stereotypeNames
                                : AppendIfAny("block", "|", stereotypeNames);
                        break;
                    case AllUmlTypes.Enumeration:
                        stereotypeText = AppendIfAny("«enumeration»", "|", stereotypeNames);
                        break;

                    case AllUmlTypes.Package:
                        stereotypeText = AppendIfAny("«package»", "|", stereotypeNames);
                        break;
                    case AllUmlTypes.Port:
                        stereotypeText = AppendIfAny("«port»", "|", stereotypeNames);
                        break;
                    case AllUmlTypes.Profile:
                        stereotypeText = AppendIfAny("«profile»", "|", stereotypeNames);
                        break;
                    case AllUmlTypes.OpaqueBehavior:
                        stereotypeText = AppendIfAny("«opaqueBehaviour»", "|", stereotypeNames);
                        break;
                    case AllUmlTypes.Property:
                        // The «__global__» stereotype is never shown on properties.
                        stereotypeText = stereotypeNames.Replace("«__global__»", "");
                        break;
                    default:
                        stereotypeText = stereotypeNames;
                        break;
                }
            }
        }

        // An empty result is returned as string.Empty whatever htmlEncoded is.
        if (!string.IsNullOrEmpty(stereotypeText))
        {
            return htmlEncoded
                ? HtmlEncode(stereotypeText)
                : stereotypeText;
        }

        return string.Empty;
    }

    /// <summary>
    /// Gets the name of this element, prefixed with "«stereotype»" if it's defined.
    /// </summary>
    public static string NameWithStereotype(this IMyGraphNode graphNode)
    {
        var name = graphNode.Name();
        var stereotype = graphNode.StereotypeText(true);

        if (!string.IsNullOrEmpty(stereotype))
        {
            // The stereotype and name are joined with no separator. The stereotype is HTML-encoded
            // but the name is not.
            return string.Format("{0}{1}", stereotype, name);
        }

        return name;
    }


    /// <summary>
    /// Gets the stereotype (and other user defined labels) of this connector or connector end.
    /// </summary>
    public static XElement XStereotype(this IMyGraphEdge graphEdge)
    {
        var textElement = "";

        var connectorOrConnectorEnd = graphEdge.Element;

        if (connectorOrConnectorEnd != null)
        {
            var umlType = connectorOrConnectorEnd.UmlType;
            string className;
            switch (umlType)
            {
                case AllUmlTypes.Association:
                    className = "association";
                    break;
                case AllUmlTypes.ConnectorEnd:
                    className = "connectorEnd";
                    break;
                case AllUmlTypes.Dependency:
                    className = "dependency";
                    break;
                case AllUmlTypes.Generalization:
                    className = "generalization";
                    break;
                case AllUmlTypes.Realization:
                    className = "realization";
                    break;
                default:
                    // textElement is still empty here, so unlisted types start with no class name.
                    className = textElement;
                    break;
            }

            textElement = className;

            var setHideStereotypes = graphEdge.Owner.GetPropertyValue("setShowStereotypes", "notation") == "False";
            if (!setHideStereotypes)
            {
                var stereotypeNames = string.Join("|", connectorOrConnectorEnd.GetStereotypeNames(StereotypeChoice.All)
                    .Where(stereotypeName => !stereotypeName.StartsWith("LOGICALPACKAGE",StringComparison.InvariantCultureIgnoreCase)));   // force EA's Logical Packages to look unstereotyped.
                if (!string.IsNullOrEmpty(stereotypeNames))
                {
                    stereotypeNames = stereotypeNames.Replace("«usecase»", "«use Case»");
                    // The type class name comes first, with a space before the stereotypes, e.g.
                    // "dependency «x»".
                    textElement = " ".JoinNonEmpty(textElement, stereotypeNames);
                }
            }

            // Fallback labels apply only when the type gave no class name and no stereotypes were
            // added.
            if (string.IsNullOrEmpty(textElement))
            {
                var type = connectorOrConnectorEnd.UmlType;
                switch (type)
                {
                    case AllUmlTypes.ActivityFinalNode:
                        textElement = "final";
                        break;
                    case AllUmlTypes.FlowFinalNode:
                        textElement = "terminated";
                        break;
                    case AllUmlTypes.Connector:
                        if ((connectorOrConnectorEnd as IMyConnector).Kind == ConnectorKind.Assembly)
                        {
                            textElement = "assembly";
                        }

                        break;
                }
            }
        }

        if (!string.IsNullOrEmpty(textElement))
        {
            // Every label gets guillemets here, so the fallbacks carry none of their own. For
            // example, "terminated" becomes "«terminated»". The span has no namespace, unlike
            // the node variant's XHTML div.
            return new XElement("span", new XAttribute("class", "stereotype"),
                string.Format("«{0}»", textElement));
        }

        return null;
    }

    private static object GetReflectedProperty(this object? instance, string propertyName)
    {
        // Non-public properties are searched too. Null is returned when the property does not
        // exist.
        PropertyInfo pi = instance.GetType().GetProperty(propertyName,
                                             BindingFlags.Public |
                                             BindingFlags.NonPublic |
                                             BindingFlags.Instance |
                                             BindingFlags.FlattenHierarchy);
        if (pi is not null)
        {
            return pi.GetValue(instance);
        }

        return null;
    }

    private static string? GetReflectedEaValue(this IMyUmlElement element, string valueName)
    {
        // Every step must match or the result is null: a property named UmlU2 whose runtime type
        // is named "UmlU2", its "Obj" property of a type named "Obj", and a GetI method taking the
        // value name.
        object umlU2 = GetReflectedProperty(element, "UmlU2");
        if (umlU2 != null)
        {
            var reflectedType = umlU2.GetType();
            if (reflectedType.Name == "UmlU2")
            {
                object umlU2Obj = reflectedType.GetProperty("Obj").GetValue(umlU2, null);
                if (umlU2Obj != null)
                {
                    reflectedType = umlU2Obj.GetType();
                    if (reflectedType.Name == "Obj")
                    {
                        // A non-string result from GetI becomes null through the as cast.
                        return reflectedType.GetMethod("GetI").Invoke(umlU2Obj, new object[] { valueName }) as string;
                    }
                }
            }
        }

        return null;
    }


    /// <summary>
    /// The Ea* getters return null when the element lacks the reflected chain.
    /// </summary>
    public static string GetEaType(this IMyNamedElement element)
    {
        return element.GetReflectedEaValue("EaType");
    }
    public static string GetEaObjectType(this IMyNamedElement element)
    {
        return element.GetReflectedEaValue("EaObjectType");
    }
    public static string GetEaConnectorType(this IMyNamedElement element)
    {
        return element.GetReflectedEaValue("EaConnectorType");
    }
    public static string GetNType(this IMyNamedElement element)
    {
        return element.GetReflectedEaValue("NType");
    }


    /// <summary>
    /// Gets the image for this named element and it's stereotypes.
    /// </summary>
    public static string GetBase64Icon(this IMyNamedElement element)
    {
        // The key is the lowercased UmlType name. A block stereotype overrides it with "block".
        string key = element.UmlType.ToString().ToLower();

        if (element.HasStereotype("block", StringComparison.InvariantCultureIgnoreCase))
        {
            key = "block";
        }

        string? base64Image = DiagramGenerator.localizedText.GetString("icon." + key);

        // A type with no icon resource gets the "icon.undefined" image.
        return base64Image ?? DiagramGenerator.localizedText.GetString("icon.undefined");
    }

    public static int PackageHeaderHeight(this IMyGraphNode graphNode)
    {
        // This constant is the "big" package header height without stereotypes
        var headerHeightNoStereotype = 20;
        // This check is ordinal, while StereotypeText drops logical package names in any case. So
        // a lowercase logical package gets 20 here, not 22.
        if (graphNode.Element.HasStereotype("LOGICALPACKAGE", StringComparison.Ordinal)) // Case-sensitive intentionally.
        {
            // Logical packages always use the "small" package header height
            return 22;
        }

        var stereotype = graphNode.StereotypeText(true);
        var hasStereotype = stereotype.Length > 0;
        // StereotypeText honours setShowStereotypes, so hidden stereotypes give the 20 height.
        var headerHeight = hasStereotype ? 36 : headerHeightNoStereotype;

        return headerHeight;
    }
}
