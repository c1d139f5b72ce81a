/*
 * Holds a flat, behaviour-free record of one succession-flow element: its own id and names,
 * boolean flags, a direction value, and references to related elements given as single Identity
 * values or sequences of them. Nothing here validates, computes or links values; each property is
 * a plain get/set pair that a caller fills and later reads. Sequence properties start out as empty
 * sequences, while single references, strings, flags and the direction keep their type defaults
 * until assigned.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    public class DtoSuccessionFlow : IDtoBase
    {
        /// <summary>
        /// The Enumerable.Empty initialisers let a freshly constructed object be enumerated without
        /// null checks. A caller can still assign null through the setter, and nothing in this
        /// class replaces it with an empty sequence.
        /// </summary>
        public IEnumerable<Identity> PayloadType { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Single Identity references have no initialiser, so each one holds the default value of
        /// Identity until a caller sets it.
        /// </summary>
        public Identity TargetInputFeature { get; set; }
        public Identity SourceOutputFeature { get; set; }
        /// <summary>
        /// Sequence properties are typed as IEnumerable, so an assigned LINQ query stays lazy and
        /// runs again on every enumeration. Materialise it first, for example with ToList, if its
        /// source may change or is costly to read.
        /// </summary>
        public IEnumerable<Identity> FlowEnd { get; set; } = Enumerable.Empty<Identity>();
        public Identity PayloadFeature { get; set; }
        public IEnumerable<Identity> Interaction { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> RelatedFeature { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Association { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ConnectorEnd { get; set; } = Enumerable.Empty<Identity>();
        public Identity SourceFeature { get; set; }
        public IEnumerable<Identity> TargetFeature { get; set; } = Enumerable.Empty<Identity>();
        public Identity DefaultFeaturingType { get; set; }
        public Identity OwningType { get; set; }
        /// <summary>
        /// Flags default to false, so an unset flag cannot be told apart from one explicitly set to
        /// false.
        /// </summary>
        public bool IsUnique { get; set; }
        public bool IsOrdered { get; set; }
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
        /// When unset, Direction holds the zero value of FeatureDirectionKind, whatever member that
        /// maps to.
        /// </summary>
        public FeatureDirectionKind Direction { get; set; }
        public Identity OwnedCrossSubsetting { get; set; }
        public IEnumerable<Identity> RelatedElement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Target { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Source { get; set; } = Enumerable.Empty<Identity>();
        public Identity OwningRelatedElement { get; set; }
        public IEnumerable<Identity> OwnedRelatedElement { get; set; } = Enumerable.Empty<Identity>();
        public bool IsImplied { get; set; }
        public IEnumerable<Identity> OwnedSpecialization { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureMembership { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Paired members such as Feature and OwnedFeature, or Member and OwnedMember, are separate
        /// stores. Filling one never fills or filters the other.
        /// </summary>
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
        /// ElementId is a plain string, unlike the Identity references around it. It starts as
        /// null, and nothing here checks its format or uniqueness.
        /// </summary>
        public string ElementId { get; set; }
        public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
        public Identity Owner { get; set; }
        public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// AliasIds holds strings rather than Identity values, and it also starts as an empty
        /// sequence.
        /// </summary>
        public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
        public string DeclaredShortName { get; set; }
        /// <summary>
        /// DeclaredName, ShortName and Name are stored independently. Setting DeclaredName leaves
        /// Name unchanged, so a producer must fill each one it needs.
        /// </summary>
        public string DeclaredName { get; set; }
        public string ShortName { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// QualifiedName is stored as given. It is not built from OwningNamespace or Name, so it
        /// can disagree with them if only some are updated.
        /// </summary>
        public string QualifiedName { get; set; }
        public bool IsImpliedIncluded { get; set; }
        public bool IsLibraryElement { get; set; }
        /// <summary>
        /// Behavior and Parameter, like every sequence here, keep exactly the sequence they are
        /// given, including any duplicates and its original order.
        /// </summary>
        public IEnumerable<Identity> Behavior { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Parameter { get; set; } = Enumerable.Empty<Identity>();
    }
}
