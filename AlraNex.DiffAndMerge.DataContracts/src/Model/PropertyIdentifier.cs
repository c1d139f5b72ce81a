/*
 * Identifies a merged property or tagged value, compares by value and serializes as a data
 * contract. Equals and GetHashCode both use all six stored fields. CompareTo orders by Name, Id,
 * PropertyName, PropertyNamespace and Type, using ordinal string order where null sorts first. It
 * does not compare PropertyStereotype, so two instances that differ only there compare as 0 while
 * Equals returns false. The With methods return new Property-typed copies and do not mutate the
 * instance.
 */
using System;
using System.Runtime.Serialization;

namespace AlraNex.DiffAndMerge.DataContracts.Model;

[DataContract]
public class PropertyIdentifier : IComparable<PropertyIdentifier>
{
    [DataMember(Name = "id")] public string Id { get; private set; }
    /// <summary>
    /// A Property with PropertyName "Bar" and PropertyNamespace "ns." gives "Property_ns.Bar", and
    /// one with an empty PropertyName gives "Property_" plus Name; a TaggedValue with Id "x1" gives
    /// "TaggedValue_x1".
    /// </summary>
    [DataMember(Name = "canonicalId")] public string CanonicalId => $"{Type}_{(Type == PropertyType.Property ? string.IsNullOrEmpty(PropertyName)? Name: PropertyNamespace+PropertyName : Id)}";

    [DataMember(Name = "name")] public string Name { get; private set; }
    [DataMember(Name = "propertyName")] public string PropertyName { get; private set; }
    [DataMember(Name = "propertyStereotype")] public string PropertyStereotype { get; private set; }
    [DataMember(Name = "propertyNamespace")]
    public string PropertyNamespace { get; private set; }
    [DataMember(Name = "type")] public PropertyType Type { get; private set; }
    /// <summary>
    /// Name starts empty rather than null because GetHashCode calls Name.GetHashCode without a null
    /// check.
    /// </summary>
    public PropertyIdentifier()
    {
        Name = string.Empty;
        Type = PropertyType.Property;
    }

    public PropertyIdentifier(string name)
    {
        Name = name;
        PropertyName = null;
        PropertyNamespace = null;
        Type = PropertyType.Property;
    }

    public PropertyIdentifier(string name, string id, PropertyType type)
    {
        Name = name;
        PropertyName = null;
        PropertyNamespace = null;
        Id = id;
        Type = type;
    }

    public PropertyIdentifier(string name, string propertyName, string propertyNamespace)
    {
        Name = name;
        PropertyName = propertyName;
        PropertyNamespace = propertyNamespace;
        Type = PropertyType.Property;
    }

    /// <summary>
    /// The With methods go through the three-string constructor, so the copy loses Id and
    /// PropertyStereotype and its Type becomes Property even when the source was a tagged value.
    /// </summary>
    public PropertyIdentifier WithPropertyName(string propertyName)
    {
        return new PropertyIdentifier(this.Name, propertyName, this.PropertyNamespace);
    }

    public PropertyIdentifier WithPropertyNamespace(string propertyNamespace)
    {
        return new PropertyIdentifier(this.Name, this.PropertyName, propertyNamespace);
    }

    public PropertyIdentifier WithName(string name)
    {
        return new PropertyIdentifier(name, this.PropertyName, this.PropertyNamespace);
    }
    public static PropertyIdentifier FromTaggedValue(string name, string id)
    {
        return new PropertyIdentifier(name, id, PropertyType.TaggedValue);
    }

    public override string ToString()
    {
        return Name;
    }

    public override int GetHashCode()
    {
        // Each null field adds 0 to the hash; the fields are the same ones Equals compares, so
        // equal instances hash alike.
        return (((((unchecked(17 * 31) +
               Name.GetHashCode()) * 31 +
              (Id != null ? Id.GetHashCode() : 0)) * 31 +
             (PropertyName != null ? PropertyName.GetHashCode() : 0)) * 31 +
            (PropertyStereotype != null ? PropertyStereotype.GetHashCode() : 0)) * 31 +
           (PropertyNamespace != null ? PropertyNamespace.GetHashCode() : 0)) * 31 +
          (int)Type;
    }

    public override bool Equals(object obj)
    {
        if (!(obj is PropertyIdentifier other)) return false;
        return Name == other.Name &&
               Id == other.Id &&
               PropertyName == other.PropertyName &&
               PropertyStereotype == other.PropertyStereotype &&
               PropertyNamespace == other.PropertyNamespace &&
               Type == other.Type;
    }

    public int CompareTo(PropertyIdentifier other)
    {
        int compare = string.Compare(Name, other.Name, StringComparison.Ordinal);
        if (compare != 0) return compare;

        compare = string.Compare(Id, other.Id, StringComparison.Ordinal);
        if (compare != 0) return compare;

        compare = string.Compare(PropertyName, other.PropertyName, StringComparison.Ordinal);
        if (compare != 0) return compare;

        compare = string.Compare(PropertyNamespace, other.PropertyNamespace, StringComparison.Ordinal);
        if (compare != 0) return compare;

        compare = Type.CompareTo(other.Type);
        if (compare != 0) return compare;

        return 0;
    }
}
