/*
 * Holds a flat, mutable record of one element: references to other elements as single Identity
 * values or sequences of them, plus flags, name strings, an id string and a direction. It
 * implements IDtoBase and has no behavior of its own, so callers fill it through setters and read
 * it back. Every sequence property starts as an empty sequence rather than null, so a new instance
 * can be enumerated without checks. Single Identity properties, strings and flags start at their
 * type defaults.
 */
using System;
namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Only auto-properties appear here, so an instance keeps no invariants: any mix of values,
    /// including ones that contradict each other, can be set and nothing checks them.
    /// </summary>
    public class DtoNullExpression : IDtoBase
    {
        /// <summary>
        /// Single references like this one start as default(Identity) and keep it until assigned,
        /// and no separate flag records whether they were ever set.
        /// </summary>
        public Identity Function { get; set; }
        public Identity Result { get; set; }
        /// <summary>
        /// Flags like this one start false, so an unset flag and an explicit false look the same.
        /// </summary>
        public bool IsModelLevelEvaluable { get; set; }
        /// <summary>
        /// Enumerable.Empty returns a shared empty sequence, so this default allocates nothing per
        /// instance; a setter can still replace it with null, after which enumerating it throws.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Behavior { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Whatever is assigned is stored as given, since the type is only IEnumerable: a lazy LINQ
        /// query placed here runs again on each enumeration, and an assigned List stays shared with
        /// the code that built it.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Parameter { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public Identity OwningType { get; set; }
        public bool IsUnique { get; set; }
        public bool IsOrdered { get; set; }
        public System.Collections.Generic.IEnumerable<Identity> Type { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedRedefinition { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedSubsetting { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public Identity OwningFeatureMembership { get; set; }
        public bool IsComposite { get; set; }
        public bool IsEnd { get; set; }
        public Identity EndOwningType { get; set; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedTyping { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> FeaturingType { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedTypeFeaturing { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public bool IsDerived { get; set; }
        public System.Collections.Generic.IEnumerable<Identity> ChainingFeature { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureInverting { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureChaining { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public bool IsPortion { get; set; }
        public bool IsVariable { get; set; }
        public bool IsConstant { get; set; }
        public Identity OwnedReferenceSubsetting { get; set; }
        public Identity FeatureTarget { get; set; }
        public Identity CrossFeature { get; set; }
        /// <summary>
        /// Direction holds default(FeatureDirectionKind) until a caller assigns it, the same as the
        /// other value-typed properties.
        /// </summary>
        public FeatureDirectionKind Direction { get; set; }
        public Identity OwnedCrossSubsetting { get; set; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedSpecialization { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureMembership { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Feature { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeature { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Input { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Output { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public bool IsAbstract { get; set; }
        public System.Collections.Generic.IEnumerable<Identity> InheritedMembership { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> EndFeature { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedEndFeature { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public bool IsSufficient { get; set; }
        public Identity OwnedConjugator { get; set; }
        public bool IsConjugated { get; set; }
        public System.Collections.Generic.IEnumerable<Identity> InheritedFeature { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public Identity Multiplicity { get; set; }
        public System.Collections.Generic.IEnumerable<Identity> UnioningType { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedIntersecting { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> IntersectingType { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedUnioning { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedDisjoining { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> FeatureMembership { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> DifferencingType { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedDifferencing { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> DirectedFeature { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Membership { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedImport { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Member { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedMember { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedMembership { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> ImportedMembership { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public Identity OwningMembership { get; set; }
        public Identity OwningRelationship { get; set; }
        public Identity OwningNamespace { get; set; }
        /// <summary>
        /// ElementId is a plain string rather than an Identity and starts null, so any lookup keyed
        /// on it needs it set first.
        /// </summary>
        public string ElementId { get; set; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public Identity Owner { get; set; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedElement { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Documentation { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// AliasIds is the one sequence of strings rather than Identity values, and it too starts
        /// empty.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> AliasIds { get; set; } = System.Linq.Enumerable.Empty<string>();
        /// <summary>
        /// The name strings start null, not empty, and each is set on its own, so no link between
        /// DeclaredName, Name and QualifiedName is enforced here.
        /// </summary>
        public string DeclaredShortName { get; set; }
        public string DeclaredName { get; set; }
        public string ShortName { get; set; }
        public string Name { get; set; }
        public string QualifiedName { get; set; }
        /// <summary>
        /// Like the other flags, these two are false unless a caller sets them.
        /// </summary>
        public bool IsImpliedIncluded { get; set; }
        public bool IsLibraryElement { get; set; }
    }
}
