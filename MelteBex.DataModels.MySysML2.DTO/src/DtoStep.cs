/*
 * Carries the data of one step element as plain get/set properties, with no logic of its own.
 * References to other elements are stored as Identity values, either one at a time or as
 * sequences, and facts about the element are stored as bool flags. Every sequence property starts
 * as an empty sequence, so it can be enumerated without a null check even if it was never
 * assigned. Single references, strings, flags and Direction keep their language defaults. Nothing
 * checks that related properties agree with each other.
 */
using System;
using System.Linq;
using System.Collections.Generic;
namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// There is no constructor, so instances are filled through object initializers or setters, and
    /// any property left out keeps its default.
    /// </summary>
    public class DtoStep : IDtoBase
    {
        /// <summary>
        /// Single Identity references have no initializer and hold the default value of Identity
        /// until they are set.
        /// </summary>
        public Identity OwningType { get; set; }
        /// <summary>
        /// Unset flags read as false, so a flag that was never assigned cannot be told apart from
        /// one explicitly set to false.
        /// </summary>
        public bool IsUnique { get; set; }
        public bool IsOrdered { get; set; }
        /// <summary>
        /// Enumerable.Empty returns a shared empty instance, so the default allocates nothing per
        /// object. The setter still accepts null, which would replace this default and break
        /// enumeration without a check.
        /// </summary>
        public IEnumerable<Identity> Type { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRedefinition { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSubsetting { get; set; } = Enumerable.Empty<Identity>();
        public Identity OwningFeatureMembership { get; set; }
        public bool IsComposite { get; set; }
        public bool IsEnd { get; set; }
        public Identity EndOwningType { get; set; }
        public IEnumerable<Identity> OwnedTyping { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> FeaturingType { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedTypeFeaturing { get; set; } = Enumerable.Empty<Identity>();
        public bool IsDerived { get; set; }
        public IEnumerable<Identity> ChainingFeature { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureInverting { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureChaining { get; set; } = Enumerable.Empty<Identity>();
        public bool IsPortion { get; set; }
        public bool IsVariable { get; set; }
        public bool IsConstant { get; set; }
        public Identity OwnedReferenceSubsetting { get; set; }
        public Identity FeatureTarget { get; set; }
        public Identity CrossFeature { get; set; }
        /// <summary>
        /// When Direction is not set, it holds the enum member whose value is zero, which cannot be
        /// told apart from an explicit assignment of that member.
        /// </summary>
        public FeatureDirectionKind Direction { get; set; }
        public Identity OwnedCrossSubsetting { get; set; }
        public IEnumerable<Identity> OwnedSpecialization { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureMembership { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Feature { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeature { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Input { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Output { get; set; } = Enumerable.Empty<Identity>();
        public bool IsAbstract { get; set; }
        public IEnumerable<Identity> InheritedMembership { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> EndFeature { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedEndFeature { get; set; } = Enumerable.Empty<Identity>();
        public bool IsSufficient { get; set; }
        public Identity OwnedConjugator { get; set; }
        /// <summary>
        /// IsConjugated is stored on its own and is not derived from OwnedConjugator, so callers
        /// must keep the two consistent themselves.
        /// </summary>
        public bool IsConjugated { get; set; }
        public IEnumerable<Identity> InheritedFeature { get; set; } = Enumerable.Empty<Identity>();
        public Identity Multiplicity { get; set; }
        public IEnumerable<Identity> UnioningType { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedIntersecting { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> IntersectingType { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedUnioning { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDisjoining { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> FeatureMembership { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DifferencingType { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDifferencing { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedFeature { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Membership { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedImport { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Member { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMember { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMembership { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ImportedMembership { get; set; } = Enumerable.Empty<Identity>();
        public Identity OwningMembership { get; set; }
        public Identity OwningRelationship { get; set; }
        public Identity OwningNamespace { get; set; }
        /// <summary>
        /// ElementId is a plain string with no initializer, so it is null until it is assigned.
        /// </summary>
        public string ElementId { get; set; }
        public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
        public Identity Owner { get; set; }
        public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// AliasIds holds strings rather than Identity values, unlike the other reference
        /// sequences.
        /// </summary>
        public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
        /// <summary>
        /// The four name strings are stored independently, so setting DeclaredName does not update
        /// Name, and setting DeclaredShortName does not update ShortName.
        /// </summary>
        public string DeclaredShortName { get; set; }
        public string DeclaredName { get; set; }
        public string ShortName { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// QualifiedName is stored as given rather than built from the owner chain, so it can
        /// become stale if ownership properties change.
        /// </summary>
        public string QualifiedName { get; set; }
        public bool IsImpliedIncluded { get; set; }
        public bool IsLibraryElement { get; set; }
        public IEnumerable<Identity> Behavior { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Because the sequence properties are typed IEnumerable, a caller may assign a deferred
        /// LINQ query. Every enumeration then runs that query again, and its results can differ
        /// between reads if its source changes.
        /// </summary>
        public IEnumerable<Identity> Parameter { get; set; } = Enumerable.Empty<Identity>();
    }
}
