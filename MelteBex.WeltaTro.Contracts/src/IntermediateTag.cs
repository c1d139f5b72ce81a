/*
 * Holds an immutable name-value tag, serialized as protobuf and as a data contract, whose Name
 * passes through FromStringPool in the constructor. Two shared regexes split dotted names into
 * simple, stereotype and profile parts, and IntermediateTagExt reuses them. WithValue returns a
 * new tag instead of changing this one, and equality compares Name and Value only between
 * IntermediateTag instances.
 */
using System;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using MelteBex.WeltaTro.Contracts.Extensions;
using ProtoBuf;

namespace MelteBex.WeltaTro.Contracts;

#region

#endregion

[ProtoContract(Name = "tval", UseProtoMembersOnly = true)]
[Serializable]
[DataContract(Namespace = "http://www.meltebex.com", Name = "tval")]
public class IntermediateTag : IIntermediateTag, IEquatable<IIntermediateTag>
{
    /// <summary>
    /// Matches the last two dotted segments at the end of the name, for example ".S.T" in "P.S.T".
    /// Note that \w also matches an underscore.
    /// </summary>
    public static readonly Regex ProfileAndStereotypeNameWithoutTvSeparatorRegex = new(@"(^|\.)[\w]+\.[\w]+$", RegexOptions.Compiled);
    /// <summary>
    /// Like the regex above, but the last segment must start with an underscore, for example
    /// ".S._v" in "P.S._v".
    /// </summary>
    public static readonly Regex ProfileAndStereotypeNameWithTvSeparatorRegex = new(@"(^|\.)[\w]+\._[\w]+$", RegexOptions.Compiled);
    /// <summary>
    /// One shared instance with null Name and Value, returned by every Empty access.
    /// </summary>
    private static readonly IntermediateTag _empty = Create(null, null);

    private IntermediateTag()
    {
        // Just for Reflection
    }

    internal IntermediateTag(string name, string value)
    {
        Name = name.FromStringPool();
        Value = value;
    }

    [DataMember(Name = "val", IsRequired = false)]
    [ProtoMember(1, IsRequired = false)]
    public string Value { get; private set; }

    [DataMember(Name = "name", IsRequired = false)]
    [ProtoMember(2, IsRequired = false)]
    public string Name { get; private set; }

    [IgnoreDataMember]
    [ProtoIgnore]
    public string Id => Name;

    /// <summary>
    /// Removes the matched tail, so "P.S._v" gives "P", and a name without such a tail comes back
    /// unchanged. Regex.Replace throws on a null Name, as Empty has.
    /// </summary>
    public string SimpleName => ProfileAndStereotypeNameWithTvSeparatorRegex.Replace(Name, "");

    /// <summary>
    /// For "P.S.T" this gives "S.T"; with no match it gives the empty string.
    /// </summary>
    public string StereotypeQName => ProfileAndStereotypeNameWithoutTvSeparatorRegex.Match(Name).Value.TrimStart('.');

    public string ProfileName
    {
        get
        {
            // RemoveEmptyEntries skips empty segments, so ".T" has one segment and yields the
            // empty string, while "P.S.T" yields "P".
            var s = Name.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            if (s.Length > 1)
            {
                return s[0];
            }
            return string.Empty;
        }
    }

    public static IntermediateTag Empty => _empty;

    #region IEquatable<IntermediateTag> Members

    public bool Equals(IIntermediateTag other)
    {
        return Equals((object)other);
    }

    #endregion

    /// <summary>
    /// Returns this same instance when the value is unchanged by ordinal comparison, otherwise a
    /// new tag with the same Name.
    /// </summary>
    public IIntermediateTag WithValue(string value)
    {
        if (value != Value)
        {
            return Create(Name, value);
        }
        return this;
    }

    public static IntermediateTag Create(string name, string value)
    {
        return new IntermediateTag(name, value);
    }

    #region Overrides

    public override string ToString()
    {
        return string.Format("Tag {0} has value {1}", Name, Value);
    }

    /// <summary>
    /// Only an IntermediateTag matches, so an IntermediateTagExt with the same name and value is
    /// not equal.
    /// </summary>
    public override bool Equals(object obj)
    {
        return obj is IntermediateTag && Equals((IntermediateTag)obj);
    }

    public override int GetHashCode()
    {
        unchecked
        {
            var ret = 17;
            // Name may be null, as it is for Empty.
            if (Name != null)
            {
                ret = (ret * 31) + Name.GetHashCode();
            }
            if (Value != null)
            {
                ret = (ret * 31) + Value.GetHashCode();
            }

            return ret;
        }
    }

    private bool Equals(IntermediateTag p)
    {
        return p.Name == Name &&
               p.Value == Value;
    }

    #endregion

    public static bool operator ==(IntermediateTag a, object bOriginal)
    {
        // As with Equals, null equals only null, so Empty does not equal null. A right operand
        // that is not an IntermediateTag throws InvalidCastException.
        if ((object)a == null || bOriginal == null)
        {
            return (object)a == bOriginal;
        }
        var b = (IntermediateTag)bOriginal;

        return a.Name == b.Name && a.Value == b.Value;
    }

    public static bool operator !=(IntermediateTag a, object b)
    {
        return !(a == b);
    }
}
