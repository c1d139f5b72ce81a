/*
 * Mutable builder for an intermediate object: it holds an identifier, a replaceable meta-info
 * builder, a property list and a tag list, and ToIntermediateObject copies them into an
 * IntermediateObject. Properties are kept sorted by IntermediatePropertyComparer, so each property
 * operation is a binary search that replaces, inserts at the insertion point, or removes. Tags
 * stay in insertion order and are searched one by one by Id or Name; only the Tags view,
 * ToIntermediateObject and Equals see them sorted. Overloads taking a source object copy one
 * property value from another object into a property or tag of this one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Contracts;

/// <summary>
/// Collection to add new properties to an exiting metamodel
/// </summary>
public sealed class IntermediateObjectBuilder : IReadOnlyIntermediateObject
{
    /// <summary>
    /// Fixed for the builder's lifetime and the only input to GetHashCode, so the hash stays stable
    /// while properties and tags change.
    /// </summary>
    private readonly Identifier _identifier;
    /// <summary>
    /// Must stay sorted by IntermediatePropertyComparer, because every BinarySearch here depends on
    /// it; entries go in only through AddOrUpdateProperty or the sorting constructor.
    /// </summary>
    private readonly List<IntermediateProperty> _properties;
    /// <summary>
    /// Not readonly because DeleteTags swaps in a filtered list; order is insertion order and names
    /// may repeat.
    /// </summary>
    private List<IIntermediateTag> _tags;

    /// <inheritdoc />
    public Identifier Identifier => _identifier;

    /// <summary>
    /// Derived from MetaInfo on each read, so assigning a new MetaInfo changes it.
    /// </summary>
    public ModelType ModelType => this.MetaInfo.GetModelType();
    IReadOnlyMetaInfo IReadOnlyIntermediateObject.MetaInfo => this.MetaInfo;

    public MetaInfoBuilder MetaInfo { get; set; }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="identifier">the unique identifier of the object</param>
    public IntermediateObjectBuilder(Identifier identifier) : this(new MetaInfoBuilder(), identifier)
    {
    }

    /// <summary />
    /// <param name="metaInfo"></param>
    /// <param name="identifier"></param>
    public IntermediateObjectBuilder(MetaInfoBuilder metaInfo, Identifier identifier)
    {
        MetaInfo = metaInfo;
        _identifier = identifier;
        _properties = new List<IntermediateProperty>();
        _tags = new List<IIntermediateTag>();
    }

    /// <summary />
    /// <param name="metaInfo"></param>
    /// <param name="identifier"></param>
    /// <param name="properties"></param>
    /// <param name="tags"></param>
    public IntermediateObjectBuilder(MetaInfoBuilder metaInfo, Identifier identifier,
        IEnumerable<IntermediateProperty> properties, IEnumerable<IIntermediateTag> tags) : this(metaInfo, identifier)
    {
        _properties.AddRange(properties);
        // we need to keep this sorted to enable fast lookup for IntermediateObjects
        _properties.Sort(IntermediatePropertyComparer.Instance);
        _tags.AddRange(tags);
    }
    /// <inheritdoc />
    public IIntermediateObject ToIntermediateObject()
    {
        // Properties go out in sorted order and tags in the Tags comparer order; both are copied
        // to new arrays, so later builder changes do not alter them.
        return new IntermediateObject(this.MetaInfo.ToMetaInfo(), Identifier, _properties.ToArray(), Tags.ToArray());
    }
    /// <inheritdoc />
    public IEnumerable<IntermediateProperty> PropertyBag => _properties;
    /// <summary>
    /// BinarySearch returns the index of an entry the comparer treats as equal, or the bitwise
    /// complement of the insertion point. Example: with entries [A, C] in comparer order and B
    /// between them, the search returns ~1 = -2, and ~(-2) = 1 inserts B at index 1, keeping the
    /// list sorted.
    /// </summary>
    private void AddOrUpdateProperty(IntermediateProperty prop)
    {
        int pos = _properties.BinarySearch(prop, IntermediatePropertyComparer.Instance);
        if (pos >= 0)
        {
            // A match is replaced whole, so its old value and reference are dropped.
            _properties[pos] = prop;
        }
        else
        {
            _properties.Insert(~pos, prop);
        }
    }

    /// <inheritdoc />
    public void AddOrUpdateProperty(string name, string @namespace, string value, string? reference = null)
    {
        var prop = IntermediateProperty.Create(name, @namespace, value, reference);
        AddOrUpdateProperty(prop);
    }

    /// <summary />
    /// <param name="name"></param>
    /// <param name="namespace"></param>
    /// <param name="sourceObject"></param>
    /// <param name="sourceName"></param>
    /// <param name="sourceNamespace"></param>
    public void AddOrUpdateProperty(string name, string @namespace, IReadOnlyIntermediateObject sourceObject, string sourceName, string sourceNamespace)
    {
        // A missing source property comes back as IntermediateProperty.Empty with a null Value, so
        // this overload then leaves any existing target property untouched. Only the value is
        // copied; the source Reference is not.
        var prop = sourceObject.GetProperty(sourceName, sourceNamespace);
        if (prop.Value != null)
        {
            AddOrUpdateProperty(name, @namespace, prop.Value);
        }
    }

    /// <summary />
    /// <param name="name"></param>
    /// <param name="namespace"></param>
    /// <param name="sourceObject"></param>
    /// <param name="sourceName"></param>
    /// <param name="sourceNamespace"></param>
    /// <param name="defaultValue"></param>
    public void AddOrUpdateProperty(string name, string @namespace, IReadOnlyIntermediateObject sourceObject, string sourceName, string sourceNamespace, string defaultValue)
    {
        var prop = sourceObject.GetProperty(sourceName, sourceNamespace);
        // Unlike the overload above this always writes: a missing or null source value becomes
        // defaultValue. The source Reference is not copied.
        AddOrUpdateProperty(name, @namespace, prop.Value ?? defaultValue);
    }

    /// <summary />
    /// <param name="name"></param>
    /// <param name="namespace"></param>
    public void RemoveProperty(string name, string @namespace)
    {
        // The probe carries only name and namespace; the comparer's ordering decides whether it
        // matches a stored entry.
        var key = new IntermediateProperty(name, @namespace, null, null);
        var pos = _properties.BinarySearch(key, IntermediatePropertyComparer.Instance);
        if (pos >= 0)
        {
            _properties.RemoveAt(pos);
        }
    }

    /// <summary />
    /// <param name="name"></param>
    /// <param name="namespace"></param>
    /// <returns></returns>
    public IntermediateProperty GetProperty(string name, string @namespace)
    {
        var key = new IntermediateProperty(name, @namespace, null, null);
        int pos = _properties.BinarySearch(key, IntermediatePropertyComparer.Instance);
        if (pos < 0)
        {
            // Empty has null name, namespace and value, so callers test Value for null instead of
            // checking for a missing result.
            return IntermediateProperty.Empty;
        }
        else
        {
            return _properties[pos];
        }
    }

    /// <inheritdoc />
    public string? GetPropertyValue(string name, string @namespace, string? defaultValue = default)
    {
        var prop = GetProperty(name, @namespace);
        // Returns defaultValue both when the property is missing and when it exists with a null
        // Value.
        return prop.Value ?? defaultValue;
    }

    /// <inheritdoc />
    public IEnumerable<IIntermediateTag> Tags => _tags.OrderBy(p => p, IntermediateStereotypeComparer.Default);

    /// <summary />
    /// <param name="name"></param>
    /// <param name="value"></param>
    public void AddTag(string name, string value)
    {
        var newTag = IntermediateTag.Create(name, value);
        // Appends without checking for an existing name or Id, so duplicates are possible; GetTag
        // then returns the earliest one.
        _tags.Add(newTag);
    }
    /// <summary />
    /// <param name="newTag"></param>
    public void AddTag(IIntermediateTag newTag)
    {
        _tags.Add(newTag);
    }

    /// <summary />
    /// <param name="id"></param>
    public void DeleteTag(string id)
    {
        // Only the first tag with this Id is removed.
        int position = _tags.FindIndex(tag => string.CompareOrdinal(tag.Id, id) == 0);
        if (position > -1)
        {
            _tags.RemoveAt(position);
        }
    }

    /// <summary />
    /// <param name="name"></param>
    public void DeleteTags(string name)
    {
        List<IIntermediateTag> entriesToKeep = _tags.Where(t => string.CompareOrdinal(t.Name, name) != 0).ToList();
        // The field is replaced only when something was filtered out; enumerables already returned
        // by GetTags keep reading the old list.
        if (entriesToKeep.Count != _tags.Count)
            _tags = entriesToKeep;
    }

    /// <inheritdoc />
    public void AddOrUpdateTag(IIntermediateTag newTag)
    {
        // Matches on Id, whereas the name-based overload below matches on Name.
        var position = _tags.FindIndex(tag => string.CompareOrdinal(tag.Id, newTag.Id) == 0);
        if (position > -1)
        {
            _tags[position] = newTag;
        }
        else
        {
            _tags.Add(newTag);
        }
    }

    /// <inheritdoc />
    public void AddOrUpdateTag(string name, string value)
    {
        var newTag = IntermediateTag.Create(name, value);
        // Only the first tag with this name is replaced; later tags sharing the name stay as they
        // were.
        var position = _tags.FindIndex(tag => string.CompareOrdinal(tag.Name, name) == 0);
        if (position > -1)
        {
            _tags[position] = newTag;
        }
        else
        {
            _tags.Add(newTag);
        }
    }

    /// <inheritdoc />
    public void AddOrUpdateTag(string tagName, IReadOnlyIntermediateObject sourceObject, string sourcePropName, string sourcePropNamespace)
    {
        // As with the property overloads, a missing or null source value leaves the tags
        // unchanged.
        var prop = sourceObject.GetProperty(sourcePropName, sourcePropNamespace);
        if (prop.Value != null)
        {
            AddOrUpdateTag(tagName, prop.Value);
        }
    }

    /// <inheritdoc />
    public void AddOrUpdateTag(string tagName, IReadOnlyIntermediateObject sourceObject, string sourcePropName, string sourcePropNamespace, string defaultValue)
    {
        var prop = sourceObject.GetProperty(sourcePropName, sourcePropNamespace);
        AddOrUpdateTag(tagName, prop.Value ?? defaultValue);
    }

    /// <summary />
    /// <param name="name"></param>
    /// <returns></returns>
    public IEnumerable<IIntermediateTag> GetTags(string name)
    {
        // Lazy filter over the current list: adding, replacing or removing tags in place while
        // enumerating it throws InvalidOperationException.
        return _tags.Where(tag => string.CompareOrdinal(tag.Name, name) == 0);
    }

    /// <summary />
    /// <param name="name"></param>
    /// <returns></returns>
    public IIntermediateTag? GetTag(string name)
    {
        // First match in insertion order, not in the sorted Tags order; null when none matches.
        return _tags.FirstOrDefault(tag => string.CompareOrdinal(tag.Name, name) == 0);
    }

    /// <summary />
    /// <param name="name"></param>
    /// <param name="id"></param>
    /// <returns></returns>
    public IIntermediateTag? GetTagById(string name, string id)
    {
        return _tags.FirstOrDefault(tag => string.CompareOrdinal(tag.Name, name) == 0 && string.CompareOrdinal(tag.Id, id) == 0);
    }

    /// <inheritdoc />
    public string? GetTagValue(string name, string? defaultValue = null)
    {
        var tag = GetTag(name);
        // A tag that exists but has a null Value counts as missing.
        if (tag == null || tag.Value == null)
            return defaultValue;
        return tag.Value;
    }

    /// <inheritdoc />
    public override bool Equals(object? @object)
    {
        // The comparison is against the IIntermediateObject interface, not against this builder
        // type.
        if (@object is not IIntermediateObject other)
            return false;
        if (!other.Identifier.Equals(Identifier))
            return false;
        // Order-sensitive and uses IntermediateProperty equality on all four fields; this
        // builder's side is always in sorted order.
        if (!other.PropertyBag.SequenceEqual(_properties))
            return false;
        // The sorted Tags view is compared here, so tag insertion order does not affect equality.
        return other.Tags.SequenceEqual(Tags);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        // Only the identifier is hashed; objects that are Equals share an identifier, so this
        // stays consistent with Equals.
        return Identifier.GetHashCode();
    }

    /// <inheritdoc />
    public override string ToString()
    {
        // Properties print in sorted order but tags in insertion order, unlike the Tags property.
        return $"{Identifier.Id}, {this.MetaInfo}, Properties[{string.Join(", ", _properties.Select(property => property.Namespace + "." + property.Name + "=" + property.Value + ", "))}], Tags[{string.Join(", ", _tags.Select(tag => tag.Name + "=" + tag.Value + ", "))}]";
    }
}
