using System;
using System.Runtime.Serialization;
using MelteBex.WeltaTro.Contracts.Extensions;
using ProtoBuf;

namespace MelteBex.WeltaTro.Contracts;

/// <summary>
/// Container for meta information of a model element
/// </summary>
[Serializable]
[ProtoContract]
[DataContract(Name = "prop", Namespace = "http://www.meltebex.example")]
public readonly struct IntermediateProperty
{
    /// <summary>
    /// value of the property (if it is the sole entity)
    /// </summary>
    /// <value />
    [DataMember(Name = "val")]
    [ProtoMember(1, IsRequired = false, IsPacked = false)]
    public string? Value { get; }
    /// <summary>
    /// human-readable name of the property
    /// </summary>
    /// <value />
    [DataMember(Name = "name")]
    [ProtoMember(2, IsRequired = false, IsPacked = false)]
    public string? Name { get; }
    /// <summary>
    /// qualifier namespace (group)
    /// </summary>
    /// <value />
    [DataMember(Name = "ns")]
    [ProtoMember(3, IsRequired = false, IsPacked = false)]
    public string? Namespace { get; }
    /// <summary>
    /// reference to another type (e.g. for properties that contain a reference to a metamodel type)
    /// </summary>
    /// <value />
    [DataMember(Name = "pRef")]
    [ProtoMember(4, IsRequired = false, IsPacked = false)]
    public string? Reference { get; }

    /// <summary>
    /// Empty has null name, namespace, value and reference; the == operator treats null as equal to
    /// it.
    /// </summary>
    private static readonly IntermediateProperty _empty = Create(null, null, null);
    /// <summary>
    /// a none existing property
    /// </summary>
    /// <value />
    public static IntermediateProperty Empty => _empty;

    /// <summary>
    /// create a new IntermediateProperty
    /// </summary>
    /// <param name="name"></param>
    /// <param name="namespace"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static IntermediateProperty Create(string? name, string? @namespace, string? value)
    {
        return new IntermediateProperty(name, @namespace, value, null);
    }

    /// <summary>
    /// create a new IntermediateProperty
    /// </summary>
    /// <param name="name"></param>
    /// <param name="namespace"></param>
    /// <param name="value"></param>
    /// <param name="reference"></param>
    /// <returns></returns>
    public static IntermediateProperty Create(string? name, string? @namespace, string? value, string? reference)
    {
        return new IntermediateProperty(name, @namespace, value, reference);
    }

    internal IntermediateProperty(string? name, string? ns, string? value, string? reference = null)
        : this()
    {
        // Name and namespace are pooled because the same few strings repeat across many
        // properties; Value and Reference are stored as given.
        Name = name.FromStringPool();
        Namespace = ns.FromStringPool();
        Value = value;
        Reference = reference;
    }

    /// <summary>
    /// update value of property
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public IntermediateProperty WithValue(string? value)
    {
        // An unchanged value returns this same instance and skips a new allocation and string
        // pooling.
        if (value == Value)
            return this;
        // Reference is carried over, so changing the value of a referenced property keeps its
        // reference.
        return Create(Name, Namespace, value, Reference);
    }

    /// <inheritdoc />
    public override string ToString()
    {
        if (Reference == null)
            return FormattableString.Invariant($"{Namespace}/{Name}=\"{Value}\"");
        return FormattableString.Invariant($"{Namespace}/{Name}='{Value}' @R[{Reference}");
    }
    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        return obj is IntermediateProperty p && Equals(p);
    }
    /// <inheritdoc />
    public override int GetHashCode()
    {
        var hash = 17;
        // Null Value and Reference are skipped rather than folded in as 0, which still gives equal
        // hashes for equal properties.
        hash = hash * 31 + (Namespace?.GetHashCode() ?? 0);
        hash = hash * 31 + (Name?.GetHashCode() ?? 0);
        if (Value != null)
            hash = hash * 31 + Value.GetHashCode();
        if (Reference != null)
            hash = hash * 31 + Reference.GetHashCode();
        return hash;
    }

    /// <summary />
    /// <param name="p"></param>
    /// <returns></returns>
    public bool Equals(IntermediateProperty p)
    {
        return p.Name == Name && p.Namespace == Namespace && p.Value == Value && p.Reference == Reference;
    }
    /// <summary>
    /// Equality operator
    /// </summary>
    /// <param name="a"></param>
    /// <param name="bOriginal"></param>
    /// <returns></returns>
    public static bool operator ==(IntermediateProperty a, object? bOriginal)
    {
        // A null right-hand side compares against Empty, so a property with all four fields null
        // equals null.
        IntermediateProperty b;
        if (bOriginal is null)
            b = Empty;
        else
            b = (IntermediateProperty)bOriginal;
        return a.Name == b.Name && a.Namespace == b.Namespace && a.Value == b.Value && a.Reference == b.Reference;
    }
    /// <summary>
    /// Inequality operator
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    public static bool operator !=(IntermediateProperty a, object? b)
    {
        return !(a == b);
    }
}
