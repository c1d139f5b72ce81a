/*
 * Extension helpers that turn UML elements and diagram graph nodes into display strings for SVG
 * output, such as stereotype names, created and modified dates, type names and diagram frame
 * titles, and that rescale an SVG document's size. Each graph-node overload reads the node's
 * Element and passes it to the same ContextExtensions call its element overload uses. No state is
 * shared between the methods.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using MelteBex.Components.EAShapeScript2Svg;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2.Activities.BasicActivities;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Profiles;

namespace MelteBex.Components.Uml2Svg.Extensions
{
    public static partial class ContentExtensions
    {
        /// <summary>
        /// A null element gives an empty string. A set Stereotype object takes precedence over
        /// StereotypeString, and StereotypeString may itself be null.
        /// </summary>
        public static string GetStereotypeName(this IMyNamedElement element)
        {
            if (element != null)
            {
                if (element.Stereotype != null)
                {
                    return element.Stereotype.Name;
                }
                
                return element.StereotypeString;
            }

            return "";
        }
        
        /// <summary>
        /// Iterator method, so Stereotypes is read only when the result is enumerated, and names
        /// come out in the collection's order.
        /// </summary>
        public static IEnumerable<string> GetStereotypeNames(this IMyNamedElement element, StereotypeChoice stereotypeChoice = StereotypeChoice.All)
        {
            foreach (var stereotype in element.Stereotypes)
            {
                yield return stereotype.Name;
            }
        }

        public static string CreatedDate(this IMyNamedElement element)
        {
            return ContextExtensions.CreatedDate(element);
        }
        
        public static string CreatedDate(this IMyGraphNode graphNode)
        {
            return ContextExtensions.CreatedDate(graphNode.Element);
        }

        public static string ModifiedDate(this IMyNamedElement element)
        {
            return ContextExtensions.ModifiedDate(element, false);
        }
        
        public static string ModifiedDate(this IMyGraphNode graphNode)
        {
            return ContextExtensions.ModifiedDate(graphNode.Element, false);
        }
        /// <summary>
        /// Same call as ModifiedDate, but with true as the second argument to select the short
        /// form.
        /// </summary>
        public static string ModifiedDateShort(this IMyNamedElement element)
        {
            return ContextExtensions.ModifiedDate(element, true);
        }
        
        public static string ModifiedDateShort(this IMyGraphNode graphNode)
        {
            return ContextExtensions.ModifiedDate(graphNode.Element, true);
        }

        public static string TypeString(this IMyTypedElement typedElement)
        {
            if (typedElement.Type == null)
            {
                // With no Type object, falls back to the first tagged value named "type". This
                // gives null when there is no such tagged value.
                return typedElement.GetTaggedValueByName("type", "").Select(tv => tv.Value).FirstOrDefault();
            }
            
            return typedElement.Type.Name;
        }

        public static string GetDiagramFrameTitle(this IMyGraphNode graphNode)
        {
            var element = graphNode.Element;
            // Only stereotypes whose qualified name starts with "requirements::diagramtypes::"
            // count. Otherwise the lowercased UmlType is used, unencoded. For example, a
            // stereotype named "usecase" and element name "Login" give "[usecase] Login".
            var diagramType = element.Stereotypes.FirstOrDefault(s => s.QualifiedName.StartsWith("requirements::diagramtypes::")); 
            var diagramTypeString = diagramType != null ? HtmlEncode(diagramType.Name) : element.UmlType.ToString().ToLower();
            return $"[{diagramTypeString}] {HtmlEncode(element.Name)}";
        }
        
        public class StereotypeShapeScript
        {
            public string StereotypeName;
            public string Script;
            /// <summary>
            /// These numeric fields start at -1 rather than 0.
            /// </summary>
            public int FillColDec = -1;
            public int FontColDec = -1;
            public int BorderColDec = -1;
            public int BorderWidth = -1;
        }

        public static void FixSvgSizeToMatchEaPicture(this XDocument document)
        {
            // The root element and its width and height attributes must exist, or this throws.
            var widthAttribute = document.Root.Attribute("width").Value;
            double width;
            double height;
            // Both are parsed with the invariant culture. An unparsable width or height is left as
            // it was rather than failing the whole document.
            if (double.TryParse(widthAttribute, NumberStyles.Float, CultureInfo.InvariantCulture, out width))
            {
                // For example, width "100" becomes 136.5, written through ToValidSvgDecimal.
                document.Root.Attribute("width").Value = (width * 1.365).ToValidSvgDecimal();
            }
            if (double.TryParse(document.Root.Attribute("height").Value, NumberStyles.Float, CultureInfo.InvariantCulture, out height))
            {
                document.Root.Attribute("height").Value = (height * 1.365).ToValidSvgDecimal();
            }

            // Descendants includes the root, so this is the root itself when the root is an svg
            // element.
            var firstSvgElement = document.Descendants().FirstOrDefault(e => e.Name.LocalName == "svg");
            if (firstSvgElement != null)
            {
                // Prefixes the existing value, so "800 600" becomes "0 0 800 600". A second call
                // would prefix it again, and a missing viewBox becomes "0 0 ".
                firstSvgElement.SetAttributeValue("viewBox", "0 0 " + firstSvgElement.Attribute("viewBox")?.Value);
            }
        }
    }
}
