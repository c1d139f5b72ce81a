/*
 * Provides extension methods for attribute lookups on XElement that tolerate null. The prefix and
 * equality tests return false for a null element or a missing attribute and compare
 * case-insensitively. The local-name lookups ignore namespaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MelteBex.DataModels.NoMagicXmi;

internal static class XmlExtensions
{
    /// <summary>
    /// The name is used as an XName without a namespace, so only an unqualified attribute of that
    /// exact name is found.
    /// </summary>
    public static bool HasAttributeStartingWith(this XElement? element, string myUmlName, string value)
    {
        if (element != null)
        {
            var xAttribute = element.Attribute(myUmlName);
            if (xAttribute != null)
            {
                return xAttribute.Value.StartsWith(value, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        return false;
    }

    public static bool HasAttributeEqualTo(this XElement? element, string myUmlName, string value)
    {
        if (element != null)
        {
            // Finds the attribute by the local name of XmiNamespace.LocalIdQualifiedName, in any
            // namespace.
            var xAttribute = element.GetAttributeByLocalName(XmiNamespace.LocalIdQualifiedName.LocalName);
            if (xAttribute != null)
            {
                return xAttribute.Value.Equals(value, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        return false;
    }

    #region Get XAttribute From Namespace
    
    /// <summary>
    /// Only namespaced attributes count. SingleOrDefault throws if two of them share the local
    /// name.
    /// </summary>
    public static XAttribute? GetUnqualifiedAttribute<T>(this T element, string localName) where T : XElement
        => element.Attributes().SingleOrDefault(attr => attr.Name.NamespaceName != "" && attr.Name.LocalName == localName);
    
    /// <summary>
    /// Attributes in any namespace, or none, match, so two attributes with the same local name make
    /// SingleOrDefault throw.
    /// </summary>
    public static XAttribute? GetAttributeByLocalName<T>(this T element, string localName) where T : XElement
        => element.Attributes().SingleOrDefault(attr => attr.Name.LocalName == localName);
    
    /// <summary>
    /// Returns the child elements of every container in the sequence whose local name matches.
    /// </summary>
    public static IEnumerable<XElement> ElementsByLocalName<T>(this IEnumerable<T> elements, string localName) where T : XContainer
        => elements.Elements().Where(el => el.Name.LocalName == localName);
    
    #endregion
}
