/*
 * Holds an immutable tag that adds a Guid, a base class name, notes and a NoTruncate flag to the
 * name and value. It uses the same serialization style as IntermediateTag and reuses its regexes
 * for the dotted-name helpers. Id prefers the Guid and falls back to the Name. Equality, the ==
 * operator and hashing cover Name, Value, Guid, BaseClass and Notes, but not NoTruncate.
 */
using System;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using MelteBex.WeltaTro.Contracts.Extensions;
using ProtoBuf;

namespace MelteBex.WeltaTro.Contracts;

#region

#endregion

[ProtoContract(Name = "tvx", UseProtoMembersOnly = true)]
[Serializable]
[DataContract(Namespace = "http://www.meltebex.com", Name = "tvx")]
public class IntermediateTagExt : IIntermediateTag, IEquatable<IIntermediateTag>
{
    private IntermediateTagExt()
    {
        // Just for Reflection
    }

    internal IntermediateTagExt(string name, string value, string guid, string baseClass, string notes, bool? noTruncate)
    {
        // Name is stored as given, without the FromStringPool step IntermediateTag applies. A null
        // noTruncate becomes false.
        Name = name;
        Value = value;
        Guid = guid;
        BaseClass = baseClass;
        Notes = notes;
        NoTruncate = noTruncate ?? false;
    }

    [DataMember(Name = "val", IsRequired = false)]
    [ProtoMember(1, IsRequired = false)]
    public string Value { get; private set; }

    [DataMember(Name = "name", IsRequired = false)]
    [ProtoMember(2, IsRequired = false)]
    public string Name { get; private set; }

    [DataMember(Name = "guid", IsRequired = false)]
    [ProtoMember(3, IsRequired = false)]
    public string Guid { get; private set; }

    [DataMember(Name = "base", IsRequired = false)]
    [ProtoMember(4, IsRequired = false)]
    public string BaseClass { get; private set; }

    [DataMember(Name = "notes", IsRequired = false)]
    [ProtoMember(5, IsRequired = false)]
    public string Notes { get; private set; }

    [DataMember(Name = "noTruncate", IsRequired = false)]
    [ProtoMember(6, IsRequired = false)]
    public bool NoTruncate { get; private set; }

    /// <summary>
    /// A null or empty Guid both fall back to Name.
    /// </summary>
    [IgnoreDataMember]
    [ProtoIgnore]
    public string Id => string.IsNullOrEmpty(Guid) ? Name : Guid;

    public string SimpleName => IntermediateTag.ProfileAndStereotypeNameWithTvSeparatorRegex.Replace(Name, "");

    public string StereotypeQName => IntermediateTag.ProfileAndStereotypeNameWithoutTvSeparatorRegex.Match(Name).Value.TrimStart('.');

    public string ProfileName
    {
        get
        {
            var s = Name.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            if (s.Length > 1)
            {
                return s[0];
            }
            return string.Empty;
        }
    }

    #region IEquatable<IntermediateTagExt> Members

    public bool Equals(IIntermediateTag other)
    {
        return Equals((object)other);
    }

    #endregion

    /// <summary>
    /// Copies every other field, NoTruncate included, into the new tag; an unchanged value returns
    /// this instance.
    /// </summary>
    public IIntermediateTag WithValue(string value)
    {
        if (value != Value)
        {
            return Create(Name, value, Guid, BaseClass, Notes, NoTruncate);
        }
        return this;
    }

    /// <summary>
    /// Builds a new instance on each access, unlike IntermediateTag.Empty, so compare it with
    /// Equals and not by reference.
    /// </summary>
    public static IntermediateTagExt Empty => Create(null, null, null, null, null);

    /// <summary>
    /// Leaves Guid, BaseClass and Notes null and NoTruncate false.
    /// </summary>
    public static IntermediateTagExt Create(string name, string value)
    {
        return new(name, value, null, null, null, null);
    }

    public static IntermediateTagExt Create(string name, string value, string guid, string baseClass, string notes)
    {
        return new(name, value, guid, baseClass, notes, null);
    }

    public static IntermediateTagExt Create(string name, string value, string guid, string baseClass, string notes, bool? noTruncate)
    {
        return new(name, value, guid, baseClass, notes, noTruncate);
    }

    #region Overrides

    public override string ToString()
    {
        return string.Format("Tag {0} has value {1}", Name, Value);
    }

    /// <summary>
    /// Only an IntermediateTagExt matches, so a plain IntermediateTag with the same name and value
    /// is not equal.
    /// </summary>
    public override bool Equals(object obj)
    {
        return obj is IntermediateTagExt && Equals((IntermediateTagExt)obj);
    }

    public override int GetHashCode()
    {
        unchecked
        {
            var ret = 17;
            // A null Name contributes zero, so Empty can be hashed.
            ret = (ret * 31) + (Name?.GetHashCode() ?? 0);
            // Null fields are skipped instead of adding zero. So Value null with Guid "g" hashes
            // the same as Value "g" with Guid null; that only costs a collision, since Equals
            // still compares each field.
            if (Value != null)
            {
                ret = (ret * 31) + Value.GetHashCode();
            }
            if (Guid != null)
            {
                ret = (ret * 31) + Guid.GetHashCode();
            }
            if (BaseClass != null)
            {
                ret = (ret * 31) + BaseClass.GetHashCode();
            }
            if (Notes != null)
            {
                ret = (ret * 31) + Notes.GetHashCode();
            }
            return ret;
        }
    }

    /// <summary>
    /// NoTruncate is not compared, so tags that differ only in that flag are equal and hash alike.
    /// </summary>
    public bool Equals(IntermediateTagExt p)
    {
        if ((object)p == null)
        {
            return false;
        }
        return p.Name == Name
               && p.Value == Value
               && p.Guid == Guid
               && p.BaseClass == BaseClass
               && p.Notes == Notes;
    }

    #endregion

    /// <summary>
    /// A null left operand equals only null. A non-null right operand that is not an
    /// IntermediateTagExt throws InvalidCastException.
    /// </summary>
    public static bool operator ==(IntermediateTagExt a, object b)
    {
        if ((object)a == null)
        {
            return b == null;
        }
        if (b == null)
        {
            return false;
        }
        var otherTag = (IntermediateTagExt)b;
        return a.Name == otherTag.Name
               && a.Value == otherTag.Value
               && a.Guid == otherTag.Guid
               && a.BaseClass == otherTag.BaseClass
               && a.Notes == otherTag.Notes;
    }

    public static bool operator !=(IntermediateTagExt a, object b)
    {
        return !(a == b);
    }
}
