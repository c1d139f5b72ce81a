/*
 * Extension helpers that test and find attributes and elements on LINQ to XML nodes. Some match by
 * full name, others by local name regardless of namespace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MelteBex.DataModels.NoMagicXmi;

internal static class XmlExtensions
{
    public static bool HasAttributeStartingWith(this XElement element, string nmXmiRefHrefId, string contains)
    {
        if (element != null)
        {
            var nmXmiIdAttr = element.Attribute(nmXmiRefHrefId);
            // The attribute is found by full name and the prefix test ignores case. A null element
            // gives false.
            return nmXmiIdAttr != null && nmXmiIdAttr.Value.StartsWith(contains, StringComparison.InvariantCultureIgnoreCase);
        }

        return false;
    }

    public static bool HasAttributeEqualTo(this XElement element, string nmXmiRefHrefId, string contains)
    {
        if (element != null)
        {
            // The id is found by local name in any namespace, using
            // NmXmiSchema.AttributeNames.nmXmiIdName whatever the second argument is. It is
            // compared ignoring case.
            var nmXmiIdAttr = element.FindAttributeByLocalName(NmXmiSchema.AttributeNames.nmXmiIdName);
            return nmXmiIdAttr != null && nmXmiIdAttr.Value.Equals(contains, StringComparison.InvariantCultureIgnoreCase);
        }

        return false;
    }

    public static XAttribute FindUnnamespacedAttribute<T>(this T element, string attributeName) where T : XElement
    {
        // Returns the single attribute with this local name that has a non-empty namespace.
        // SingleOrDefault throws if more than one matches.
        return element.Attributes().SingleOrDefault(o => o.Name.NamespaceName != "" && o.Name.LocalName == attributeName);
    }

    public static XAttribute FindAttributeByLocalName<T>(this T element, string attributeName) where T : XElement
    {
        // Throws if two attributes in different namespaces share the local name.
        return element.Attributes().SingleOrDefault(o => o.Name.LocalName == attributeName);
    }

    public static IEnumerable<XElement> ElementsWithLocalName<T>(this IEnumerable<T> source, string localName) where T : XContainer
    {
        // Gathers the child elements of every node in source, then filters them by local name with
        // the namespace ignored.
        return source.Elements().Where(o => o.Name.LocalName == localName);
    }
}
