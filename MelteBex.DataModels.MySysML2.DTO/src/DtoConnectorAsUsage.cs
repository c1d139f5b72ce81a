/*
 * Holds one connector-as-usage element as a flat, mutable set of properties with no behaviour,
 * validation or required call order. Booleans, strings and one enum carry plain values. Every
 * reference to another element is stored as an Identity or a sequence of Identity values, never as
 * a linked object, so resolving a reference is left to whoever reads the object. Callers may fill
 * and read the properties in any order, and no property is computed from another.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// A 'ConnectorAsUsage' is both a 'Usage' and a 'Connector' of the corresponding type.
    /// </summary>
    public class DtoConnectorAsUsage : IDtoBase
    {
        /// <summary>
        /// Boolean flags have no initializer, so they read false until set, and a false that was
        /// never assigned looks the same as a false that was copied from a source.
        /// </summary>
        public bool MayTimeVary { get; set; }
        public bool IsReference { get; set; }
        /// <summary>
        /// Each sequence property starts as Enumerable.Empty, so a new instance can be enumerated
        /// without null checks. That default is read-only, so members are recorded by assigning a
        /// new sequence, not by adding to it. A setter can still store null, or a deferred query
        /// that runs again on each enumeration.
        /// </summary>
        public IEnumerable<Identity> Variant { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> VariantMembership { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Single-reference properties like this one have no initializer and hold the default of
        /// Identity until assigned. Mapping code has to handle that unset case itself, because
        /// nothing here marks whether a value was supplied.
        /// </summary>
        public Identity OwningDefinition { get; set; }
        public Identity OwningUsage { get; set; }
        /// <summary>
        /// Definition is a sequence while OwningDefinition above is a single Identity. Nothing in
        /// the class keeps the two in agreement.
        /// </summary>
        public IEnumerable<Identity> Definition { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Usage { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedUsage { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Each Nested* sequence down to NestedMetadata is stored on its own. No code here keeps
        /// them consistent with NestedUsage or with one another, so an Identity can appear in
        /// several lists or in none.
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
        /// Stored independently of Variant and VariantMembership above, so a true value with empty
        /// variant lists is accepted as given.
        /// </summary>
        public bool IsVariation { get; set; }
        public IEnumerable<Identity> RelatedFeature { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Association { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// ConnectorEnd is a sequence, SourceFeature holds one Identity, and TargetFeature holds
        /// many. The class does not check that the source and targets appear among the connector
        /// ends.
        /// </summary>
        public IEnumerable<Identity> ConnectorEnd { get; set; } = Enumerable.Empty<Identity>();
        public Identity SourceFeature { get; set; }
        public IEnumerable<Identity> TargetFeature { get; set; } = Enumerable.Empty<Identity>();
        public Identity DefaultFeaturingType { get; set; }
        public Identity OwningType { get; set; }
        /// <summary>
        /// IsUnique and IsOrdered describe the value's collection semantics. Only the flags are
        /// stored here, and nothing in this class enforces what they describe.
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
        /// <summary>
        /// OwnedReferenceSubsetting, FeatureTarget, CrossFeature and OwnedCrossSubsetting each hold
        /// a single Identity, unlike the sequence-valued owned relationships around them.
        /// </summary>
        public Identity OwnedReferenceSubsetting { get; set; }
        public Identity FeatureTarget { get; set; }
        public Identity CrossFeature { get; set; }
        /// <summary>
        /// Direction has no initializer, so until it is set it holds the zero value of
        /// FeatureDirectionKind. An instance that was never given a direction cannot be told apart
        /// from one explicitly set to that member.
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
        public bool IsConjugated { get; set; }
        public IEnumerable<Identity> InheritedFeature { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Multiplicity is a single reference; the bounds it describes are not stored on this
        /// object.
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
        /// <summary>
        /// Membership, Member, OwnedMember, OwnedMembership and ImportedMembership are separate
        /// sequences. No code here derives one from another, so each must be filled on its own.
        /// </summary>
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
        /// ElementId is the only identifier typed as a plain string rather than Identity. It has no
        /// initializer and stays null until set, and nothing here checks its format or uniqueness.
        /// </summary>
        public string ElementId { get; set; }
        public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
        public Identity Owner { get; set; }
        public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Alias identifiers are kept as strings rather than Identity values and start empty.
        /// </summary>
        public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
        /// <summary>
        /// DeclaredShortName, DeclaredName, ShortName, Name and QualifiedName are five independent
        /// stored strings. Setting DeclaredName does not update Name or QualifiedName, so code that
        /// changes one must set the others it depends on.
        /// </summary>
        public string DeclaredShortName { get; set; }
        public string DeclaredName { get; set; }
        public string ShortName { get; set; }
        public string Name { get; set; }
        public string QualifiedName { get; set; }
        /// <summary>
        /// Like the other flags, this reads false when never set.
        /// </summary>
        public bool IsImpliedIncluded { get; set; }
        public bool IsLibraryElement { get; set; }
        public IEnumerable<Identity> RelatedElement { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Target and Source are both sequences. Neither is tied to SourceFeature, TargetFeature or
        /// RelatedElement, so each has to be filled on its own.
        /// </summary>
        public IEnumerable<Identity> Target { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Source { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// OwningRelatedElement is a single reference, while OwnedRelatedElement below is a
        /// sequence of possibly many owned elements.
        /// </summary>
        public Identity OwningRelatedElement { get; set; }
        public IEnumerable<Identity> OwnedRelatedElement { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// The last of the independent boolean flags; it defaults to false.
        /// </summary>
        public bool IsImplied { get; set; }
    }
}
