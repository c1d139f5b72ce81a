using System.Collections.Generic;
using System.Linq;
#if OTHER_VERSION // namespaces exist nowhere
using MelteBex.NewAPI.Metamodel.Tools;
using MelteBex.NewAPI.Plugin.Model;
using MelteBex.WeltaTro.Base.Model;
#endif
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Plain carrier for one accept action usage. Each property wraps a field with a getter and
    /// setter, and the class adds no checks, no derivation and no change notification. Values that
    /// the model relates to each other are stored independently, including names, ownership links
    /// and the flags that pair with a link. Whoever fills the object must keep them consistent.
    /// </summary>
    public class DtoAcceptActionUsage : IDtoBase
    {

        
        /// <summary>
        /// Each collection field starts as an empty sequence, so a newly built object never returns
        /// null from these getters. Callers can enumerate right away without a null check, but only
        /// for collections that nobody has overwritten since construction. The default has nothing
        /// to add to, so a collection is filled by assigning a new sequence.
        /// </summary>
        private IEnumerable<Identity> _actionDefinition = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _behavior = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _parameter = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _occurrenceDefinition = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _type = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _ownedRedefinition = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _ownedSubsetting = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _ownedTyping = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _featuringType = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _ownedTypeFeaturing = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _chainingFeature = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _ownedFeatureInverting = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _ownedFeatureChaining = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _ownedSpecialization = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _ownedFeatureMembership = Enumerable.Empty<Identity>();

        /// <summary>
        /// Feature and OwnedFeature are separate sequences. Adding an identity to one does not put
        /// it in the other, and the same goes for InheritedFeature.
        /// </summary>
        private IEnumerable<Identity> _feature = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _ownedFeature = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _input = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _output = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _inheritedMembership = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _endFeature = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _ownedEndFeature = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _inheritedFeature = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _unioningType = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _ownedIntersecting = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _intersectingType = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _ownedUnioning = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _ownedDisjoining = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _featureMembership = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _differencingType = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _ownedDifferencing = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _directedFeature = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _membership = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _ownedImport = Enumerable.Empty<Identity>();

        /// <summary>
        /// Member, OwnedMember, Membership, OwnedMembership and ImportedMembership are filled
        /// independently. This class keeps no subset relationship between them, and nothing removes
        /// duplicates from any sequence.
        /// </summary>
        private IEnumerable<Identity> _member = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _ownedMember = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _ownedMembership = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _importedMembership = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _ownedRelationship = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _ownedElement = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _documentation = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _ownedAnnotation = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _textualRepresentation = Enumerable.Empty<Identity>();

        /// <summary>
        /// AliasIds is the only collection of strings. Every other collection holds Identity values
        /// that refer to related elements.
        /// </summary>
        private IEnumerable<string> _aliasIds = Enumerable.Empty<string>();

        private IEnumerable<Identity> _variant = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _variantMembership = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _definition = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _usage = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _directedUsage = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _nestedUsage = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _nestedReference = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _nestedAttribute = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _nestedEnumeration = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _nestedOccurrence = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _nestedItem = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _nestedPart = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _nestedPort = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _nestedConnection = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _nestedFlow = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _nestedInterface = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _nestedAllocation = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _nestedAction = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _nestedState = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _nestedTransition = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _nestedCalculation = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _nestedConstraint = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _nestedRequirement = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _nestedConcern = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _nestedCase = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _nestedAnalysisCase = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _nestedVerificationCase = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _nestedUseCase = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _nestedView = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _nestedViewpoint = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _nestedRendering = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> _nestedMetadata = Enumerable.Empty<Identity>();

        /// <summary>
        /// Single links have no initializer and hold the default value of Identity until assigned.
        /// The collections above start empty instead.
        /// </summary>
        private Identity _individualDefinition;

        /// <summary>
        /// Every bool flag starts false. No flag is tied to its related link. IsIndividual stays as
        /// set regardless of what IndividualDefinition holds. The same applies to IsPortion with
        /// PortionKind, IsEnd with EndOwningType, and IsConjugated with OwnedConjugator.
        /// </summary>
        private bool _isIndividual;

        /// <summary>
        /// Nothing assigns the enum fields, so PortionKind starts at whatever its zero value is. An
        /// unset value therefore cannot be told apart from one that was set to that value on
        /// purpose.
        /// </summary>
        private PortionKind _portionKind;

        private Identity _owningType;

        private bool _isUnique;

        private bool _isOrdered;

        private Identity _owningFeatureMembership;

        private bool _isComposite;

        private bool _isEnd;

        private Identity _endOwningType;

        private bool _isDerived;

        private bool _isPortion;

        private bool _isVariable;

        private bool _isConstant;

        private Identity _ownedReferenceSubsetting;

        private Identity _featureTarget;

        private Identity _crossFeature;

        /// <summary>
        /// Direction also starts at the zero value of its enum, like PortionKind. An unset
        /// direction cannot be told apart from an explicit one with the same value.
        /// </summary>
        private FeatureDirectionKind _direction;

        private Identity _ownedCrossSubsetting;

        private bool _isAbstract;

        private bool _isSufficient;

        private Identity _ownedConjugator;

        private bool _isConjugated;

        private Identity _multiplicity;

        private Identity _owningMembership;

        private Identity _owningRelationship;

        private Identity _owningNamespace;

        /// <summary>
        /// ElementId and the name strings start as null, not as empty strings. Code that reads a
        /// DTO which was never filled has to handle null.
        /// </summary>
        private string _elementId;

        /// <summary>
        /// Owner, OwningNamespace, OwningRelationship and OwningMembership are separate links.
        /// Assigning one does not update the others.
        /// </summary>
        private Identity _owner;

        private string _declaredShortName;

        /// <summary>
        /// Declared names and effective names are separate fields. Setting DeclaredName does not
        /// change Name, and setting DeclaredShortName does not change ShortName.
        /// </summary>
        private string _declaredName;

        private string _shortName;

        private string _name;

        /// <summary>
        /// QualifiedName is stored rather than computed. Changing Name or any owner link leaves it
        /// exactly as it was.
        /// </summary>
        private string _qualifiedName;

        private bool _isImpliedIncluded;

        private bool _isLibraryElement;

        private bool _mayTimeVary;

        private bool _isReference;

        private Identity _owningDefinition;

        private Identity _owningUsage;

        private bool _isVariation;

        /// <summary>
        /// ReceiverArgument, PayloadParameter and PayloadArgument are single links like the others.
        /// They hold the default Identity until assigned, and nothing checks that they agree with
        /// one another.
        /// </summary>
        private Identity _receiverArgument;

        private Identity _payloadParameter;

        private Identity _payloadArgument;


        /* Properties */

        public IEnumerable<Identity> ActionDefinition
        {
            get => _actionDefinition;
            // The setter keeps the exact reference it is given and does not copy or materialise
            // it. A deferred LINQ query assigned here runs again on every enumeration, and later
            // changes to a passed-in list show through this object. A null passed here is stored
            // and then returned by the getter in place of the empty default. Every collection
            // property in this class behaves the same way.
            set => _actionDefinition = value;
        }

        public IEnumerable<Identity> Behavior
        {
            get => _behavior;
            set => _behavior = value;
        }

        public IEnumerable<Identity> Parameter
        {
            get => _parameter;
            set => _parameter = value;
        }

        public IEnumerable<Identity> OccurrenceDefinition
        {
            get => _occurrenceDefinition;
            set => _occurrenceDefinition = value;
        }

        public Identity IndividualDefinition
        {
            get => _individualDefinition;
            set => _individualDefinition = value;
        }

        public bool IsIndividual
        {
            get => _isIndividual;
            set => _isIndividual = value;
        }

        public PortionKind PortionKind
        {
            get => _portionKind;
            set => _portionKind = value;
        }

        public Identity OwningType
        {
            get => _owningType;
            set => _owningType = value;
        }

        public bool IsUnique
        {
            get => _isUnique;
            set => _isUnique = value;
        }

        public bool IsOrdered
        {
            get => _isOrdered;
            set => _isOrdered = value;
        }

        public IEnumerable<Identity> Type
        {
            get => _type;
            set => _type = value;
        }

        public IEnumerable<Identity> OwnedRedefinition
        {
            get => _ownedRedefinition;
            set => _ownedRedefinition = value;
        }

        public IEnumerable<Identity> OwnedSubsetting
        {
            get => _ownedSubsetting;
            set => _ownedSubsetting = value;
        }

        public Identity OwningFeatureMembership
        {
            get => _owningFeatureMembership;
            set => _owningFeatureMembership = value;
        }

        public bool IsComposite
        {
            get => _isComposite;
            set => _isComposite = value;
        }

        public bool IsEnd
        {
            get => _isEnd;
            set => _isEnd = value;
        }

        public Identity EndOwningType
        {
            get => _endOwningType;
            set => _endOwningType = value;
        }

        public IEnumerable<Identity> OwnedTyping
        {
            get => _ownedTyping;
            set => _ownedTyping = value;
        }

        public IEnumerable<Identity> FeaturingType
        {
            get => _featuringType;
            set => _featuringType = value;
        }

        public IEnumerable<Identity> OwnedTypeFeaturing
        {
            get => _ownedTypeFeaturing;
            set => _ownedTypeFeaturing = value;
        }

        public bool IsDerived
        {
            get => _isDerived;
            set => _isDerived = value;
        }

        public IEnumerable<Identity> ChainingFeature
        {
            get => _chainingFeature;
            set => _chainingFeature = value;
        }

        public IEnumerable<Identity> OwnedFeatureInverting
        {
            get => _ownedFeatureInverting;
            set => _ownedFeatureInverting = value;
        }

        public IEnumerable<Identity> OwnedFeatureChaining
        {
            get => _ownedFeatureChaining;
            set => _ownedFeatureChaining = value;
        }

        public bool IsPortion
        {
            get => _isPortion;
            set => _isPortion = value;
        }

        public bool IsVariable
        {
            get => _isVariable;
            set => _isVariable = value;
        }

        public bool IsConstant
        {
            get => _isConstant;
            set => _isConstant = value;
        }

        public Identity OwnedReferenceSubsetting
        {
            get => _ownedReferenceSubsetting;
            set => _ownedReferenceSubsetting = value;
        }

        public Identity FeatureTarget
        {
            get => _featureTarget;
            set => _featureTarget = value;
        }

        public Identity CrossFeature
        {
            get => _crossFeature;
            set => _crossFeature = value;
        }

        public FeatureDirectionKind Direction
        {
            get => _direction;
            set => _direction = value;
        }

        public Identity OwnedCrossSubsetting
        {
            get => _ownedCrossSubsetting;
            set => _ownedCrossSubsetting = value;
        }

        public IEnumerable<Identity> OwnedSpecialization
        {
            get => _ownedSpecialization;
            set => _ownedSpecialization = value;
        }

        public IEnumerable<Identity> OwnedFeatureMembership
        {
            get => _ownedFeatureMembership;
            set => _ownedFeatureMembership = value;
        }

        public IEnumerable<Identity> Feature
        {
            get => _feature;
            set => _feature = value;
        }

        public IEnumerable<Identity> OwnedFeature
        {
            get => _ownedFeature;
            set => _ownedFeature = value;
        }

        public IEnumerable<Identity> Input
        {
            get => _input;
            set => _input = value;
        }

        public IEnumerable<Identity> Output
        {
            get => _output;
            set => _output = value;
        }

        public bool IsAbstract
        {
            get => _isAbstract;
            set => _isAbstract = value;
        }

        public IEnumerable<Identity> InheritedMembership
        {
            get => _inheritedMembership;
            set => _inheritedMembership = value;
        }

        public IEnumerable<Identity> EndFeature
        {
            get => _endFeature;
            set => _endFeature = value;
        }

        public IEnumerable<Identity> OwnedEndFeature
        {
            get => _ownedEndFeature;
            set => _ownedEndFeature = value;
        }

        public bool IsSufficient
        {
            get => _isSufficient;
            set => _isSufficient = value;
        }

        public Identity OwnedConjugator
        {
            get => _ownedConjugator;
            set => _ownedConjugator = value;
        }

        public bool IsConjugated
        {
            get => _isConjugated;
            set => _isConjugated = value;
        }

        public IEnumerable<Identity> InheritedFeature
        {
            get => _inheritedFeature;
            set => _inheritedFeature = value;
        }

        public Identity Multiplicity
        {
            get => _multiplicity;
            set => _multiplicity = value;
        }

        public IEnumerable<Identity> UnioningType
        {
            get => _unioningType;
            set => _unioningType = value;
        }

        public IEnumerable<Identity> OwnedIntersecting
        {
            get => _ownedIntersecting;
            set => _ownedIntersecting = value;
        }

        public IEnumerable<Identity> IntersectingType
        {
            get => _intersectingType;
            set => _intersectingType = value;
        }

        public IEnumerable<Identity> OwnedUnioning
        {
            get => _ownedUnioning;
            set => _ownedUnioning = value;
        }

        public IEnumerable<Identity> OwnedDisjoining
        {
            get => _ownedDisjoining;
            set => _ownedDisjoining = value;
        }

        public IEnumerable<Identity> FeatureMembership
        {
            get => _featureMembership;
            set => _featureMembership = value;
        }

        public IEnumerable<Identity> DifferencingType
        {
            get => _differencingType;
            set => _differencingType = value;
        }

        public IEnumerable<Identity> OwnedDifferencing
        {
            get => _ownedDifferencing;
            set => _ownedDifferencing = value;
        }

        public IEnumerable<Identity> DirectedFeature
        {
            get => _directedFeature;
            set => _directedFeature = value;
        }

        public IEnumerable<Identity> Membership
        {
            get => _membership;
            set => _membership = value;
        }

        public IEnumerable<Identity> OwnedImport
        {
            get => _ownedImport;
            set => _ownedImport = value;
        }

        public IEnumerable<Identity> Member
        {
            get => _member;
            set => _member = value;
        }

        public IEnumerable<Identity> OwnedMember
        {
            get => _ownedMember;
            set => _ownedMember = value;
        }

        public IEnumerable<Identity> OwnedMembership
        {
            get => _ownedMembership;
            set => _ownedMembership = value;
        }

        public IEnumerable<Identity> ImportedMembership
        {
            get => _importedMembership;
            set => _importedMembership = value;
        }

        public Identity OwningMembership
        {
            get => _owningMembership;
            set => _owningMembership = value;
        }

        public Identity OwningRelationship
        {
            get => _owningRelationship;
            set => _owningRelationship = value;
        }

        public IEnumerable<Identity> OwnedRelationship
        {
            get => _ownedRelationship;
            set => _ownedRelationship = value;
        }

        public Identity OwningNamespace
        {
            get => _owningNamespace;
            set => _owningNamespace = value;
        }

        public string ElementId
        {
            get => _elementId;
            set => _elementId = value;
        }

        public Identity Owner
        {
            get => _owner;
            set => _owner = value;
        }

        public IEnumerable<Identity> OwnedElement
        {
            get => _ownedElement;
            set => _ownedElement = value;
        }

        public IEnumerable<Identity> Documentation
        {
            get => _documentation;
            set => _documentation = value;
        }

        public IEnumerable<Identity> OwnedAnnotation
        {
            get => _ownedAnnotation;
            set => _ownedAnnotation = value;
        }

        public IEnumerable<Identity> TextualRepresentation
        {
            get => _textualRepresentation;
            set => _textualRepresentation = value;
        }

        public IEnumerable<string> AliasIds
        {
            get => _aliasIds;
            set => _aliasIds = value;
        }

        public string DeclaredShortName
        {
            get => _declaredShortName;
            set => _declaredShortName = value;
        }

        public string DeclaredName
        {
            get => _declaredName;
            set => _declaredName = value;
        }

        public string ShortName
        {
            get => _shortName;
            set => _shortName = value;
        }

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        public string QualifiedName
        {
            get => _qualifiedName;
            set => _qualifiedName = value;
        }

        public bool IsImpliedIncluded
        {
            get => _isImpliedIncluded;
            set => _isImpliedIncluded = value;
        }

        public bool IsLibraryElement
        {
            get => _isLibraryElement;
            set => _isLibraryElement = value;
        }

        public bool MayTimeVary
        {
            get => _mayTimeVary;
            set => _mayTimeVary = value;
        }

        public bool IsReference
        {
            get => _isReference;
            set => _isReference = value;
        }

        public IEnumerable<Identity> Variant
        {
            get => _variant;
            set => _variant = value;
        }

        public IEnumerable<Identity> VariantMembership
        {
            get => _variantMembership;
            set => _variantMembership = value;
        }

        public Identity OwningDefinition
        {
            get => _owningDefinition;
            set => _owningDefinition = value;
        }

        public Identity OwningUsage
        {
            get => _owningUsage;
            set => _owningUsage = value;
        }

        public IEnumerable<Identity> Definition
        {
            get => _definition;
            set => _definition = value;
        }

        public IEnumerable<Identity> Usage
        {
            get => _usage;
            set => _usage = value;
        }

        public IEnumerable<Identity> DirectedUsage
        {
            get => _directedUsage;
            set => _directedUsage = value;
        }

        public IEnumerable<Identity> NestedUsage
        {
            get => _nestedUsage;
            set => _nestedUsage = value;
        }

        public IEnumerable<Identity> NestedReference
        {
            get => _nestedReference;
            set => _nestedReference = value;
        }

        public IEnumerable<Identity> NestedAttribute
        {
            get => _nestedAttribute;
            set => _nestedAttribute = value;
        }

        public IEnumerable<Identity> NestedEnumeration
        {
            get => _nestedEnumeration;
            set => _nestedEnumeration = value;
        }

        public IEnumerable<Identity> NestedOccurrence
        {
            get => _nestedOccurrence;
            set => _nestedOccurrence = value;
        }

        public IEnumerable<Identity> NestedItem
        {
            get => _nestedItem;
            set => _nestedItem = value;
        }

        public IEnumerable<Identity> NestedPart
        {
            get => _nestedPart;
            set => _nestedPart = value;
        }

        public IEnumerable<Identity> NestedPort
        {
            get => _nestedPort;
            set => _nestedPort = value;
        }

        public IEnumerable<Identity> NestedConnection
        {
            get => _nestedConnection;
            set => _nestedConnection = value;
        }

        public IEnumerable<Identity> NestedFlow
        {
            get => _nestedFlow;
            set => _nestedFlow = value;
        }

        public IEnumerable<Identity> NestedInterface
        {
            get => _nestedInterface;
            set => _nestedInterface = value;
        }

        public IEnumerable<Identity> NestedAllocation
        {
            get => _nestedAllocation;
            set => _nestedAllocation = value;
        }

        public IEnumerable<Identity> NestedAction
        {
            get => _nestedAction;
            set => _nestedAction = value;
        }

        public IEnumerable<Identity> NestedState
        {
            get => _nestedState;
            set => _nestedState = value;
        }

        public IEnumerable<Identity> NestedTransition
        {
            get => _nestedTransition;
            set => _nestedTransition = value;
        }

        public IEnumerable<Identity> NestedCalculation
        {
            get => _nestedCalculation;
            set => _nestedCalculation = value;
        }

        public IEnumerable<Identity> NestedConstraint
        {
            get => _nestedConstraint;
            set => _nestedConstraint = value;
        }

        public IEnumerable<Identity> NestedRequirement
        {
            get => _nestedRequirement;
            set => _nestedRequirement = value;
        }

        public IEnumerable<Identity> NestedConcern
        {
            get => _nestedConcern;
            set => _nestedConcern = value;
        }

        public IEnumerable<Identity> NestedCase
        {
            get => _nestedCase;
            set => _nestedCase = value;
        }

        public IEnumerable<Identity> NestedAnalysisCase
        {
            get => _nestedAnalysisCase;
            set => _nestedAnalysisCase = value;
        }

        public IEnumerable<Identity> NestedVerificationCase
        {
            get => _nestedVerificationCase;
            set => _nestedVerificationCase = value;
        }

        public IEnumerable<Identity> NestedUseCase
        {
            get => _nestedUseCase;
            set => _nestedUseCase = value;
        }

        public IEnumerable<Identity> NestedView
        {
            get => _nestedView;
            set => _nestedView = value;
        }

        public IEnumerable<Identity> NestedViewpoint
        {
            get => _nestedViewpoint;
            set => _nestedViewpoint = value;
        }

        public IEnumerable<Identity> NestedRendering
        {
            get => _nestedRendering;
            set => _nestedRendering = value;
        }

        public IEnumerable<Identity> NestedMetadata
        {
            get => _nestedMetadata;
            set => _nestedMetadata = value;
        }

        public bool IsVariation
        {
            get => _isVariation;
            set => _isVariation = value;
        }

        public Identity ReceiverArgument
        {
            get => _receiverArgument;
            set => _receiverArgument = value;
        }

        public Identity PayloadParameter
        {
            get => _payloadParameter;
            set => _payloadParameter = value;
        }

        public Identity PayloadArgument
        {
            get => _payloadArgument;
            set => _payloadArgument = value;
        }
    }
}
