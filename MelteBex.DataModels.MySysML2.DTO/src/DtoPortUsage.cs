using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// DTO type with properties for keyword and metatype nesting of Port Usage
    /// </summary>
    public class DtoPortUsage : IDtoBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DtoPortUsage"/> class.
        /// </summary>
        public DtoPortUsage()
        {
        }

        /// <summary>
        /// OccurrenceDefinition property
        /// </summary>
        private IEnumerable<Identity> occurrenceDefinition = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the OccurrenceDefinition property.
        /// </summary>
        public IEnumerable<Identity> OccurrenceDefinition { get => occurrenceDefinition; set => occurrenceDefinition = value; }

        /// <summary>
        /// IndividualDefinition property
        /// </summary>
        private Identity individualDefinition;

        /// <summary>
        /// Gets or sets the IndividualDefinition property.
        /// </summary>
        public Identity IndividualDefinition { get => individualDefinition; set => individualDefinition = value; }

        /// <summary>
        /// IsIndividual property
        /// </summary>
        private bool isIndividual;

        /// <summary>
        /// Gets or sets the IsIndividual property.
        /// </summary>
        public bool IsIndividual { get => isIndividual; set => isIndividual = value; }

        /// <summary>
        /// PortionKind property
        /// </summary>
        private PortionKind portionKind;

        /// <summary>
        /// Gets or sets the PortionKind property.
        /// </summary>
        public PortionKind PortionKind { get => portionKind; set => portionKind = value; }

        /// <summary>
        /// MayTimeVary property
        /// </summary>
        private bool mayTimeVary;

        /// <summary>
        /// Gets or sets the MayTimeVary property.
        /// </summary>
        public bool MayTimeVary { get => mayTimeVary; set => mayTimeVary = value; }

        /// <summary>
        /// IsReference property
        /// </summary>
        private bool isReference;

        /// <summary>
        /// Gets or sets the IsReference property.
        /// </summary>
        public bool IsReference { get => isReference; set => isReference = value; }

        /// <summary>
        /// Variant property
        /// </summary>
        private IEnumerable<Identity> variant = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the Variant property.
        /// </summary>
        public IEnumerable<Identity> Variant { get => variant; set => variant = value; }

        /// <summary>
        /// VariantMembership property
        /// </summary>
        private IEnumerable<Identity> variantMembership = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the VariantMembership property.
        /// </summary>
        public IEnumerable<Identity> VariantMembership { get => variantMembership; set => variantMembership = value; }

        /// <summary>
        /// OwningDefinition property
        /// </summary>
        private Identity owningDefinition;

        /// <summary>
        /// Gets or sets the OwningDefinition property.
        /// </summary>
        public Identity OwningDefinition { get => owningDefinition; set => owningDefinition = value; }

        /// <summary>
        /// OwningUsage property
        /// </summary>
        private Identity owningUsage;

        /// <summary>
        /// Gets or sets the OwningUsage property.
        /// </summary>
        public Identity OwningUsage { get => owningUsage; set => owningUsage = value; }

        /// <summary>
        /// Definition property
        /// </summary>
        private IEnumerable<Identity> definition = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the Definition property.
        /// </summary>
        public IEnumerable<Identity> Definition { get => definition; set => definition = value; }

        /// <summary>
        /// Usage property
        /// </summary>
        private IEnumerable<Identity> usage = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the Usage property.
        /// </summary>
        public IEnumerable<Identity> Usage { get => usage; set => usage = value; }

        /// <summary>
        /// DirectedUsage property
        /// </summary>
        private IEnumerable<Identity> directedUsage = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the DirectedUsage property.
        /// </summary>
        public IEnumerable<Identity> DirectedUsage { get => directedUsage; set => directedUsage = value; }

        /// <summary>
        /// NestedUsage property
        /// </summary>
        private IEnumerable<Identity> nestedUsage = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the NestedUsage property.
        /// </summary>
        public IEnumerable<Identity> NestedUsage { get => nestedUsage; set => nestedUsage = value; }

        /// <summary>
        /// NestedReference property
        /// </summary>
        private IEnumerable<Identity> nestedReference = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the NestedReference property.
        /// </summary>
        public IEnumerable<Identity> NestedReference { get => nestedReference; set => nestedReference = value; }

        /// <summary>
        /// NestedAttribute property
        /// </summary>
        private IEnumerable<Identity> nestedAttribute = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the NestedAttribute property.
        /// </summary>
        public IEnumerable<Identity> NestedAttribute { get => nestedAttribute; set => nestedAttribute = value; }

        /// <summary>
        /// NestedEnumeration property
        /// </summary>
        private IEnumerable<Identity> nestedEnumeration = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the NestedEnumeration property.
        /// </summary>
        public IEnumerable<Identity> NestedEnumeration { get => nestedEnumeration; set => nestedEnumeration = value; }

        /// <summary>
        /// NestedOccurrence property
        /// </summary>
        private IEnumerable<Identity> nestedOccurrence = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the NestedOccurrence property.
        /// </summary>
        public IEnumerable<Identity> NestedOccurrence { get => nestedOccurrence; set => nestedOccurrence = value; }

        /// <summary>
        /// NestedItem property
        /// </summary>
        private IEnumerable<Identity> nestedItem = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the NestedItem property.
        /// </summary>
        public IEnumerable<Identity> NestedItem { get => nestedItem; set => nestedItem = value; }

        /// <summary>
        /// NestedPart property
        /// </summary>
        private IEnumerable<Identity> nestedPart = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the NestedPart property.
        /// </summary>
        public IEnumerable<Identity> NestedPart { get => nestedPart; set => nestedPart = value; }

        /// <summary>
        /// NestedPort property
        /// </summary>
        private IEnumerable<Identity> nestedPort = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the NestedPort property.
        /// </summary>
        public IEnumerable<Identity> NestedPort { get => nestedPort; set => nestedPort = value; }

        /// <summary>
        /// NestedConnection property
        /// </summary>
        private IEnumerable<Identity> nestedConnection = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the NestedConnection property.
        /// </summary>
        public IEnumerable<Identity> NestedConnection { get => nestedConnection; set => nestedConnection = value; }

        /// <summary>
        /// NestedFlow property
        /// </summary>
        private IEnumerable<Identity> nestedFlow = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the NestedFlow property.
        /// </summary>
        public IEnumerable<Identity> NestedFlow { get => nestedFlow; set => nestedFlow = value; }

        /// <summary>
        /// NestedInterface property
        /// </summary>
        private IEnumerable<Identity> nestedInterface = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the NestedInterface property.
        /// </summary>
        public IEnumerable<Identity> NestedInterface { get => nestedInterface; set => nestedInterface = value; }

        /// <summary>
        /// NestedAllocation property
        /// </summary>
        private IEnumerable<Identity> nestedAllocation = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the NestedAllocation property.
        /// </summary>
        public IEnumerable<Identity> NestedAllocation { get => nestedAllocation; set => nestedAllocation = value; }

        /// <summary>
        /// NestedAction property
        /// </summary>
        private IEnumerable<Identity> nestedAction = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the NestedAction property.
        /// </summary>
        public IEnumerable<Identity> NestedAction { get => nestedAction; set => nestedAction = value; }

        /// <summary>
        /// NestedState property
        /// </summary>
        private IEnumerable<Identity> nestedState = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the NestedState property.
        /// </summary>
        public IEnumerable<Identity> NestedState { get => nestedState; set => nestedState = value; }

        /// <summary>
        /// NestedTransition property
        /// </summary>
        private IEnumerable<Identity> nestedTransition = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the NestedTransition property.
        /// </summary>
        public IEnumerable<Identity> NestedTransition { get => nestedTransition; set => nestedTransition = value; }

        /// <summary>
        /// NestedCalculation property
        /// </summary>
        private IEnumerable<Identity> nestedCalculation = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the NestedCalculation property.
        /// </summary>
        public IEnumerable<Identity> NestedCalculation { get => nestedCalculation; set => nestedCalculation = value; }

        /// <summary>
        /// NestedConstraint property
        /// </summary>
        private IEnumerable<Identity> nestedConstraint = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the NestedConstraint property.
        /// </summary>
        public IEnumerable<Identity> NestedConstraint { get => nestedConstraint; set => nestedConstraint = value; }

        /// <summary>
        /// NestedRequirement property
        /// </summary>
        private IEnumerable<Identity> nestedRequirement = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the NestedRequirement property.
        /// </summary>
        public IEnumerable<Identity> NestedRequirement { get => nestedRequirement; set => nestedRequirement = value; }

        /// <summary>
        /// NestedConcern property
        /// </summary>
        private IEnumerable<Identity> nestedConcern = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the NestedConcern property.
        /// </summary>
        public IEnumerable<Identity> NestedConcern { get => nestedConcern; set => nestedConcern = value; }

        /// <summary>
        /// NestedCase property
        /// </summary>
        private IEnumerable<Identity> nestedCase = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the NestedCase property.
        /// </summary>
        public IEnumerable<Identity> NestedCase { get => nestedCase; set => nestedCase = value; }

        /// <summary>
        /// NestedAnalysisCase property
        /// </summary>
        private IEnumerable<Identity> nestedAnalysisCase = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the NestedAnalysisCase property.
        /// </summary>
        public IEnumerable<Identity> NestedAnalysisCase { get => nestedAnalysisCase; set => nestedAnalysisCase = value; }

        /// <summary>
        /// NestedVerificationCase property
        /// </summary>
        private IEnumerable<Identity> nestedVerificationCase = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the NestedVerificationCase property.
        /// </summary>
        public IEnumerable<Identity> NestedVerificationCase { get => nestedVerificationCase; set => nestedVerificationCase = value; }

        /// <summary>
        /// NestedUseCase property
        /// </summary>
        private IEnumerable<Identity> nestedUseCase = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the NestedUseCase property.
        /// </summary>
        public IEnumerable<Identity> NestedUseCase { get => nestedUseCase; set => nestedUseCase = value; }

        /// <summary>
        /// NestedView property
        /// </summary>
        private IEnumerable<Identity> nestedView = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the NestedView property.
        /// </summary>
        public IEnumerable<Identity> NestedView { get => nestedView; set => nestedView = value; }

        /// <summary>
        /// NestedViewpoint property
        /// </summary>
        private IEnumerable<Identity> nestedViewpoint = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the NestedViewpoint property.
        /// </summary>
        public IEnumerable<Identity> NestedViewpoint { get => nestedViewpoint; set => nestedViewpoint = value; }

        /// <summary>
        /// NestedRendering property
        /// </summary>
        private IEnumerable<Identity> nestedRendering = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the NestedRendering property.
        /// </summary>
        public IEnumerable<Identity> NestedRendering { get => nestedRendering; set => nestedRendering = value; }

        /// <summary>
        /// NestedMetadata property
        /// </summary>
        private IEnumerable<Identity> nestedMetadata = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the NestedMetadata property.
        /// </summary>
        public IEnumerable<Identity> NestedMetadata { get => nestedMetadata; set => nestedMetadata = value; }

        /// <summary>
        /// IsVariation property
        /// </summary>
        private bool isVariation;

        /// <summary>
        /// Gets or sets the IsVariation property.
        /// </summary>
        public bool IsVariation { get => isVariation; set => isVariation = value; }

        /// <summary>
        /// OwningType property
        /// </summary>
        private Identity owningType;

        /// <summary>
        /// Gets or sets the OwningType property.
        /// </summary>
        public Identity OwningType { get => owningType; set => owningType = value; }

        /// <summary>
        /// IsUnique property
        /// </summary>
        private bool isUnique;

        /// <summary>
        /// Gets or sets the IsUnique property.
        /// </summary>
        public bool IsUnique { get => isUnique; set => isUnique = value; }

        /// <summary>
        /// IsOrdered property
        /// </summary>
        private bool isOrdered;

        /// <summary>
        /// Gets or sets the IsOrdered property.
        /// </summary>
        public bool IsOrdered { get => isOrdered; set => isOrdered = value; }

        /// <summary>
        /// Type property
        /// </summary>
        private IEnumerable<Identity> type = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the Type property.
        /// </summary>
        public IEnumerable<Identity> Type { get => type; set => type = value; }

        /// <summary>
        /// OwnedRedefinition property
        /// </summary>
        private IEnumerable<Identity> ownedRedefinition = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the OwnedRedefinition property.
        /// </summary>
        public IEnumerable<Identity> OwnedRedefinition { get => ownedRedefinition; set => ownedRedefinition = value; }

        /// <summary>
        /// OwnedSubsetting property
        /// </summary>
        private IEnumerable<Identity> ownedSubsetting = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the OwnedSubsetting property.
        /// </summary>
        public IEnumerable<Identity> OwnedSubsetting { get => ownedSubsetting; set => ownedSubsetting = value; }

        /// <summary>
        /// OwningFeatureMembership property
        /// </summary>
        private Identity owningFeatureMembership;

        /// <summary>
        /// Gets or sets the OwningFeatureMembership property.
        /// </summary>
        public Identity OwningFeatureMembership { get => owningFeatureMembership; set => owningFeatureMembership = value; }

        /// <summary>
        /// IsComposite property
        /// </summary>
        private bool isComposite;

        /// <summary>
        /// Gets or sets the IsComposite property.
        /// </summary>
        public bool IsComposite { get => isComposite; set => isComposite = value; }

        /// <summary>
        /// IsEnd property
        /// </summary>
        private bool isEnd;

        /// <summary>
        /// Gets or sets the IsEnd property.
        /// </summary>
        public bool IsEnd { get => isEnd; set => isEnd = value; }

        /// <summary>
        /// EndOwningType property
        /// </summary>
        private Identity endOwningType;

        /// <summary>
        /// Gets or sets the EndOwningType property.
        /// </summary>
        public Identity EndOwningType { get => endOwningType; set => endOwningType = value; }

        /// <summary>
        /// OwnedTyping property
        /// </summary>
        private IEnumerable<Identity> ownedTyping = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the OwnedTyping property.
        /// </summary>
        public IEnumerable<Identity> OwnedTyping { get => ownedTyping; set => ownedTyping = value; }

        /// <summary>
        /// FeaturingType property
        /// </summary>
        private IEnumerable<Identity> featuringType = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the FeaturingType property.
        /// </summary>
        public IEnumerable<Identity> FeaturingType { get => featuringType; set => featuringType = value; }

        /// <summary>
        /// OwnedTypeFeaturing property
        /// </summary>
        private IEnumerable<Identity> ownedTypeFeaturing = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the OwnedTypeFeaturing property.
        /// </summary>
        public IEnumerable<Identity> OwnedTypeFeaturing { get => ownedTypeFeaturing; set => ownedTypeFeaturing = value; }

        /// <summary>
        /// IsDerived property
        /// </summary>
        private bool isDerived;

        /// <summary>
        /// Gets or sets the IsDerived property.
        /// </summary>
        public bool IsDerived { get => isDerived; set => isDerived = value; }

        /// <summary>
        /// ChainingFeature property
        /// </summary>
        private IEnumerable<Identity> chainingFeature = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the ChainingFeature property.
        /// </summary>
        public IEnumerable<Identity> ChainingFeature { get => chainingFeature; set => chainingFeature = value; }

        /// <summary>
        /// OwnedFeatureInverting property
        /// </summary>
        private IEnumerable<Identity> ownedFeatureInverting = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the OwnedFeatureInverting property.
        /// </summary>
        public IEnumerable<Identity> OwnedFeatureInverting { get => ownedFeatureInverting; set => ownedFeatureInverting = value; }

        /// <summary>
        /// OwnedFeatureChaining property
        /// </summary>
        private IEnumerable<Identity> ownedFeatureChaining = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the OwnedFeatureChaining property.
        /// </summary>
        public IEnumerable<Identity> OwnedFeatureChaining { get => ownedFeatureChaining; set => ownedFeatureChaining = value; }

        /// <summary>
        /// IsPortion property
        /// </summary>
        private bool isPortion;

        /// <summary>
        /// Gets or sets the IsPortion property.
        /// </summary>
        public bool IsPortion { get => isPortion; set => isPortion = value; }

        /// <summary>
        /// IsVariable property
        /// </summary>
        private bool isVariable;

        /// <summary>
        /// Gets or sets the IsVariable property.
        /// </summary>
        public bool IsVariable { get => isVariable; set => isVariable = value; }

        /// <summary>
        /// IsConstant property
        /// </summary>
        private bool isConstant;

        /// <summary>
        /// Gets or sets the IsConstant property.
        /// </summary>
        public bool IsConstant { get => isConstant; set => isConstant = value; }

        /// <summary>
        /// OwnedReferenceSubsetting property
        /// </summary>
        private Identity ownedReferenceSubsetting;

        /// <summary>
        /// Gets or sets the OwnedReferenceSubsetting property.
        /// </summary>
        public Identity OwnedReferenceSubsetting { get => ownedReferenceSubsetting; set => ownedReferenceSubsetting = value; }

        /// <summary>
        /// FeatureTarget property
        /// </summary>
        private Identity featureTarget;

        /// <summary>
        /// Gets or sets the FeatureTarget property.
        /// </summary>
        public Identity FeatureTarget { get => featureTarget; set => featureTarget = value; }

        /// <summary>
        /// CrossFeature property
        /// </summary>
        private Identity crossFeature;

        /// <summary>
        /// Gets or sets the CrossFeature property.
        /// </summary>
        public Identity CrossFeature { get => crossFeature; set => crossFeature = value; }

        /// <summary>
        /// Direction property
        /// </summary>
        private FeatureDirectionKind direction;

        /// <summary>
        /// Gets or sets the Direction property.
        /// </summary>
        public FeatureDirectionKind Direction { get => direction; set => direction = value; }

        /// <summary>
        /// OwnedCrossSubsetting property
        /// </summary>
        private Identity ownedCrossSubsetting;

        /// <summary>
        /// Gets or sets the OwnedCrossSubsetting property.
        /// </summary>
        public Identity OwnedCrossSubsetting { get => ownedCrossSubsetting; set => ownedCrossSubsetting = value; }

        /// <summary>
        /// OwnedSpecialization property
        /// </summary>
        private IEnumerable<Identity> ownedSpecialization = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the OwnedSpecialization property.
        /// </summary>
        public IEnumerable<Identity> OwnedSpecialization { get => ownedSpecialization; set => ownedSpecialization = value; }

        /// <summary>
        /// OwnedFeatureMembership property
        /// </summary>
        private IEnumerable<Identity> ownedFeatureMembership = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the OwnedFeatureMembership property.
        /// </summary>
        public IEnumerable<Identity> OwnedFeatureMembership { get => ownedFeatureMembership; set => ownedFeatureMembership = value; }

        /// <summary>
        /// Feature property
        /// </summary>
        private IEnumerable<Identity> feature = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the Feature property.
        /// </summary>
        public IEnumerable<Identity> Feature { get => feature; set => feature = value; }

        /// <summary>
        /// OwnedFeature property
        /// </summary>
        private IEnumerable<Identity> ownedFeature = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the OwnedFeature property.
        /// </summary>
        public IEnumerable<Identity> OwnedFeature { get => ownedFeature; set => ownedFeature = value; }

        /// <summary>
        /// Input property
        /// </summary>
        private IEnumerable<Identity> input = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the Input property.
        /// </summary>
        public IEnumerable<Identity> Input { get => input; set => input = value; }

        /// <summary>
        /// Output property
        /// </summary>
        private IEnumerable<Identity> output = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the Output property.
        /// </summary>
        public IEnumerable<Identity> Output { get => output; set => output = value; }

        /// <summary>
        /// IsAbstract property
        /// </summary>
        private bool isAbstract;

        /// <summary>
        /// Gets or sets the IsAbstract property.
        /// </summary>
        public bool IsAbstract { get => isAbstract; set => isAbstract = value; }

        /// <summary>
        /// InheritedMembership property
        /// </summary>
        private IEnumerable<Identity> inheritedMembership = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the InheritedMembership property.
        /// </summary>
        public IEnumerable<Identity> InheritedMembership { get => inheritedMembership; set => inheritedMembership = value; }

        /// <summary>
        /// EndFeature property
        /// </summary>
        private IEnumerable<Identity> endFeature = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the EndFeature property.
        /// </summary>
        public IEnumerable<Identity> EndFeature { get => endFeature; set => endFeature = value; }

        /// <summary>
        /// OwnedEndFeature property
        /// </summary>
        private IEnumerable<Identity> ownedEndFeature = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the OwnedEndFeature property.
        /// </summary>
        public IEnumerable<Identity> OwnedEndFeature { get => ownedEndFeature; set => ownedEndFeature = value; }

        /// <summary>
        /// IsSufficient property
        /// </summary>
        private bool isSufficient;

        /// <summary>
        /// Gets or sets the IsSufficient property.
        /// </summary>
        public bool IsSufficient { get => isSufficient; set => isSufficient = value; }

        /// <summary>
        /// OwnedConjugator property
        /// </summary>
        private Identity ownedConjugator;

        /// <summary>
        /// Gets or sets the OwnedConjugator property.
        /// </summary>
        public Identity OwnedConjugator { get => ownedConjugator; set => ownedConjugator = value; }

        /// <summary>
        /// IsConjugated property
        /// </summary>
        private bool isConjugated;

        /// <summary>
        /// Gets or sets the IsConjugated property.
        /// </summary>
        public bool IsConjugated { get => isConjugated; set => isConjugated = value; }

        /// <summary>
        /// InheritedFeature property
        /// </summary>
        private IEnumerable<Identity> inheritedFeature = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the InheritedFeature property.
        /// </summary>
        public IEnumerable<Identity> InheritedFeature { get => inheritedFeature; set => inheritedFeature = value; }

        /// <summary>
        /// Multiplicity property
        /// </summary>
        private Identity multiplicity;

        /// <summary>
        /// Gets or sets the Multiplicity property.
        /// </summary>
        public Identity Multiplicity { get => multiplicity; set => multiplicity = value; }

        /// <summary>
        /// UnioningType property
        /// </summary>
        private IEnumerable<Identity> unioningType = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the UnioningType property.
        /// </summary>
        public IEnumerable<Identity> UnioningType { get => unioningType; set => unioningType = value; }

        /// <summary>
        /// OwnedIntersecting property
        /// </summary>
        private IEnumerable<Identity> ownedIntersecting = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the OwnedIntersecting property.
        /// </summary>
        public IEnumerable<Identity> OwnedIntersecting { get => ownedIntersecting; set => ownedIntersecting = value; }

        /// <summary>
        /// IntersectingType property
        /// </summary>
        private IEnumerable<Identity> intersectingType = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the IntersectingType property.
        /// </summary>
        public IEnumerable<Identity> IntersectingType { get => intersectingType; set => intersectingType = value; }

        /// <summary>
        /// OwnedUnioning property
        /// </summary>
        private IEnumerable<Identity> ownedUnioning = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the OwnedUnioning property.
        /// </summary>
        public IEnumerable<Identity> OwnedUnioning { get => ownedUnioning; set => ownedUnioning = value; }

        /// <summary>
        /// OwnedDisjoining property
        /// </summary>
        private IEnumerable<Identity> ownedDisjoining = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the OwnedDisjoining property.
        /// </summary>
        public IEnumerable<Identity> OwnedDisjoining { get => ownedDisjoining; set => ownedDisjoining = value; }

        /// <summary>
        /// FeatureMembership property
        /// </summary>
        private IEnumerable<Identity> featureMembership = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the FeatureMembership property.
        /// </summary>
        public IEnumerable<Identity> FeatureMembership { get => featureMembership; set => featureMembership = value; }

        /// <summary>
        /// DifferencingType property
        /// </summary>
        private IEnumerable<Identity> differencingType = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the DifferencingType property.
        /// </summary>
        public IEnumerable<Identity> DifferencingType { get => differencingType; set => differencingType = value; }

        /// <summary>
        /// OwnedDifferencing property
        /// </summary>
        private IEnumerable<Identity> ownedDifferencing = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the OwnedDifferencing property.
        /// </summary>
        public IEnumerable<Identity> OwnedDifferencing { get => ownedDifferencing; set => ownedDifferencing = value; }

        /// <summary>
        /// DirectedFeature property
        /// </summary>
        private IEnumerable<Identity> directedFeature = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the DirectedFeature property.
        /// </summary>
        public IEnumerable<Identity> DirectedFeature { get => directedFeature; set => directedFeature = value; }

        /// <summary>
        /// Membership property
        /// </summary>
        private IEnumerable<Identity> membership = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the Membership property.
        /// </summary>
        public IEnumerable<Identity> Membership { get => membership; set => membership = value; }

        /// <summary>
        /// OwnedImport property
        /// </summary>
        private IEnumerable<Identity> ownedImport = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the OwnedImport property.
        /// </summary>
        public IEnumerable<Identity> OwnedImport { get => ownedImport; set => ownedImport = value; }

        /// <summary>
        /// Member property
        /// </summary>
        private IEnumerable<Identity> member = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the Member property.
        /// </summary>
        public IEnumerable<Identity> Member { get => member; set => member = value; }

        /// <summary>
        /// OwnedMember property
        /// </summary>
        private IEnumerable<Identity> ownedMember = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the OwnedMember property.
        /// </summary>
        public IEnumerable<Identity> OwnedMember { get => ownedMember; set => ownedMember = value; }

        /// <summary>
        /// OwnedMembership property
        /// </summary>
        private IEnumerable<Identity> ownedMembership = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the OwnedMembership property.
        /// </summary>
        public IEnumerable<Identity> OwnedMembership { get => ownedMembership; set => ownedMembership = value; }

        /// <summary>
        /// ImportedMembership property
        /// </summary>
        private IEnumerable<Identity> importedMembership = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the ImportedMembership property.
        /// </summary>
        public IEnumerable<Identity> ImportedMembership { get => importedMembership; set => importedMembership = value; }

        /// <summary>
        /// OwningMembership property
        /// </summary>
        private Identity owningMembership;

        /// <summary>
        /// Gets or sets the OwningMembership property.
        /// </summary>
        public Identity OwningMembership { get => owningMembership; set => owningMembership = value; }

        /// <summary>
        /// OwningRelationship property
        /// </summary>
        private Identity owningRelationship;

        /// <summary>
        /// Gets or sets the OwningRelationship property.
        /// </summary>
        public Identity OwningRelationship { get => owningRelationship; set => owningRelationship = value; }

        /// <summary>
        /// OwningNamespace property
        /// </summary>
        private Identity owningNamespace;

        /// <summary>
        /// Gets or sets the OwningNamespace property.
        /// </summary>
        public Identity OwningNamespace { get => owningNamespace; set => owningNamespace = value; }

        /// <summary>
        /// ElementId property
        /// </summary>
        private string elementId;

        /// <summary>
        /// Gets or sets the ElementId property.
        /// </summary>
        public string ElementId { get => elementId; set => elementId = value; }

        /// <summary>
        /// OwnedRelationship property
        /// </summary>
        private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the OwnedRelationship property.
        /// </summary>
        public IEnumerable<Identity> OwnedRelationship { get => ownedRelationship; set => ownedRelationship = value; }

        /// <summary>
        /// Owner property
        /// </summary>
        private Identity owner;

        /// <summary>
        /// Gets or sets the Owner property.
        /// </summary>
        public Identity Owner { get => owner; set => owner = value; }

        /// <summary>
        /// OwnedElement property
        /// </summary>
        private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the OwnedElement property.
        /// </summary>
        public IEnumerable<Identity> OwnedElement { get => ownedElement; set => ownedElement = value; }

        /// <summary>
        /// Documentation property
        /// </summary>
        private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the Documentation property.
        /// </summary>
        public IEnumerable<Identity> Documentation { get => documentation; set => documentation = value; }

        /// <summary>
        /// OwnedAnnotation property
        /// </summary>
        private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the OwnedAnnotation property.
        /// </summary>
        public IEnumerable<Identity> OwnedAnnotation { get => ownedAnnotation; set => ownedAnnotation = value; }

        /// <summary>
        /// TextualRepresentation property
        /// </summary>
        private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the TextualRepresentation property.
        /// </summary>
        public IEnumerable<Identity> TextualRepresentation { get => textualRepresentation; set => textualRepresentation = value; }

        /// <summary>
        /// AliasIds property
        /// </summary>
        private IEnumerable<string> aliasIds = Enumerable.Empty<string>();

        /// <summary>
        /// Gets or sets the AliasIds property.
        /// </summary>
        public IEnumerable<string> AliasIds { get => aliasIds; set => aliasIds = value; }

        /// <summary>
        /// DeclaredShortName property
        /// </summary>
        private string declaredShortName;

        /// <summary>
        /// Gets or sets the DeclaredShortName property.
        /// </summary>
        public string DeclaredShortName { get => declaredShortName; set => declaredShortName = value; }

        /// <summary>
        /// DeclaredName property
        /// </summary>
        private string declaredName;

        /// <summary>
        /// Gets or sets the DeclaredName property.
        /// </summary>
        public string DeclaredName { get => declaredName; set => declaredName = value; }

        /// <summary>
        /// ShortName property
        /// </summary>
        private string shortName;

        /// <summary>
        /// Gets or sets the ShortName property.
        /// </summary>
        public string ShortName { get => shortName; set => shortName = value; }

        /// <summary>
        /// Name property
        /// </summary>
        private string name;

        /// <summary>
        /// Gets or sets the Name property.
        /// </summary>
        public string Name { get => name; set => name = value; }

        /// <summary>
        /// QualifiedName property
        /// </summary>
        private string qualifiedName;

        /// <summary>
        /// Gets or sets the QualifiedName property.
        /// </summary>
        public string QualifiedName { get => qualifiedName; set => qualifiedName = value; }

        /// <summary>
        /// IsImpliedIncluded property
        /// </summary>
        private bool isImpliedIncluded;

        /// <summary>
        /// Gets or sets the IsImpliedIncluded property.
        /// </summary>
        public bool IsImpliedIncluded { get => isImpliedIncluded; set => isImpliedIncluded = value; }

        /// <summary>
        /// IsLibraryElement property
        /// </summary>
        private bool isLibraryElement;

        /// <summary>
        /// Gets or sets the IsLibraryElement property.
        /// </summary>
        public bool IsLibraryElement { get => isLibraryElement; set => isLibraryElement = value; }

        /// <summary>
        /// PortDefinition property
        /// </summary>
        private IEnumerable<Identity> portDefinition = Enumerable.Empty<Identity>();

        /// <summary>
        /// Gets or sets the PortDefinition property.
        /// </summary>
        public IEnumerable<Identity> PortDefinition { get => portDefinition; set => portDefinition = value; }
    }
}
