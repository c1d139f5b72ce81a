/*
 * Represents a directed, named link from a Source identifier to a Target identifier, carrying
 * ReferenceConstraints flags, and serializes it both as protobuf and as a data contract. The
 * constructor without explicit constraints looks them up by group name in the
 * DefaultReferenceConstraints singleton. That singleton is built on first use from a built-in
 * table, which it extends with defaults from a provider found by reflection. Ordering sorts by
 * Source, then Target, then GroupName; equality and hashing use the same three members and ignore
 * Constraints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using MelteBex.DataModels.WeltaTro.MetaData;
using Microsoft.Extensions.Logging;
using ProtoBuf;

namespace MelteBex.WeltaTro.Contracts;

#region

#pragma warning disable IDE0130

#endregion

/// <summary>
/// Only the ProtoMember-tagged properties are serialized, so their field numbers 1 to 4 and the
/// DataMember names must keep matching already stored data.
/// </summary>
[ProtoContract(UseProtoMembersOnly = true)]
[Serializable]
[DataContract(Namespace = "http://www.meltebex.com", Name = "ref")]
public class IntermediateReference : IEquatable<IntermediateReference>, IComparable<IntermediateReference>, IIntermediateElement
{
    private IntermediateReference()
    {
        // NOP
    }

    /// <summary>
    /// The first call anywhere triggers the one-time build of DefaultReferenceConstraints. A null
    /// groupName throws ArgumentNullException from the dictionary lookup in GetDefault.
    /// </summary>
    public IntermediateReference(Identifier source, Identifier target, string groupName)
    {
        Source = source;
        Target = target;
        GroupName = groupName;
        Constraints = DefaultReferenceConstraints.Instance.GetDefault(groupName);
    }

    /// <summary>
    /// Uses the given constraints as they are, so no default lookup or provider loading happens.
    /// </summary>
    public IntermediateReference(Identifier source, Identifier target, string groupName, ReferenceConstraints constraints)
    {
        Source = source;
        Target = target;
        GroupName = groupName;
        Constraints = constraints;
    }

    /// <summary>
    /// Private setters keep a reference unchanged after construction; only the constructors and the
    /// serializers assign these properties.
    /// </summary>
    [DataMember(Name = "src", IsRequired = false)]
    [ProtoMember(1, IsRequired = false)]
    public Identifier Source { get; private set; }

    [DataMember(Name = "tgt", IsRequired = false)]
    [ProtoMember(2, IsRequired = false)]
    public Identifier Target { get; private set; }

    [DataMember(Name = "type", IsRequired = false)]
    [ProtoMember(3, IsRequired = false)]
    public string GroupName { get; private set; }

    /// <summary>
    /// A value combined from flags with |, as in the defaults table; it takes no part in equality,
    /// hashing or ordering.
    /// </summary>
    [DataMember(Name = "constraints", IsRequired = false)]
    [ProtoMember(4, IsRequired = false)]
    public ReferenceConstraints Constraints { get; private set; }

    #region IComparable<IntermediateReference> Members

    /// <summary>
    /// One shared stateless instance, usable to sort lists that may contain null entries.
    /// </summary>
    [ProtoIgnore]
    public static IComparer<IntermediateReference> Comparer { get; } = new RComparer();

    /// <summary>
    /// Orders by Source, then Target, then GroupName, returning at the first member that differs.
    /// Only this instance's members are checked for null: a null Source returns 1 so it sorts after
    /// other, and a set Source with a null Target returns -1.
    /// </summary>
    public int CompareTo(IntermediateReference other)
    {
        if (Source == null || Target == null)
        {
            if (Source == null)
            {
                return 1;
            }

            if (Target == null)
            {
                return -1;
            }
            return 0;
        }
        var r = Source.CompareTo(other.Source);
        if (r != 0)
        {
            return r;
        }
        r = Target.CompareTo(other.Target);
        if (r != 0)
        {
            return r;
        }

        // Ordinal comparison uses UTF-16 code units, so "Zeta" sorts before "alpha" because
        // uppercase letters have lower codes.
        r = string.CompareOrdinal(GroupName, other.GroupName);
        if (r != 0)
        {
            return r;
        }

        return 0;
    }

    private class RComparer : IComparer<IntermediateReference>
    {
        /// <summary>
        /// Handles null on either side before calling CompareTo. Both null gives 0, a null x gives
        /// -1 and a null y gives 1, so nulls sort first.
        /// </summary>
        public int Compare(IntermediateReference x, IntermediateReference y)
        {
            if (x == null || y == null)
            {
                if (x == null && y == null)
                {
                    return 0;
                }

                if (x == null)
                {
                    return -1;
                }
                return 1;
            }
            return x.CompareTo(y);
        }
    }

    #endregion

    #region IEquatable<IntermediateReference> Members

    /// <summary>
    /// Source and Target are compared with ==, and GroupName with object.Equals, which is true when
    /// both are null. Constraints is ignored, so references that differ only in constraints are
    /// equal.
    /// </summary>
    public bool Equals(IntermediateReference other)
    {
        if (other is null)
        {
            return false;
        }
        if (ReferenceEquals(this, other))
        {
            return true;
        }

        return Source == other.Source &&
               Target == other.Target &&
               Equals(GroupName, other.GroupName);
    }

    #endregion


    #region Overrides

    /// <summary>
    /// Requires the exact runtime type, so a derived-type instance never equals a base
    /// IntermediateReference, even with the same members.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj is null)
        {
            return false;
        }
        if (ReferenceEquals(this, obj))
        {
            return true;
        }
        if (obj.GetType() != GetType())
        {
            return false;
        }
        return Equals((IntermediateReference)obj);
    }


    /// <summary>
    /// Combines the same members Equals uses, so equal references hash alike, and a null member
    /// adds 0. For example, all three null gives 17*31=527, then 527*31=16337, then
    /// 16337*31=506447. unchecked lets large values wrap instead of throwing.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            var hashCode = 17;
            hashCode = (hashCode * 31) + (GroupName != null ? GroupName.GetHashCode() : 0);
            hashCode = (hashCode * 31) + (Source != null ? Source.GetHashCode() : 0);
            hashCode = (hashCode * 31) + (Target != null ? Target.GetHashCode() : 0);

            return hashCode;
        }
    }

    #endregion

    #region Object methods

    /// <summary>
    /// Both identifiers go through Identifier's explicit string conversion, giving text like "src
    /// -&gt; tgt (group)".
    /// </summary>
    public override string ToString()
    {
        return $"{(string)Source} -> {(string)Target} (" + GroupName + ")";
    }

    #endregion

    #region Nested type: DefaultReferenceConstraints

    public sealed class DefaultReferenceConstraints
    {
        /// <summary>
        /// Static fields initialize in textual order, but the Lazy defers the constructor until the
        /// first Instance access, when _defaults already exists for the merge. Lazy's default mode
        /// runs that factory once, even when several callers arrive first at the same time.
        /// </summary>
        private static readonly ILogger _logger = LogManager.CreateLogger<DefaultReferenceConstraints>();
        private static readonly Lazy<DefaultReferenceConstraints> _instance = new(() => new DefaultReferenceConstraints());

        /// <summary>
        /// The provider's entries are merged into this same static dictionary, so after the first
        /// Instance access it holds the combined table.
        /// </summary>
        private static readonly Dictionary<string, ReferenceConstraints> _defaults = new()
        {
            // Ownership (the views' parent link): the child needs its owner (StaticView deletes owned elements
            // with their owner, Diff follows it up to the root); one owner, so setting it moves the element.
            { "~Owning", ReferenceConstraints.IsChildOfSource | ReferenceConstraints.SingleTarget },
            // A diagram node or link shows its element: a change of the element impacts it, so Diff takes it (and, by its owner
            // link, its diagram) along as the changed element's owners come along.
            { "Element", ReferenceConstraints.Impact },
            { DefaultProfile.US_AGGREGATION, ReferenceConstraints.ExistentialExistence | ReferenceConstraints.Update | ReferenceConstraints.SingleReference | ReferenceConstraints.IntegralFeature },
            { DefaultProfile.US_ALLOC, ReferenceConstraints.SingleReference },
            { DefaultProfile.US_ANCHOR, ReferenceConstraints.ReverseUpdate | ReferenceConstraints.SingleReference | ReferenceConstraints.IntegralFeature | ReferenceConstraints.RequiredForUpdate },
            { DefaultProfile.US_ANCHOR_OPTIONAL, ReferenceConstraints.ReverseUpdate | ReferenceConstraints.SingleReference | ReferenceConstraints.IntegralFeature },
            { DefaultProfile.US_AP_GROUP, ReferenceConstraints.IntegralFeature },
            { DefaultProfile.US_COMPOSITION, ReferenceConstraints.ExistentialExistence | ReferenceConstraints.SingleReference | ReferenceConstraints.IntegralFeature },
            { DefaultProfile.US_CONTROLS, ReferenceConstraints.ReverseUpdate },
            { DefaultProfile.US_DERIVED_FROM, ReferenceConstraints.ExistentialExistence | ReferenceConstraints.ReverseExistentialExistence | ReferenceConstraints.Update | ReferenceConstraints.SingleReference | ReferenceConstraints.IntegralFeature },
            { DefaultProfile.US_INVOLVED_IN, ReferenceConstraints.ExistentialExistence | ReferenceConstraints.Update | ReferenceConstraints.SingleReference | ReferenceConstraints.IntegralFeature },
            { DefaultProfile.US_INVOLVES, ReferenceConstraints.ReverseUpdate | ReferenceConstraints.ReverseImpact },
            { DefaultProfile.US_IS_OWNED_BY, ReferenceConstraints.ExistentialExistence | ReferenceConstraints.ReverseUpdate | ReferenceConstraints.IntegralFeature },
            { DefaultProfile.US_OWNED, ReferenceConstraints.ReverseUpdate | ReferenceConstraints.ReverseIntegralFeature },
            { DefaultProfile.US_OWNS, ReferenceConstraints.ReverseExistentialExistence | ReferenceConstraints.Update | ReferenceConstraints.ReverseIntegralFeature },
            { DefaultProfile.US_RELATED, ReferenceConstraints.ExistentialExistence | ReferenceConstraints.ReverseExistentialExistence | ReferenceConstraints.Update | ReferenceConstraints.ReverseUpdate | ReferenceConstraints.IntegralFeature | ReferenceConstraints.ReverseIntegralFeature },
            { DefaultProfile.US_REQUIRES, ReferenceConstraints.ExistentialExistence | ReferenceConstraints.ReverseExistentialExistence | ReferenceConstraints.Update | ReferenceConstraints.SingleReference | ReferenceConstraints.IntegralFeature },
            { DefaultProfile.US_UL_GROUP, ReferenceConstraints.SingleReference },
            { DefaultProfile.US_UL_USE, ReferenceConstraints.ReverseUpdate },
            { DefaultProfile.US_UL_USE_INVERSE, ReferenceConstraints.ReverseExistentialExistence },
            { DefaultProfile.US_UTILIZES, ReferenceConstraints.SingleReference },
            { DefaultProfile.US_MODEL_UTILIZES, ReferenceConstraints.SingleReference },
            { DefaultProfile.US_REF_UTILIZES, ReferenceConstraints.SingleReference },
            { DefaultProfile.US_IMPLEMENTS, ReferenceConstraints.SingleReference },
            { DefaultProfile.US_MODEL_IMPLEMENTS, ReferenceConstraints.SingleReference },
            { DefaultProfile.US_AP_IMPLEMENTS, ReferenceConstraints.ExistentialExistence | ReferenceConstraints.SingleReference },
            { DefaultProfile.US_AP_UTILIZES, ReferenceConstraints.ExistentialExistence | ReferenceConstraints.Update | ReferenceConstraints.SingleReference | ReferenceConstraints.IntegralFeature },
            { DefaultProfile.US_AP_CONTAINS, ReferenceConstraints.ExistentialExistence | ReferenceConstraints.SingleReference },
            { DefaultProfile.US_AP_INVOLVES, ReferenceConstraints.ReverseUpdate | ReferenceConstraints.ReverseImpact },
        };

        public static DefaultReferenceConstraints Instance => _instance.Value;

        /// <summary>
        /// A provider entry overwrites a built-in entry with the same key and adds any new key; a
        /// null sequence leaves the table unchanged.
        /// </summary>
        private static void AddConstraintDefaults(IEnumerable<KeyValuePair<string, ReferenceConstraints>> constraints)
        {
            if (constraints != null)
            {
                foreach (var pair in constraints)
                {
                    _defaults[pair.Key] = pair.Value;
                }
            }
        }

        /// <summary>
        /// Reuses an already loaded US.UmlDataFactory assembly and only otherwise loads the DLL
        /// from the application base directory. Every failure is logged as critical and swallowed,
        /// leaving only the built-in table. Failures include a missing file, no type named
        /// ReferenceProfile (CreateInstance then gets null), or a type not implementing the
        /// provider interface (the as-cast gives null).
        /// </summary>
        private DefaultReferenceConstraints()
        {
            try
            {
                var assembly = AppDomain.CurrentDomain.GetAssemblies()
                    .FirstOrDefault(x => x.GetName().Name == "US.UmlDataFactory");
                if (assembly == null)
                {
                    assembly = Assembly.LoadFrom(System.IO.Path.Combine(System.Threading.Thread.GetDomain().BaseDirectory, "US.UmlDataFactory.dll"));
                }
                var type = assembly.DefinedTypes.FirstOrDefault(x => x.Name == "ReferenceProfile");
                var provider = Activator.CreateInstance(type) as IUmlReferenceConstraintProvider;
                AddConstraintDefaults(provider.ConstraintsDefaults);
            }
            catch (Exception ex)
            {
                _logger.LogCritical(ex, "Failed to load the reference constraint defaults");
            }
        }

        /// <summary>
        /// Unknown group names fall back to ReferenceConstraints.Default. The lookup is
        /// case-sensitive because the dictionary uses the default string comparer.
        /// </summary>
        public ReferenceConstraints GetDefault(string groupName)
        {
            return _defaults.TryGetValue(groupName, out var constraints) ? constraints : ReferenceConstraints.Default;
        }
    }

    #endregion

    /// <summary>
    ///     Needed to allow US.UmlDataFactory to inject additively constraint defaults
    /// </summary>
    public interface IUmlReferenceConstraintProvider
    {
        /// <summary>
        /// Each entry is written into the defaults table, replacing a built-in entry with the same
        /// group name.
        /// </summary>
        Dictionary<string, ReferenceConstraints> ConstraintsDefaults { get; }
    }
}
