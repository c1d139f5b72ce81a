using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Exhibit State Usage
    /// </summary>
    public class DtoExhibitStateUsage : IDtoBase
    {
        /// <summary>
        /// StateDefinition
        /// </summary>
        public IEnumerable<Identity> StateDefinition { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// EntryAction
        /// </summary>
        public Identity EntryAction { get; set; }

        /// <summary>
        /// DoAction
        /// </summary>
        public Identity DoAction { get; set; }

        /// <summary>
        /// ExitAction
        /// </summary>
        public Identity ExitAction { get; set; }

        /// <summary>
        /// IsParallel
        /// </summary>
        public bool IsParallel { get; set; }

        /// <summary>
        /// PerformedAction
        /// </summary>
        public Identity PerformedAction { get; set; }

        /// <summary>
        /// ActionDefinition
        /// </summary>
        public IEnumerable<Identity> ActionDefinition { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Behavior
        /// </summary>
        public IEnumerable<Identity> Behavior { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Parameter
        /// </summary>
        public IEnumerable<Identity> Parameter { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// OccurrenceDefinition
        /// </summary>
        public IEnumerable<Identity> OccurrenceDefinition { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// IndividualDefinition
        /// </summary>
        public Identity IndividualDefinition { get; set; }

        /// <summary>
        /// IsIndividual
        /// </summary>
        public bool IsIndividual { get; set; }

        /// <summary>
        /// PortionKind
        /// </summary>
        public PortionKind PortionKind { get; set; }

        /// <summary>
        /// OwningType
        /// </summary>
        public Identity OwningType { get; set; }

        /// <summary>
        /// IsUnique
        /// </summary>
        public bool IsUnique { get; set; }

        /// <summary>
        /// IsOrdered
        /// </summary>
        public bool IsOrdered { get; set; }

        /// <summary>
        /// Type
        /// </summary>
        public IEnumerable<Identity> Type { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// OwnedRedefinition
        /// </summary>
        public IEnumerable<Identity> OwnedRedefinition { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// OwnedSubsetting
        /// </summary>
        public IEnumerable<Identity> OwnedSubsetting { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// OwningFeatureMembership
        /// </summary>
        public Identity OwningFeatureMembership { get; set; }

        /// <summary>
        /// IsComposite
        /// </summary>
        public bool IsComposite { get; set; }

        /// <summary>
        /// IsEnd
        /// </summary>
        public bool IsEnd { get; set; }

        /// <summary>
        /// EndOwningType
        /// </summary>
        public Identity EndOwningType { get; set; }

        /// <summary>
        /// OwnedTyping
        /// </summary>
        public IEnumerable<Identity> OwnedTyping { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// FeaturingType
        /// </summary>
        public IEnumerable<Identity> FeaturingType { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// OwnedTypeFeaturing
        /// </summary>
        public IEnumerable<Identity> OwnedTypeFeaturing { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// IsDerived
        /// </summary>
        public bool IsDerived { get; set; }

        /// <summary>
        /// ChainingFeature
        /// </summary>
        public IEnumerable<Identity> ChainingFeature { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// OwnedFeatureInverting
        /// </summary>
        public IEnumerable<Identity> OwnedFeatureInverting { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// OwnedFeatureChaining
        /// </summary>
        public IEnumerable<Identity> OwnedFeatureChaining { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// IsPortion
        /// </summary>
        public bool IsPortion { get; set; }

        /// <summary>
        /// IsVariable
        /// </summary>
        public bool IsVariable { get; set; }

        /// <summary>
        /// IsConstant
        /// </summary>
        public bool IsConstant { get; set; }

        /// <summary>
        /// OwnedReferenceSubsetting
        /// </summary>
        public Identity OwnedReferenceSubsetting { get; set; }

        /// <summary>
        /// FeatureTarget
        /// </summary>
        public Identity FeatureTarget { get; set; }

        /// <summary>
        /// CrossFeature
        /// </summary>
        public Identity CrossFeature { get; set; }

        /// <summary>
        /// Direction
        /// </summary>
        public FeatureDirectionKind Direction { get; set; }

        /// <summary>
        /// OwnedCrossSubsetting
        /// </summary>
        public Identity OwnedCrossSubsetting { get; set; }

        /// <summary>
        /// OwnedSpecialization
        /// </summary>
        public IEnumerable<Identity> OwnedSpecialization { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// OwnedFeatureMembership
        /// </summary>
        public IEnumerable<Identity> OwnedFeatureMembership { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Feature
        /// </summary>
        public IEnumerable<Identity> Feature { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// OwnedFeature
        /// </summary>
        public IEnumerable<Identity> OwnedFeature { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Input
        /// </summary>
        public IEnumerable<Identity> Input { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Output
        /// </summary>
        public IEnumerable<Identity> Output { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// IsAbstract
        /// </summary>
        public bool IsAbstract { get; set; }

        /// <summary>
        /// InheritedMembership
        /// </summary>
        public IEnumerable<Identity> InheritedMembership { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// EndFeature
        /// </summary>
        public IEnumerable<Identity> EndFeature { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// OwnedEndFeature
        /// </summary>
        public IEnumerable<Identity> OwnedEndFeature { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// IsSufficient
        /// </summary>
        public bool IsSufficient { get; set; }

        /// <summary>
        /// OwnedConjugator
        /// </summary>
        public Identity OwnedConjugator { get; set; }

        /// <summary>
        /// IsConjugated
        /// </summary>
        public bool IsConjugated { get; set; }

        /// <summary>
        /// InheritedFeature
        /// </summary>
        public IEnumerable<Identity> InheritedFeature { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Multiplicity
        /// </summary>
        public Identity Multiplicity { get; set; }

        /// <summary>
        /// UnioningType
        /// </summary>
        public IEnumerable<Identity> UnioningType { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// OwnedIntersecting
        /// </summary>
        public IEnumerable<Identity> OwnedIntersecting { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// IntersectingType
        /// </summary>
        public IEnumerable<Identity> IntersectingType { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// OwnedUnioning
        /// </summary>
        public IEnumerable<Identity> OwnedUnioning { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// OwnedDisjoining
        /// </summary>
        public IEnumerable<Identity> OwnedDisjoining { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// FeatureMembership
        /// </summary>
        public IEnumerable<Identity> FeatureMembership { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// DifferencingType
        /// </summary>
        public IEnumerable<Identity> DifferencingType { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// OwnedDifferencing
        /// </summary>
        public IEnumerable<Identity> OwnedDifferencing { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// DirectedFeature
        /// </summary>
        public IEnumerable<Identity> DirectedFeature { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Membership
        /// </summary>
        public IEnumerable<Identity> Membership { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// OwnedImport
        /// </summary>
        public IEnumerable<Identity> OwnedImport { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Member
        /// </summary>
        public IEnumerable<Identity> Member { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// OwnedMember
        /// </summary>
        public IEnumerable<Identity> OwnedMember { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// OwnedMembership
        /// </summary>
        public IEnumerable<Identity> OwnedMembership { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// ImportedMembership
        /// </summary>
        public IEnumerable<Identity> ImportedMembership { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// OwningMembership
        /// </summary>
        public Identity OwningMembership { get; set; }

        /// <summary>
        /// OwningRelationship
        /// </summary>
        public Identity OwningRelationship { get; set; }

        /// <summary>
        /// OwningNamespace
        /// </summary>
        public Identity OwningNamespace { get; set; }

        /// <summary>
        /// ElementId
        /// </summary>
        public string ElementId { get; set; }

        /// <summary>
        /// OwnedRelationship
        /// </summary>
        public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Owner
        /// </summary>
        public Identity Owner { get; set; }

        /// <summary>
        /// OwnedElement
        /// </summary>
        public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Documentation
        /// </summary>
        public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// OwnedAnnotation
        /// </summary>
        public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// TextualRepresentation
        /// </summary>
        public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// AliasIds
        /// </summary>
        public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();

        /// <summary>
        /// DeclaredShortName
        /// </summary>
        public string DeclaredShortName { get; set; }

        /// <summary>
        /// DeclaredName
        /// </summary>
        public string DeclaredName { get; set; }

        /// <summary>
        /// ShortName
        /// </summary>
        public string ShortName { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// QualifiedName
        /// </summary>
        public string QualifiedName { get; set; }

        /// <summary>
        /// IsImpliedIncluded
        /// </summary>
        public bool IsImpliedIncluded { get; set; }

        /// <summary>
        /// IsLibraryElement
        /// </summary>
        public bool IsLibraryElement { get; set; }

        /// <summary>
        /// MayTimeVary
        /// </summary>
        public bool MayTimeVary { get; set; }

        /// <summary>
        /// IsReference
        /// </summary>
        public bool IsReference { get; set; }

        /// <summary>
        /// Variant
        /// </summary>
        public IEnumerable<Identity> Variant { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// VariantMembership
        /// </summary>
        public IEnumerable<Identity> VariantMembership { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// OwningDefinition
        /// </summary>
        public Identity OwningDefinition { get; set; }

        /// <summary>
        /// OwningUsage
        /// </summary>
        public Identity OwningUsage { get; set; }

        /// <summary>
        /// Definition
        /// </summary>
        public IEnumerable<Identity> Definition { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Usage
        /// </summary>
        public IEnumerable<Identity> Usage { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// DirectedUsage
        /// </summary>
        public IEnumerable<Identity> DirectedUsage { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// NestedUsage
        /// </summary>
        public IEnumerable<Identity> NestedUsage { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// NestedReference
        /// </summary>
        public IEnumerable<Identity> NestedReference { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// NestedAttribute
        /// </summary>
        public IEnumerable<Identity> NestedAttribute { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// NestedEnumeration
        /// </summary>
        public IEnumerable<Identity> NestedEnumeration { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// NestedOccurrence
        /// </summary>
        public IEnumerable<Identity> NestedOccurrence { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// NestedItem
        /// </summary>
        public IEnumerable<Identity> NestedItem { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// NestedPart
        /// </summary>
        public IEnumerable<Identity> NestedPart { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// NestedPort
        /// </summary>
        public IEnumerable<Identity> NestedPort { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// NestedConnection
        /// </summary>
        public IEnumerable<Identity> NestedConnection { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// NestedFlow
        /// </summary>
        public IEnumerable<Identity> NestedFlow { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// NestedInterface
        /// </summary>
        public IEnumerable<Identity> NestedInterface { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// NestedAllocation
        /// </summary>
        public IEnumerable<Identity> NestedAllocation { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// NestedAction
        /// </summary>
        public IEnumerable<Identity> NestedAction { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// NestedState
        /// </summary>
        public IEnumerable<Identity> NestedState { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// NestedTransition
        /// </summary>
        public IEnumerable<Identity> NestedTransition { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// NestedCalculation
        /// </summary>
        public IEnumerable<Identity> NestedCalculation { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// NestedConstraint
        /// </summary>
        public IEnumerable<Identity> NestedConstraint { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// NestedRequirement
        /// </summary>
        public IEnumerable<Identity> NestedRequirement { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// NestedConcern
        /// </summary>
        public IEnumerable<Identity> NestedConcern { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// NestedCase
        /// </summary>
        public IEnumerable<Identity> NestedCase { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// NestedAnalysisCase
        /// </summary>
        public IEnumerable<Identity> NestedAnalysisCase { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// NestedVerificationCase
        /// </summary>
        public IEnumerable<Identity> NestedVerificationCase { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// NestedUseCase
        /// </summary>
        public IEnumerable<Identity> NestedUseCase { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// NestedView
        /// </summary>
        public IEnumerable<Identity> NestedView { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// NestedViewpoint
        /// </summary>
        public IEnumerable<Identity> NestedViewpoint { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// NestedRendering
        /// </summary>
        public IEnumerable<Identity> NestedRendering { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// NestedMetadata
        /// </summary>
        public IEnumerable<Identity> NestedMetadata { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// IsVariation
        /// </summary>
        public bool IsVariation { get; set; }

        /// <summary>
        /// EventOccurrence
        /// </summary>
        public Identity EventOccurrence { get; set; }

        /// <summary>
        /// ExhibitedState
        /// </summary>
        public Identity ExhibitedState { get; set; }
    }
}
