/*
 * Static extension helpers that wrap repository contract types into message objects: property
 * updates, tagged value updates, object and parameter updates, ID and Guid requests, collections
 * and EAObject wrappers. Single-item overloads wrap their argument in a one-element array and
 * defer to the matching enumerable overload, so the enumerable overloads are the only place that
 * builds a ParametersUpdate or TaggedValuesUpdate. CreateTaggedValueUpdate chains through ToTag
 * and then three ToUpdate overloads in turn. No state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.Components.EAAddinFramework.Contracts.Types;
using MelteBex.Components.EAAddinFramework.Contracts.Types.Repository;
using Attribute = MelteBex.Components.EAAddinFramework.Contracts.Types.Attribute;
using Guid = MelteBex.Components.EAAddinFramework.Contracts.Types.Guid;

namespace MelteBex.Components.EAAddinFramework.Addin;

public static class MessageExtensions
{
    #region Property update

    /// <summary>
    /// The target's Guid and ObjType come from the object itself, so only the property name and the
    /// new value are supplied.
    /// </summary>
    public static PropertyUpdate ToPropertyUpd(this IIdentifiableObj idObj, string propertyName, string? value)
    {
        return new PropertyUpdate { Guid = idObj.Guid, ParentObjType = idObj.ObjType, Property = propertyName, Value = value };
    }

    /// <summary>
    /// Here the caller passes the parent guid and type directly, and the guid may be null.
    /// </summary>
    public static PropertyUpdate ToPropertyUpd(this string propertyName, string? value, string? parentGuid, ObjectType parentObjecType)
    {
        return new PropertyUpdate { Guid = parentGuid, ParentObjType = parentObjecType, Property = propertyName, Value = value };
    }

    #endregion

    /// <summary>
    /// Notes is assigned only when non-null, so a null argument leaves whatever default TaggedValue
    /// gives Notes.
    /// </summary>
    public static TaggedValue ToTag(this string tagName, string value, string? notes)
    {
        var tag = new TaggedValue
        {
            Name = tagName,
            Value = value,
        };
        if (notes != null)
        {
            tag.Notes = notes;
        }

        return tag;
    }

    /// <summary>
    /// Each of these overloads fills exactly one slot of a new EAObject and attaches a fresh
    /// default ItemOptions.
    /// </summary>
    public static ObjUpdate ToUpdate(this Attribute item)
    {
        return new ObjUpdate { Object = new EAObject { Attribute = item }, SubItemOptions = new ItemOptions() };
    }

    public static ObjUpdate ToUpdate(this Connector item)
    {
        return new ObjUpdate { Object = new EAObject { Connector = item }, SubItemOptions = new ItemOptions() };
    }

    public static ObjUpdate ToUpdate(this Diagram item)
    {
        return new ObjUpdate { Object = new EAObject { Diagram = item }, SubItemOptions = new ItemOptions() };
    }

    public static ObjUpdate ToUpdate(this Element item)
    {
        return new ObjUpdate { Object = new EAObject { Element = item }, SubItemOptions = new ItemOptions() };
    }

    public static ObjUpdate ToUpdate(this Method item)
    {
        return new ObjUpdate { Object = new EAObject { Method = item }, SubItemOptions = new ItemOptions() };
    }

    public static ObjUpdate ToUpdate(this Package item)
    {
        return new ObjUpdate { Object = new EAObject { Package = item }, SubItemOptions = new ItemOptions() };
    }

    public static ParametersUpdate ToUpdate(this Parameter parameter, string parentGuid)
    {
        return ToUpdate(new Parameter[] { parameter }, parentGuid);
    }

    public static ParametersUpdate ToUpdate(this IEnumerable<Parameter> parameters, string parentGuid)
    {
        var parametersUpdate = new ParametersUpdate { ParentGuid = parentGuid };
        // Union is lazy and drops duplicates using Parameter's equality, keeping any existing
        // Parameters first; the incoming sequence is read only when Parameters is later
        // enumerated.
        parametersUpdate.Parameters = parametersUpdate.Parameters.Union(parameters);
        return parametersUpdate;
    }

    public static TaggedValuesUpdate CreateTaggedValueUpdate(this ITaggedObject taggedObject, string tagName, string tagValue, string tagNotes = null)
    {
        return ToTag(tagName, tagValue, tagNotes).ToUpdate(taggedObject);
    }

    public static TaggedValuesUpdate ToUpdate(this TaggedValue taggedValue, ITaggedObject taggedObject)
    {
        return taggedValue.ToUpdate(taggedObject.Guid, taggedObject.ObjType);
    }

    public static TaggedValuesUpdate ToUpdate(this TaggedValue taggedValue, string parentGuid, ObjectType parentObjectType)
    {
        return new TaggedValue[] { taggedValue }.ToUpdate(parentGuid, parentObjectType);
    }

    public static TaggedValuesUpdate ToUpdate(this IEnumerable<TaggedValue> taggedValues, string parentGuid, ObjectType parentObjectType)
    {
        var tagUpdate = new TaggedValuesUpdate { ParentObjType = parentObjectType, ParentGuid = parentGuid };
        // Unlike the parameter version, AddRange keeps duplicate tags.
        tagUpdate.TaggedValues.AddRange(taggedValues);
        return tagUpdate;
    }

    /// <summary>
    /// Sorts on the full string, prefix included, then keeps only the text after the first colon,
    /// e.g. ["b:x", "a:y"] becomes ["y", "x"].
    /// </summary>
    public static void SortAndClean(this IList<string> items)
    {
        // ToList copies the sorted items before Clear; a deferred query would otherwise read the
        // emptied list.
        var sortedItems = items.OrderBy(c => c).ToList();

        items.Clear();
        foreach (var item in sortedItems)
        {
            // With no colon IndexOf gives -1, so pos is 0 and the whole string is kept.
            var pos = item.IndexOf(value: ":") + 1;
            items.Add(item: item[pos..]);
        }
    }

    /// <summary>
    /// The flag is passed to AnswerOptions.WithCollection and ends up in the request's Options.
    /// </summary>
    public static ID ToId(this int id, bool returnWithCollections = false)
    {
        return new ID { Value = id, Options = AnswerOptions.WithCollection(returnWithCollections) };
    }

    public static OutputTab ToOutputTab(this string name, string text = "", int id = -1)
    {
        return new OutputTab { Name = name, Text = text, Id = id };
    }

    public static Guid ToGuid(this string guid, bool returnWithCollections = false)
    {
        return new Guid { Value = guid, Options = AnswerOptions.WithCollection(returnWithCollections) };
    }

    public static bool ShouldIncludeCollections(this AnswerOptions options)
    {
        // A null options object counts as not including collections.
        return options is null == false && options.IncludeCollections;
    }

    public static bool ShouldIncludeCollections(this GuidItem item)
    {
        // Checks item and then its Options for null before reading IncludeCollections, so either
        // being null gives false.
        return item is null == false && item.Options is null == false && item.Options.IncludeCollections;
    }

    /// <summary>
    /// convert is called once per item in enumeration order, and each result is added as is.
    /// </summary>
    public static GuidCollection ToCollection(this IEnumerable<IIdentifiableObj> items, Func<IIdentifiableObj, GuidItem> convert)
    {
        var col = new GuidCollection();
        foreach (var item in items)
        {
            col.Items.Add(convert.Invoke(arg: item));
        }

        return col;
    }

    public static GuidCollection ToGuidCollection(this IEnumerable<IIdentifiableObj> items)
    {
        var col = new GuidCollection();
        foreach (var item in items)
        {
            col.Items.Add(item.ToGuidItem());
        }

        return col;
    }

    /// <summary>
    /// Collects each element's Id rather than its guid.
    /// </summary>
    public static IdCollection ToIdCollection(this IEnumerable<INamedElement> items)
    {
        var col = new IdCollection();
        foreach (var item in items)
        {
            col.Ids.Add(item: item.Id);
        }

        return col;
    }

    /// <summary>
    /// These wrappers fill one EAObject slot like the ToUpdate overloads, without the ObjUpdate
    /// envelope or ItemOptions.
    /// </summary>
    public static EAObject ToEAObject(this Package item)
    {
        return new EAObject { Package = item };
    }

    public static EAObject ToEAObject(this Element item)
    {
        return new EAObject { Element = item };
    }

    public static EAObject ToEAObject(this Attribute item)
    {
        return new EAObject { Attribute = item };
    }

    public static EAObject ToEAObject(this Method item)
    {
        return new EAObject { Method = item };
    }

    public static EAObject ToEAObject(this Connector item)
    {
        return new EAObject { Connector = item };
    }

    public static EAObject ToEAObject(this Diagram item)
    {
        return new EAObject { Diagram = item };
    }
}
