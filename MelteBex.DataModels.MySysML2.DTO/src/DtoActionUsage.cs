/*
 * Carries the state of one action usage as plain settable properties, with every link to another
 * element held as an Identity value or a sequence of them rather than as an object reference. No
 * method here reads, derives or checks any property, so keeping related ones consistent, such as
 * Name against DeclaredName or OwnedFeature against Feature, rests wholly on the code that fills
 * the object. Every sequence property starts as an empty sequence, so a freshly built instance can
 * be enumerated without null checks. Single Identity, string, bool and enum properties start at
 * their type defaults. System.Linq is imported only for the Enumerable.Empty initializers.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Implementing IDtoBase lets instances be passed wherever that interface is expected, so any
    /// member the interface declares must keep its name and type here.
    /// </summary>
    public class DtoActionUsage : IDtoBase
    {
        /// <summary>
        /// Enumerable.Empty hands back a cached empty instance, so this default costs no allocation
        /// per object. Because the property type is IEnumerable, callers change the contents by
        /// assigning a whole new sequence through the setter, not by adding to it.
        /// </summary>
        public IEnumerable<Identity> Behavior { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Parameter { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OccurrenceDefinition { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Unlike the sequence properties, single Identity links get no initializer, so until
        /// assigned they hold Identity's default value; readers of IndividualDefinition and the
        /// other single links must allow for that unset case.
        /// </summary>
        public Identity IndividualDefinition { get; set; }
        /// <summary>
        /// IsIndividual is stored apart from IndividualDefinition; setting one does not change the
        /// other.
        /// </summary>
        public bool IsIndividual { get; set; }
        /// <summary>
        /// PortionKind and Direction have no initializer, so an unset instance carries each enum's
        /// zero-valued member, which cannot be told apart from an explicit assignment of that
        /// member.
        /// </summary>
        public PortionKind PortionKind { get; set; }
        public Identity OwningType { get; set; }
        public bool IsUnique { get; set; }
        public bool IsOrdered { get; set; }
        /// <summary>
        /// Type and OwnedTyping are separate sequences; filling one leaves the other empty unless
        /// it is also assigned.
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
        /// <summary>
        /// ChainingFeature and OwnedFeatureChaining are kept independently, and nothing here keeps
        /// them the same length or in the same order.
        /// </summary>
        public IEnumerable<Identity> ChainingFeature { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureInverting { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureChaining { get; set; } = Enumerable.Empty<Identity>();
        public bool IsPortion { get; set; }
        public bool IsVariable { get; set; }
        public bool IsConstant { get; set; }
        /// <summary>
        /// OwnedReferenceSubsetting is a single link while OwnedSubsetting is a sequence; assigning
        /// the single one does not add it to the sequence.
        /// </summary>
        public Identity OwnedReferenceSubsetting { get; set; }
        public Identity FeatureTarget { get; set; }
        public Identity CrossFeature { get; set; }
        public FeatureDirectionKind Direction { get; set; }
        public Identity OwnedCrossSubsetting { get; set; }
        public IEnumerable<Identity> OwnedSpecialization { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureMembership { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Feature is not computed from OwnedFeature or InheritedFeature; each holds only what was
        /// assigned to it.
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
        /// <summary>
        /// Multiplicity is a single optional link with no default, unlike the sequence properties
        /// around it.
        /// </summary>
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
        /// ElementId defaults to null, and its format or uniqueness is never checked here.
        /// </summary>
        public string ElementId { get; set; }
        public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
        public Identity Owner { get; set; }
        public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// AliasIds holds plain strings rather than Identity values, and starts empty like the
        /// Identity sequences.
        /// </summary>
        public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
        /// <summary>
        /// None of the four name strings is filled from another, so a producer that sets only
        /// DeclaredName leaves Name, ShortName and QualifiedName null.
        /// </summary>
        public string DeclaredShortName { get; set; }
        public string DeclaredName { get; set; }
        public string ShortName { get; set; }
        public string Name { get; set; }
        public string QualifiedName { get; set; }
        /// <summary>
        /// These flags start false, so an unset instance reads as not implied-included, not a
        /// library element, not time-varying and not a reference.
        /// </summary>
        public bool IsImpliedIncluded { get; set; }
        public bool IsLibraryElement { get; set; }
        public bool MayTimeVary { get; set; }
        public bool IsReference { get; set; }
        /// <summary>
        /// Variant and VariantMembership are stored apart; adding to one leaves the other as
        /// assigned.
        /// </summary>
        public IEnumerable<Identity> Variant { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> VariantMembership { get; set; } = Enumerable.Empty<Identity>();
        public Identity OwningDefinition { get; set; }
        public Identity OwningUsage { get; set; }
        /// <summary>
        /// Definition and Usage start empty and are independent of OwningDefinition and
        /// OwningUsage, which stay at their default until set.
        /// </summary>
        public IEnumerable<Identity> Definition { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Usage { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedUsage { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// NestedUsage does not collect the more specific Nested sequences that follow; each one
        /// holds only what was assigned to it, so an element listed in NestedPart need not appear
        /// in NestedUsage.
        /// </summary>
        public IEnumerable<Identity> NestedUsage { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedReference { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedAttribute { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedEnumeration { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedOccurrence { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedItem { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedPart { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedPort { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedConnection { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedFlow { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedInterface { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedAllocation { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// NestedAction is a separate sequence from Feature and OwnedFeature; a nested action must
        /// be assigned to each sequence that should list it.
        /// </summary>
        public IEnumerable<Identity> NestedAction { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedState { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedTransition { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedCalculation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedConstraint { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedRequirement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedConcern { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedCase { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedAnalysisCase { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedVerificationCase { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedUseCase { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedView { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedViewpoint { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedRendering { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedMetadata { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// IsVariation defaults to false and is never checked against Variant or VariantMembership.
        /// </summary>
        public bool IsVariation { get; set; }
        /// <summary>
        /// ActionDefinition starts empty and is stored separately from Definition, Behavior and
        /// OccurrenceDefinition, so consumers see only what the producer put into this sequence.
        /// </summary>
        public IEnumerable<Identity> ActionDefinition { get; set; } = Enumerable.Empty<Identity>();
    }
}
