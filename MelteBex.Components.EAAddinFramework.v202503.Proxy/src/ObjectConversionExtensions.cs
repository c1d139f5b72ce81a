/*
 * Converts caller data into pipe message types: a sequence becomes a GUID or integer-id collection
 * through caller-supplied selectors, and one EA object becomes an EAObject with at most one member
 * set by its matching ToPipe call.
 */
using System;
using System.Collections.Generic;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types;
using MelteBex.Components.EAAddinFramework.v202503.Proxy.Pipe;

internal static class ObjectConversionExtensions
{
    /// <summary>
    /// Selectors run once per item in enumeration order, so the result keeps source order; an empty
    /// sequence yields an empty collection.
    /// </summary>
    public static GuidCollection ToGuidCollection<T>(this IEnumerable<T> items, Func<T, string> getGuid, Func<T, ObjectType> getObjectType)
    {
        GuidCollection result = new GuidCollection();
        foreach (T item in items)
        {
            result.Items.Add(new GuidItem() { Guid = getGuid.Invoke(item), ObjType = getObjectType.Invoke(item) });
        }
        return result;
    }

    public static IdCollection ToIdCollection<T>(this IEnumerable<T> items, Func<T, int> getId)
    {
        IdCollection result = new IdCollection();
        foreach (T item in items)
        {
            result.Ids.Add(getId.Invoke(item));
        }
        return result;
    }

    public static EAObject ToEAObject(this object source, AnswerOptions options)
    {
        EAObject result = new EAObject();
        // The first matching type test wins; a null or unmatched source returns an EAObject with
        // none of these set, and options reach only package, diagram and element conversions.
        if (source is EA.Package package)
        {
            result.Package = package.ToPipe(options);
        }
        else if (source is EA.Diagram diagram)
        {
            result.Diagram = diagram.ToPipe(options);
        }
        else if (source is EA.Element element)
        {
            result.Element = element.ToPipe(options);
        }
        else if (source is EA.Attribute attribute)
        {
            result.Attribute = attribute.ToPipe();
        }
        else if (source is EA.Method method)
        {
            result.Method = method.ToPipe();
        }
        else if (source is EA.Connector connector)
        {
            result.Connector = connector.ToPipe();
        }
        return result;
    }
}
