/*
 * Holds the state of one occurrence usage as a flat record for transfer. Every link to another
 * model element is stored as an Identity, or as a sequence of Identity values, and never as the
 * element object itself. Beside these links sit plain booleans, strings and two enumeration
 * values. Each member is a property over a private backing field with no logic beyond the read and
 * write. So the class keeps no rule tying one property to another, and callers may fill it in any
 * order.
 */
namespace MelteBex.DataModels.MySysML2.DTO
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Declares no constructor, so instances come from the implicit parameterless one, which runs
    /// the field initializers below. That makes object-initializer syntax the natural way to
    /// populate a DTO in one expression.
    /// </summary>
    public class DtoOccurrenceUsage : IDtoBase
    {
        /// <summary>
        /// Boolean flags such as this one have no initializer and start false. A caller that never
        /// assigns a flag leaves it reading false, and that cannot be told apart from an explicit
        /// false.
        /// </summary>
        private bool _mayTimeVary;
        private bool _isReference;
        /// <summary>
        /// Every sequence field is initialized to Enumerable.Empty, so on a new instance it yields
        /// zero items instead of a null reference. The setters do not guard against null, so
        /// assigning null removes that guarantee, and later enumeration of the property then fails.
        /// </summary>
        private IEnumerable<Identity> _variant = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _variantMembership = Enumerable.Empty<Identity>();
        /// <summary>
        /// Single-reference fields like this one get no initializer and hold the default value of
        /// Identity until set. Unlike the sequence fields, they have no empty default, so readers
        /// must handle the unset case themselves.
        /// </summary>
        private Identity _owningDefinition;
        private Identity _owningUsage;
        /// <summary>
        /// Kept apart from Type and OccurrenceDefinition further down. Nothing in this class keeps
        /// these sequences consistent with one another, so whoever populates the DTO decides what
        /// each one holds.
        /// </summary>
        private IEnumerable<Identity> _definition = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _usage = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _directedUsage = Enumerable.Empty<Identity>();
        /// <summary>
        /// The Nested sequences are independent fields. None is derived from NestedUsage or from
        /// another, so an Identity that belongs in several of them must be added to each one
        /// separately.
        /// </summary>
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
        /// Not computed from Variant or VariantMembership. A caller can set it true while both
        /// sequences stay empty, and the DTO accepts that without complaint.
        /// </summary>
        private bool _isVariation;
        private Identity _owningType;
        private bool _isUnique;
        private bool _isOrdered;
        /// <summary>
        /// Stored separately from OwnedTyping. Filling one sequence does not fill the other, so a
        /// reader that needs both sees whatever each was given.
        /// </summary>
        private IEnumerable<Identity> _type = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedRedefinition = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedSubsetting = Enumerable.Empty<Identity>();
        /// <summary>
        /// This membership link, OwningMembership, OwningRelationship and Owner are all distinct
        /// fields. Setting one leaves the others at their default, so a DTO can name an owner while
        /// its owning relationship stays unset.
        /// </summary>
        private Identity _owningFeatureMembership;
        private bool _isComposite;
        private bool _isEnd;
        private Identity _endOwningType;
        private IEnumerable<Identity> _ownedTyping = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _featuringType = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedTypeFeaturing = Enumerable.Empty<Identity>();
        private bool _isDerived;
        private IEnumerable<Identity> _chainingFeature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedFeatureInverting = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedFeatureChaining = Enumerable.Empty<Identity>();
        /// <summary>
        /// IsPortion and the PortionKind field at the end of the list are unrelated here. Setting
        /// one does not change the other.
        /// </summary>
        private bool _isPortion;
        /// <summary>
        /// IsVariable and IsConstant are plain flags with no check between them. Both may be true
        /// at once, and the class stores exactly what it is given.
        /// </summary>
        private bool _isVariable;
        private bool _isConstant;
        private Identity _ownedReferenceSubsetting;
        private Identity _featureTarget;
        private Identity _crossFeature;
        /// <summary>
        /// Has no initializer, so it starts at the zero value of FeatureDirectionKind. Whichever
        /// member that is becomes the reading for any DTO whose direction was never assigned.
        /// </summary>
        private FeatureDirectionKind _direction;
        private Identity _ownedCrossSubsetting;
        private IEnumerable<Identity> _ownedSpecialization = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedFeatureMembership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _feature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedFeature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _input = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _output = Enumerable.Empty<Identity>();
        private bool _isAbstract;
        private IEnumerable<Identity> _inheritedMembership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _endFeature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedEndFeature = Enumerable.Empty<Identity>();
        private bool _isSufficient;
        private Identity _ownedConjugator;
        private bool _isConjugated;
        private IEnumerable<Identity> _inheritedFeature = Enumerable.Empty<Identity>();
        /// <summary>
        /// Multiplicity is a single Identity, not a sequence. At most one multiplicity element can
        /// be referenced, and it reads as the Identity default until assigned.
        /// </summary>
        private Identity _multiplicity;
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
        private IEnumerable<Identity> _member = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedMember = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedMembership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _importedMembership = Enumerable.Empty<Identity>();
        private Identity _owningMembership;
        private Identity _owningRelationship;
        private Identity _owningNamespace;
        /// <summary>
        /// Unlike the Identity-typed links, the element's own id is a plain string and starts null.
        /// Nothing here generates or checks it, so a DTO nobody filled in carries no id at all.
        /// </summary>
        private string _elementId;
        private IEnumerable<Identity> _ownedRelationship = Enumerable.Empty<Identity>();
        private Identity _owner;
        private IEnumerable<Identity> _ownedElement = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _documentation = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ownedAnnotation = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _textualRepresentation = Enumerable.Empty<Identity>();
        /// <summary>
        /// The only sequence of strings rather than Identity values. Like the others, it starts
        /// empty instead of null.
        /// </summary>
        private IEnumerable<string> _aliasIds = Enumerable.Empty<string>();
        /// <summary>
        /// The name strings and QualifiedName are stored independently. Name is not derived from
        /// DeclaredName, nor QualifiedName from OwningNamespace, so each must be assigned
        /// explicitly or it stays null.
        /// </summary>
        private string _declaredShortName;
        private string _declaredName;
        private string _shortName;
        private string _name;
        private string _qualifiedName;
        private bool _isImpliedIncluded;
        private bool _isLibraryElement;
        /// <summary>
        /// A second definition sequence beside Definition. The two start empty and are filled
        /// independently.
        /// </summary>
        private IEnumerable<Identity> _occurrenceDefinition = Enumerable.Empty<Identity>();
        private Identity _individualDefinition;
        private bool _isIndividual;
        /// <summary>
        /// Like Direction, it starts at the zero value of its enum type until a caller assigns it.
        /// </summary>
        private PortionKind _portionKind;
        
        /// <summary>
        /// Each property reads and writes its backing field directly, with no validation,
        /// notification or copying. For sequences, the caller's object is stored as given. A List
        /// assigned here and later changed by the caller shows those changes through the property,
        /// and an assigned deferred LINQ query is re-run each time it is enumerated.
        /// </summary>
        public bool MayTimeVary { get => _mayTimeVary; set => _mayTimeVary = value; }
        
        public bool IsReference { get => _isReference; set => _isReference = value; }
        
        /// <summary>
        /// Worked case: on a new instance, Variant.Count() is 0. After Variant = new[] { a, b },
        /// reading Variant returns that same two-item array, and Count() is 2.
        /// </summary>
        public IEnumerable<Identity> Variant { get => _variant; set => _variant = value; }
        
        public IEnumerable<Identity> VariantMembership { get => _variantMembership; set => _variantMembership = value; }
        
        /// <summary>
        /// Reads the Identity default until set, because its backing field has no initializer.
        /// </summary>
        public Identity OwningDefinition { get => _owningDefinition; set => _owningDefinition = value; }
        
        public Identity OwningUsage { get => _owningUsage; set => _owningUsage = value; }
        
        public IEnumerable<Identity> Definition { get => _definition; set => _definition = value; }
        
        public IEnumerable<Identity> Usage { get => _usage; set => _usage = value; }
        
        public IEnumerable<Identity> DirectedUsage { get => _directedUsage; set => _directedUsage = value; }
        
        /// <summary>
        /// The setter replaces the whole sequence. To add one nested usage, a caller builds a new
        /// sequence, such as the old one concatenated with the new item, and assigns it back.
        /// </summary>
        public IEnumerable<Identity> NestedUsage { get => _nestedUsage; set => _nestedUsage = value; }
        
        public IEnumerable<Identity> NestedReference { get => _nestedReference; set => _nestedReference = value; }
        
        public IEnumerable<Identity> NestedAttribute { get => _nestedAttribute; set => _nestedAttribute = value; }
        
        public IEnumerable<Identity> NestedEnumeration { get => _nestedEnumeration; set => _nestedEnumeration = value; }
        
        public IEnumerable<Identity> NestedOccurrence { get => _nestedOccurrence; set => _nestedOccurrence = value; }
        
        public IEnumerable<Identity> NestedItem { get => _nestedItem; set => _nestedItem = value; }
        
        public IEnumerable<Identity> NestedPart { get => _nestedPart; set => _nestedPart = value; }
        
        public IEnumerable<Identity> NestedPort { get => _nestedPort; set => _nestedPort = value; }
        
        public IEnumerable<Identity> NestedConnection { get => _nestedConnection; set => _nestedConnection = value; }
        
        public IEnumerable<Identity> NestedFlow { get => _nestedFlow; set => _nestedFlow = value; }
        
        public IEnumerable<Identity> NestedInterface { get => _nestedInterface; set => _nestedInterface = value; }
        
        public IEnumerable<Identity> NestedAllocation { get => _nestedAllocation; set => _nestedAllocation = value; }
        
        public IEnumerable<Identity> NestedAction { get => _nestedAction; set => _nestedAction = value; }
        
        public IEnumerable<Identity> NestedState { get => _nestedState; set => _nestedState = value; }
        
        public IEnumerable<Identity> NestedTransition { get => _nestedTransition; set => _nestedTransition = value; }
        
        public IEnumerable<Identity> NestedCalculation { get => _nestedCalculation; set => _nestedCalculation = value; }
        
        public IEnumerable<Identity> NestedConstraint { get => _nestedConstraint; set => _nestedConstraint = value; }
        
        public IEnumerable<Identity> NestedRequirement { get => _nestedRequirement; set => _nestedRequirement = value; }
        
        public IEnumerable<Identity> NestedConcern { get => _nestedConcern; set => _nestedConcern = value; }
        
        public IEnumerable<Identity> NestedCase { get => _nestedCase; set => _nestedCase = value; }
        
        public IEnumerable<Identity> NestedAnalysisCase { get => _nestedAnalysisCase; set => _nestedAnalysisCase = value; }
        
        public IEnumerable<Identity> NestedVerificationCase { get => _nestedVerificationCase; set => _nestedVerificationCase = value; }
        
        public IEnumerable<Identity> NestedUseCase { get => _nestedUseCase; set => _nestedUseCase = value; }
        
        public IEnumerable<Identity> NestedView { get => _nestedView; set => _nestedView = value; }
        
        public IEnumerable<Identity> NestedViewpoint { get => _nestedViewpoint; set => _nestedViewpoint = value; }
        
        public IEnumerable<Identity> NestedRendering { get => _nestedRendering; set => _nestedRendering = value; }
        
        public IEnumerable<Identity> NestedMetadata { get => _nestedMetadata; set => _nestedMetadata = value; }
        
        public bool IsVariation { get => _isVariation; set => _isVariation = value; }
        
        public Identity OwningType { get => _owningType; set => _owningType = value; }
        
        public bool IsUnique { get => _isUnique; set => _isUnique = value; }
        
        public bool IsOrdered { get => _isOrdered; set => _isOrdered = value; }
        
        /// <summary>
        /// Uses the name Type, which does not clash with System.Type here because the file imports
        /// only System.Collections.Generic and System.Linq.
        /// </summary>
        public IEnumerable<Identity> Type { get => _type; set => _type = value; }
        
        public IEnumerable<Identity> OwnedRedefinition { get => _ownedRedefinition; set => _ownedRedefinition = value; }
        
        public IEnumerable<Identity> OwnedSubsetting { get => _ownedSubsetting; set => _ownedSubsetting = value; }
        
        public Identity OwningFeatureMembership { get => _owningFeatureMembership; set => _owningFeatureMembership = value; }
        
        public bool IsComposite { get => _isComposite; set => _isComposite = value; }
        
        public bool IsEnd { get => _isEnd; set => _isEnd = value; }
        
        public Identity EndOwningType { get => _endOwningType; set => _endOwningType = value; }
        
        public IEnumerable<Identity> OwnedTyping { get => _ownedTyping; set => _ownedTyping = value; }
        
        public IEnumerable<Identity> FeaturingType { get => _featuringType; set => _featuringType = value; }
        
        public IEnumerable<Identity> OwnedTypeFeaturing { get => _ownedTypeFeaturing; set => _ownedTypeFeaturing = value; }
        
        public bool IsDerived { get => _isDerived; set => _isDerived = value; }
        
        public IEnumerable<Identity> ChainingFeature { get => _chainingFeature; set => _chainingFeature = value; }
        
        public IEnumerable<Identity> OwnedFeatureInverting { get => _ownedFeatureInverting; set => _ownedFeatureInverting = value; }
        
        public IEnumerable<Identity> OwnedFeatureChaining { get => _ownedFeatureChaining; set => _ownedFeatureChaining = value; }
        
        public bool IsPortion { get => _isPortion; set => _isPortion = value; }
        
        public bool IsVariable { get => _isVariable; set => _isVariable = value; }
        
        public bool IsConstant { get => _isConstant; set => _isConstant = value; }
        
        public Identity OwnedReferenceSubsetting { get => _ownedReferenceSubsetting; set => _ownedReferenceSubsetting = value; }
        
        public Identity FeatureTarget { get => _featureTarget; set => _featureTarget = value; }
        
        public Identity CrossFeature { get => _crossFeature; set => _crossFeature = value; }
        
        /// <summary>
        /// Returns the stored enum value unchecked. A cast integer outside the declared members is
        /// kept as assigned.
        /// </summary>
        public FeatureDirectionKind Direction { get => _direction; set => _direction = value; }
        
        public Identity OwnedCrossSubsetting { get => _ownedCrossSubsetting; set => _ownedCrossSubsetting = value; }
        
        public IEnumerable<Identity> OwnedSpecialization { get => _ownedSpecialization; set => _ownedSpecialization = value; }
        
        public IEnumerable<Identity> OwnedFeatureMembership { get => _ownedFeatureMembership; set => _ownedFeatureMembership = value; }
        
        public IEnumerable<Identity> Feature { get => _feature; set => _feature = value; }
        
        public IEnumerable<Identity> OwnedFeature { get => _ownedFeature; set => _ownedFeature = value; }
        
        public IEnumerable<Identity> Input { get => _input; set => _input = value; }
        
        public IEnumerable<Identity> Output { get => _output; set => _output = value; }
        
        public bool IsAbstract { get => _isAbstract; set => _isAbstract = value; }
        
        public IEnumerable<Identity> InheritedMembership { get => _inheritedMembership; set => _inheritedMembership = value; }
        
        public IEnumerable<Identity> EndFeature { get => _endFeature; set => _endFeature = value; }
        
        public IEnumerable<Identity> OwnedEndFeature { get => _ownedEndFeature; set => _ownedEndFeature = value; }
        
        public bool IsSufficient { get => _isSufficient; set => _isSufficient = value; }
        
        public Identity OwnedConjugator { get => _ownedConjugator; set => _ownedConjugator = value; }
        
        public bool IsConjugated { get => _isConjugated; set => _isConjugated = value; }
        
        public IEnumerable<Identity> InheritedFeature { get => _inheritedFeature; set => _inheritedFeature = value; }
        
        /// <summary>
        /// Holds at most one reference, so replacing it discards the previous Identity with nothing
        /// kept.
        /// </summary>
        public Identity Multiplicity { get => _multiplicity; set => _multiplicity = value; }
        
        public IEnumerable<Identity> UnioningType { get => _unioningType; set => _unioningType = value; }
        
        public IEnumerable<Identity> OwnedIntersecting { get => _ownedIntersecting; set => _ownedIntersecting = value; }
        
        public IEnumerable<Identity> IntersectingType { get => _intersectingType; set => _intersectingType = value; }
        
        public IEnumerable<Identity> OwnedUnioning { get => _ownedUnioning; set => _ownedUnioning = value; }
        
        public IEnumerable<Identity> OwnedDisjoining { get => _ownedDisjoining; set => _ownedDisjoining = value; }
        
        public IEnumerable<Identity> FeatureMembership { get => _featureMembership; set => _featureMembership = value; }
        
        public IEnumerable<Identity> DifferencingType { get => _differencingType; set => _differencingType = value; }
        
        public IEnumerable<Identity> OwnedDifferencing { get => _ownedDifferencing; set => _ownedDifferencing = value; }
        
        public IEnumerable<Identity> DirectedFeature { get => _directedFeature; set => _directedFeature = value; }
        
        public IEnumerable<Identity> Membership { get => _membership; set => _membership = value; }
        
        public IEnumerable<Identity> OwnedImport { get => _ownedImport; set => _ownedImport = value; }
        
        public IEnumerable<Identity> Member { get => _member; set => _member = value; }
        
        public IEnumerable<Identity> OwnedMember { get => _ownedMember; set => _ownedMember = value; }
        
        public IEnumerable<Identity> OwnedMembership { get => _ownedMembership; set => _ownedMembership = value; }
        
        public IEnumerable<Identity> ImportedMembership { get => _importedMembership; set => _importedMembership = value; }
        
        public Identity OwningMembership { get => _owningMembership; set => _owningMembership = value; }
        
        public Identity OwningRelationship { get => _owningRelationship; set => _owningRelationship = value; }
        
        public Identity OwningNamespace { get => _owningNamespace; set => _owningNamespace = value; }
        
        /// <summary>
        /// Returns null on an unfilled DTO. Code that keys lookups on ElementId has to allow for
        /// that.
        /// </summary>
        public string ElementId { get => _elementId; set => _elementId = value; }
        
        /// <summary>
        /// Together with OwnedElement, this is an independent sequence. Adding a relationship here
        /// does not add its targets to OwnedElement.
        /// </summary>
        public IEnumerable<Identity> OwnedRelationship { get => _ownedRelationship; set => _ownedRelationship = value; }
        
        public Identity Owner { get => _owner; set => _owner = value; }
        
        public IEnumerable<Identity> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
        
        public IEnumerable<Identity> Documentation { get => _documentation; set => _documentation = value; }
        
        public IEnumerable<Identity> OwnedAnnotation { get => _ownedAnnotation; set => _ownedAnnotation = value; }
        
        public IEnumerable<Identity> TextualRepresentation { get => _textualRepresentation; set => _textualRepresentation = value; }
        
        /// <summary>
        /// The strings are held as given. Duplicates and empty entries pass through untouched.
        /// </summary>
        public IEnumerable<string> AliasIds { get => _aliasIds; set => _aliasIds = value; }
        
        public string DeclaredShortName { get => _declaredShortName; set => _declaredShortName = value; }
        
        public string DeclaredName { get => _declaredName; set => _declaredName = value; }
        
        public string ShortName { get => _shortName; set => _shortName = value; }
        
        /// <summary>
        /// Returns exactly what was last assigned. It does not fall back to DeclaredName when left
        /// null.
        /// </summary>
        public string Name { get => _name; set => _name = value; }
        
        /// <summary>
        /// Stored, not computed. Renaming the element through Name leaves this value unchanged
        /// until it is set again.
        /// </summary>
        public string QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }
        
        public bool IsImpliedIncluded { get => _isImpliedIncluded; set => _isImpliedIncluded = value; }
        
        public bool IsLibraryElement { get => _isLibraryElement; set => _isLibraryElement = value; }
        
        /// <summary>
        /// Starts empty and is independent of Definition and of IndividualDefinition below.
        /// </summary>
        public IEnumerable<Identity> OccurrenceDefinition { get => _occurrenceDefinition; set => _occurrenceDefinition = value; }
        
        /// <summary>
        /// A single reference, kept separate from the IsIndividual flag. Either can be set without
        /// the other.
        /// </summary>
        public Identity IndividualDefinition { get => _individualDefinition; set => _individualDefinition = value; }
        
        public bool IsIndividual { get => _isIndividual; set => _isIndividual = value; }
        
        /// <summary>
        /// The property shares its name with its enum type, which C# permits. Getter and setter
        /// pass the value straight through to the backing field.
        /// </summary>
        public PortionKind PortionKind { get => _portionKind; set => _portionKind = value; }
    }
}
