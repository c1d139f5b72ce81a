using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    public class DtoItemUsage : IDtoBase
    {
        /// <summary>
        /// The OccurrenceDefinitions that define this Usage.
        /// </summary>
        public IEnumerable<Identity> OccurrenceDefinition  { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The individual Definition of this Usage, if any.
        /// </summary>
        public Identity IndividualDefinition { get; set; }

        /// <summary>
        /// Whether this Usage represents an individual.
        /// </summary>
        public bool IsIndividual { get; set; }

        /// <summary>
        /// The kind of portion this Usage represents, if it is a portion.
        /// </summary>
        public PortionKind PortionKind { get; set; }

        /// <summary>
        /// Whether the values of this Usage may vary over time.
        /// </summary>
        public bool MayTimeVary { get; set; }

        /// <summary>
        /// Whether this Usage references an Element in the model.
        /// </summary>
        public bool IsReference { get; set; }

        /// <summary>
        /// The variant Usages of this Usage.
        /// </summary>
        public IEnumerable<Identity> Variant { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The VariantMemberships that connect this Usage to its variant
        /// Usages.
        /// </summary>
        public IEnumerable<Identity> VariantMembership { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// If this Usage is the nestedUsage of any Definitions, then this
        /// opposite property gives the single such Definition. Otherwise, it is
        /// empty.
        /// </summary>
        public Identity OwningDefinition { get; set; }

        /// <summary>
        /// If this Usage is a nested Usage of another Usage, then this
        /// opposite property gives the single containing owningUsage. Otherwise,
        /// it is empty.
        /// </summary>
        public Identity OwningUsage { get; set; }

        /// <summary>
        /// The Definitions that type this Usage.
        /// </summary>
        public IEnumerable<Identity> Definition { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The Usages that are features of this Usage.
        /// </summary>
        public IEnumerable<Identity> Usage { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The Usages of this Usage that are directed.
        /// </summary>
        public IEnumerable<Identity> DirectedUsage { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Nested Usages of this Usage.
        /// </summary>
        public IEnumerable<Identity> NestedUsage { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Nested ReferenceUsages of this Usage.
        /// </summary>
        public IEnumerable<Identity> NestedReference { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Nested AttributeUsages of this Usage.
        /// </summary>
        public IEnumerable<Identity> NestedAttribute { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Nested EnumerationUsages of this Usage.
        /// </summary>
        public IEnumerable<Identity> NestedEnumeration { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Nested OccurrenceUsages of this Usage.
        /// </summary>
        public IEnumerable<Identity> NestedOccurrence { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Nested ItemUsages of this Usage.
        /// </summary>
        public IEnumerable<Identity> NestedItem { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Nested PartUsages of this Usage.
        /// </summary>
        public IEnumerable<Identity> NestedPart { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Nested PortUsages of this Usage.
        /// </summary>
        public IEnumerable<Identity> NestedPort { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Nested ConnectionUsages of this Usage.
        /// </summary>
        public IEnumerable<Identity> NestedConnection { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Nested FlowUsages of this Usage.
        /// </summary>
        public IEnumerable<Identity> NestedFlow { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Nested InterfaceUsages of this Usage.
        /// </summary>
        public IEnumerable<Identity> NestedInterface { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Nested AllocationUsages of this Usage.
        /// </summary>
        public IEnumerable<Identity> NestedAllocation { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Nested ActionUsages of this Usage.
        /// </summary>
        public IEnumerable<Identity> NestedAction { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Nested StateUsages of this Usage.
        /// </summary>
        public IEnumerable<Identity> NestedState { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Nested TransitionUsages of this Usage.
        /// </summary>
        public IEnumerable<Identity> NestedTransition { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Nested CalculationUsages of this Usage.
        /// </summary>
        public IEnumerable<Identity> NestedCalculation { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Nested ConstraintUsages of this Usage.
        /// </summary>
        public IEnumerable<Identity> NestedConstraint { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Nested RequirementUsages of this Usage.
        /// </summary>
        public IEnumerable<Identity> NestedRequirement { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Nested ConcernUsages of this Usage.
        /// </summary>
        public IEnumerable<Identity> NestedConcern { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Nested CaseUsages of this Usage.
        /// </summary>
        public IEnumerable<Identity> NestedCase { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Nested AnalysisCaseUsages of this Usage.
        /// </summary>
        public IEnumerable<Identity> NestedAnalysisCase { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Nested VerificationCaseUsages of this Usage.
        /// </summary>
        public IEnumerable<Identity> NestedVerificationCase { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Nested UseCaseUsages of this Usage.
        /// </summary>
        public IEnumerable<Identity> NestedUseCase { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Nested ViewUsages of this Usage.
        /// </summary>
        public IEnumerable<Identity> NestedView { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Nested ViewpointUsages of this Usage.
        /// </summary>
        public IEnumerable<Identity> NestedViewpoint { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Nested RenderingUsages of this Usage.
        /// </summary>
        public IEnumerable<Identity> NestedRendering { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Nested MetadataUsages of this Usage.
        /// </summary>
        public IEnumerable<Identity> NestedMetadata { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Whether this Usage is a variation.
        /// </summary>
        public bool IsVariation { get; set; }

        /// <summary>
        /// The Type that owns this Feature, if any.
        /// </summary>
        public Identity OwningType { get; set; }

        /// <summary>
        /// Whether the values of this Feature are unique.
        /// </summary>
        public bool IsUnique { get; set; }

        /// <summary>
        /// Whether the values of this Feature are ordered.
        /// </summary>
        public bool IsOrdered { get; set; }

        /// <summary>
        /// The Types of this Feature.
        /// </summary>
        public IEnumerable<Identity> Type { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The Redefinitions owned by this Feature.
        /// </summary>
        public IEnumerable<Identity> OwnedRedefinition { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The Subsettings owned by this Feature.
        /// </summary>
        public IEnumerable<Identity> OwnedSubsetting { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The FeatureMembership that owns this Feature, if any.
        /// </summary>
        public Identity OwningFeatureMembership { get; set; }

        /// <summary>
        /// Whether this Feature is composite.
        /// </summary>
        public bool IsComposite { get; set; }

        /// <summary>
        /// Whether the Feature is an end Feature.
        /// </summary>
        public bool IsEnd { get; set; }

        /// <summary>
        /// The Type that owns this Feature as an end Feature, if any.
        /// </summary>
        public Identity EndOwningType { get; set; }

        /// <summary>
        /// The Typings owned by this Feature.
        /// </summary>
        public IEnumerable<Identity> OwnedTyping { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The Types that feature this Feature.
        /// </summary>
        public IEnumerable<Identity> FeaturingType { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The TypeFeaturings owned by this Feature.
        /// </summary>
        public IEnumerable<Identity> OwnedTypeFeaturing { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Whether this Feature is derived from other values.
        /// </summary>
        public bool IsDerived { get; set; }

        /// <summary>
        /// The Features chained together to form this Feature.
        /// </summary>
        public IEnumerable<Identity> ChainingFeature { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// All the FeatureInvertings owned by this Feature.
        /// </summary>
        public IEnumerable<Identity> OwnedFeatureInverting { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// All the FeatureChainings owned by this Feature.
        /// </summary>
        public IEnumerable<Identity> OwnedFeatureChaining { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Whether this Feature represents a portion.
        /// </summary>
        public bool IsPortion { get; set; }

        /// <summary>
        /// Whether this Feature is variable.
        /// </summary>
        public bool IsVariable { get; set; }

        /// <summary>
        /// Whether the value of this Feature cannot change after it is
        /// initialized.
        /// </summary>
        public bool IsConstant { get; set; }

        /// <summary>
        /// The ReferenceSubsetting owned by this Feature.
        /// </summary>
        public Identity OwnedReferenceSubsetting { get; set; }

        /// <summary>
        /// The target Feature of this Feature.
        /// </summary>
        public Identity FeatureTarget { get; set; }

        /// <summary>
        /// The cross Feature of this Feature, if any.
        /// </summary>
        public Identity CrossFeature { get; set; }

        /// <summary>
        /// The direction of this Feature.
        /// </summary>
        public FeatureDirectionKind Direction { get; set; }

        /// <summary>
        /// The CrossSubsetting owned by this Feature.
        /// </summary>
        public Identity OwnedCrossSubsetting { get; set; }

        /// <summary>
        /// All the Specializations owned by this Type.
        /// </summary>
        public IEnumerable<Identity> OwnedSpecialization { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The FeatureMemberships owned by this Type.
        /// </summary>
        public IEnumerable<Identity> OwnedFeatureMembership { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The Features of this Type.
        /// </summary>
        public IEnumerable<Identity> Feature { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The Features owned by this Type.
        /// </summary>
        public IEnumerable<Identity> OwnedFeature { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The input Features of this Type.
        /// </summary>
        public IEnumerable<Identity> Input { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The output Features of this Type.
        /// </summary>
        public IEnumerable<Identity> Output { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Whether a Type is abstract.
        /// </summary>
        public bool IsAbstract { get; set; }

        /// <summary>
        /// All the Memberships inherited by this Type.
        /// </summary>
        public IEnumerable<Identity> InheritedMembership { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The end Features of this Type.
        /// </summary>
        public IEnumerable<Identity> EndFeature { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The end Features owned by this Type.
        /// </summary>
        public IEnumerable<Identity> OwnedEndFeature { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Whether this Type is sufficient.
        /// </summary>
        public bool IsSufficient { get; set; }

        /// <summary>
        /// The Conjugator owned by this Type, if any.
        /// </summary>
        public Identity OwnedConjugator { get; set; }

        /// <summary>
        /// Whether this Type is conjugated.
        /// </summary>
        public bool IsConjugated { get; set; }

        /// <summary>
        /// The Features inherited by this Type.
        /// </summary>
        public IEnumerable<Identity> InheritedFeature { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The Multiplicity of this Type, if any.
        /// </summary>
        public Identity Multiplicity { get; set; }

        /// <summary>
        /// The Types whose union defines this Type.
        /// </summary>
        public IEnumerable<Identity> UnioningType { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The Intersectings owned by this Type.
        /// </summary>
        public IEnumerable<Identity> OwnedIntersecting { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The Types whose intersection defines this Type.
        /// </summary>
        public IEnumerable<Identity> IntersectingType { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The Unionings owned by this Type.
        /// </summary>
        public IEnumerable<Identity> OwnedUnioning { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The Disjoinings owned by this type.
        /// </summary>
        public IEnumerable<Identity> OwnedDisjoining { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// All the FeatureMemberships of this Type.
        /// </summary>
        public IEnumerable<Identity> FeatureMembership { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The Types whose difference defines this Type.
        /// </summary>
        public IEnumerable<Identity> DifferencingType { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The Differencings owned by this Type.
        /// </summary>
        public IEnumerable<Identity> OwnedDifferencing { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// All the directed Features of this Type.
        /// </summary>
        public IEnumerable<Identity> DirectedFeature { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// All the Memberships of this Namespace.
        /// </summary>
        public IEnumerable<Identity> Membership { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// All the Imports owned by this Namespace.
        /// </summary>
        public IEnumerable<Identity> OwnedImport { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The members of this Namespace.
        /// </summary>
        public IEnumerable<Identity> Member { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The members owned by this Namespace.
        /// </summary>
        public IEnumerable<Identity> OwnedMember { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The Memberships owned by this Namespace.
        /// </summary>
        public IEnumerable<Identity> OwnedMembership { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// All the Memberships imported to this Namespace through Imports.
        /// </summary>
        public IEnumerable<Identity> ImportedMembership { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The Membership that owns this Element, if any.
        /// </summary>
        public Identity OwningMembership { get; set; }

        /// <summary>
        /// The Relationship that owns this Element, if any.
        /// </summary>
        public Identity OwningRelationship { get; set; }

        /// <summary>
        /// The Namespace that owns this Element, if any.
        /// </summary>
        public Identity OwningNamespace { get; set; }

        /// <summary>
        /// The identifier of this Element. It should be a globally unique
        /// UUID.
        /// </summary>
        public string ElementId { get; set; }

        /// <summary>
        /// All the Relationships owned by this Element.
        /// </summary>
        public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The Element of which this Element is a direct owner.
        /// </summary>
        public Identity Owner { get; set; }

        /// <summary>
        /// All the Elements directly owned by this Element.
        /// </summary>
        public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// All the documentation Comments of this Element.
        /// </summary>
        public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The Annotations owned by this Element.
        /// </summary>
        public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Any textual representations of this Element, not including
        /// documentation.
        /// </summary>
        public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Further identifiers of this Element.
        /// </summary>
        public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();

        /// <summary>
        /// The short name declared for this Element, if any.
        /// </summary>
        public string DeclaredShortName { get; set; }

        /// <summary>
        /// The name declared for this Element, if any.
        /// </summary>
        public string DeclaredName { get; set; }

        /// <summary>
        /// The effective short name of this Element.
        /// </summary>
        public string ShortName { get; set; }

        /// <summary>
        /// The effective name of this Element.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The qualified name of this Element, if any.
        /// </summary>
        public string QualifiedName { get; set; }

        /// <summary>
        /// Whether the implied relationships of this Element are included.
        /// </summary>
        public bool IsImpliedIncluded { get; set; }

        /// <summary>
        /// Whether this Element belongs to a library model.
        /// </summary>
        public bool IsLibraryElement { get; set; }

        /// <summary>
        /// The ItemDefinitions that define this Usage.
        /// </summary>
        public IEnumerable<Identity> ItemDefinition { get; set; } = Enumerable.Empty<Identity>();
    }
}
