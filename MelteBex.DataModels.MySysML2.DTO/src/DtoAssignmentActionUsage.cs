/*
 * Holds one assignment action usage as a flat set of values: links to other model elements are
 * stored as Identity values, flags as bools, names and ids as strings, and two kinds as enums.
 * Each public property reads and writes its own private field, with no checks, conversion or
 * copying, so a caller reads back exactly what it set. Every sequence field starts as an empty
 * sequence, so a new instance can be enumerated without null checks. Single links and strings
 * start at their type's default. No member reads another, so properties may be set in any order
 * and nothing here keeps related ones consistent. Nullable annotations are off, so the compiler
 * gives no warnings for string and Identity fields that are left unset.
 */
#nullable disable

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// There is no explicit constructor, so the compiler's parameterless one runs the field
    /// initializers further down. Those initializers are the only defaults the class sets, and
    /// anything that fills an instance does so through the public setters. The class declares
    /// nothing beyond these properties and their fields, so its IDtoBase contract is met through
    /// them alone.
    /// </summary>
    public class DtoAssignmentActionUsage : global::MelteBex.DataModels.MySysML2.DTO.IDtoBase
    {
        /// <summary>
        /// Each sequence property hands out the stored object itself: the getter returns the same
        /// reference every time and the setter replaces it. If a caller assigns a lazy LINQ query,
        /// each enumeration runs that query again. If it assigns a List it keeps using, its later
        /// changes show through here. Assigning null stores null and drops the empty default.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> ActionDefinition { get => _actionDefinition; set => _actionDefinition = value; }
        public System.Collections.Generic.IEnumerable<Identity> Behavior { get => _behavior; set => _behavior = value; }
        public System.Collections.Generic.IEnumerable<Identity> Parameter { get => _parameter; set => _parameter = value; }
        public System.Collections.Generic.IEnumerable<Identity> OccurrenceDefinition { get => _occurrenceDefinition; set => _occurrenceDefinition = value; }
        /// <summary>
        /// Single-valued links like this one hold one Identity rather than a sequence. Until set,
        /// they hold Identity's default value, so a link that was never assigned and one explicitly
        /// set to that default look the same to a reader.
        /// </summary>
        public Identity IndividualDefinition { get => _individualDefinition; set => _individualDefinition = value; }
        /// <summary>
        /// Bool flags have no initializer and start false, so an explicit false cannot be told
        /// apart from a flag that was never assigned.
        /// </summary>
        public bool IsIndividual { get => _isIndividual; set => _isIndividual = value; }
        /// <summary>
        /// The setter stores any PortionKind value it is given, including numbers outside the
        /// enum's named members, because C# enums accept any value of their underlying type and
        /// nothing here checks the range. Until set, the field holds the enum's default.
        /// </summary>
        public global::MelteBex.DataModels.MySysML2.DTO.PortionKind PortionKind { get => _portionKind; set => _portionKind = value; }
        /// <summary>
        /// OwningType is one link while FeaturingType further down is a sequence. Neither is
        /// computed from the other, so a caller that changes one must update the other itself if
        /// both are meant to agree.
        /// </summary>
        public Identity OwningType { get => _owningType; set => _owningType = value; }
        /// <summary>
        /// IsUnique and IsOrdered are only stored. No sequence in this class is deduplicated or
        /// sorted on their account, so any sequence may hold repeats and any order whatever these
        /// flags say.
        /// </summary>
        public bool IsUnique { get => _isUnique; set => _isUnique = value; }
        public bool IsOrdered { get => _isOrdered; set => _isOrdered = value; }
        public System.Collections.Generic.IEnumerable<Identity> Type { get => _type; set => _type = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedRedefinition { get => _ownedRedefinition; set => _ownedRedefinition = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedSubsetting { get => _ownedSubsetting; set => _ownedSubsetting = value; }
        public Identity OwningFeatureMembership { get => _owningFeatureMembership; set => _owningFeatureMembership = value; }
        public bool IsComposite { get => _isComposite; set => _isComposite = value; }
        public bool IsEnd { get => _isEnd; set => _isEnd = value; }
        /// <summary>
        /// IsEnd and EndOwningType are separate fields. Setting IsEnd to true does not fill
        /// EndOwningType, and clearing it does not reset that link.
        /// </summary>
        public Identity EndOwningType { get => _endOwningType; set => _endOwningType = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedTyping { get => _ownedTyping; set => _ownedTyping = value; }
        public System.Collections.Generic.IEnumerable<Identity> FeaturingType { get => _featuringType; set => _featuringType = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedTypeFeaturing { get => _ownedTypeFeaturing; set => _ownedTypeFeaturing = value; }
        /// <summary>
        /// IsDerived, IsPortion, IsVariable, IsConstant and the other flags are set independently.
        /// No setter looks at any other field, so every combination of values can be stored.
        /// </summary>
        public bool IsDerived { get => _isDerived; set => _isDerived = value; }
        /// <summary>
        /// ChainingFeature and OwnedFeatureChaining are independent sequences. Each keeps whatever
        /// order its assigned sequence yields, since the class itself neither sorts nor reorders
        /// anything.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> ChainingFeature { get => _chainingFeature; set => _chainingFeature = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureInverting { get => _ownedFeatureInverting; set => _ownedFeatureInverting = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureChaining { get => _ownedFeatureChaining; set => _ownedFeatureChaining = value; }
        public bool IsPortion { get => _isPortion; set => _isPortion = value; }
        public bool IsVariable { get => _isVariable; set => _isVariable = value; }
        public bool IsConstant { get => _isConstant; set => _isConstant = value; }
        public Identity OwnedReferenceSubsetting { get => _ownedReferenceSubsetting; set => _ownedReferenceSubsetting = value; }
        public Identity FeatureTarget { get => _featureTarget; set => _featureTarget = value; }
        public Identity CrossFeature { get => _crossFeature; set => _crossFeature = value; }
        /// <summary>
        /// Direction behaves like PortionKind: it keeps any value of FeatureDirectionKind's
        /// underlying type as given, and it holds the enum's default until a caller sets it.
        /// </summary>
        public global::MelteBex.DataModels.MySysML2.DTO.FeatureDirectionKind Direction { get => _direction; set => _direction = value; }
        public Identity OwnedCrossSubsetting { get => _ownedCrossSubsetting; set => _ownedCrossSubsetting = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedSpecialization { get => _ownedSpecialization; set => _ownedSpecialization = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureMembership { get => _ownedFeatureMembership; set => _ownedFeatureMembership = value; }
        /// <summary>
        /// Feature, OwnedFeature and InheritedFeature are three separate stored sequences. None is
        /// built from the others, so whether owned or inherited items also appear in Feature
        /// depends only on what the caller assigned.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Feature { get => _feature; set => _feature = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeature { get => _ownedFeature; set => _ownedFeature = value; }
        /// <summary>
        /// Input and Output sit beside Parameter and DirectedFeature with no link between them.
        /// Assigning one leaves the others unchanged, whatever the items overlap.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Input { get => _input; set => _input = value; }
        public System.Collections.Generic.IEnumerable<Identity> Output { get => _output; set => _output = value; }
        public bool IsAbstract { get => _isAbstract; set => _isAbstract = value; }
        public System.Collections.Generic.IEnumerable<Identity> InheritedMembership { get => _inheritedMembership; set => _inheritedMembership = value; }
        public System.Collections.Generic.IEnumerable<Identity> EndFeature { get => _endFeature; set => _endFeature = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedEndFeature { get => _ownedEndFeature; set => _ownedEndFeature = value; }
        public bool IsSufficient { get => _isSufficient; set => _isSufficient = value; }
        public Identity OwnedConjugator { get => _ownedConjugator; set => _ownedConjugator = value; }
        public bool IsConjugated { get => _isConjugated; set => _isConjugated = value; }
        public System.Collections.Generic.IEnumerable<Identity> InheritedFeature { get => _inheritedFeature; set => _inheritedFeature = value; }
        /// <summary>
        /// Multiplicity is a single link, not a sequence. Unlike the collection properties, it has
        /// no empty-sequence default and starts at Identity's default.
        /// </summary>
        public Identity Multiplicity { get => _multiplicity; set => _multiplicity = value; }
        public System.Collections.Generic.IEnumerable<Identity> UnioningType { get => _unioningType; set => _unioningType = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedIntersecting { get => _ownedIntersecting; set => _ownedIntersecting = value; }
        public System.Collections.Generic.IEnumerable<Identity> IntersectingType { get => _intersectingType; set => _intersectingType = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedUnioning { get => _ownedUnioning; set => _ownedUnioning = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedDisjoining { get => _ownedDisjoining; set => _ownedDisjoining = value; }
        public System.Collections.Generic.IEnumerable<Identity> FeatureMembership { get => _featureMembership; set => _featureMembership = value; }
        public System.Collections.Generic.IEnumerable<Identity> DifferencingType { get => _differencingType; set => _differencingType = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedDifferencing { get => _ownedDifferencing; set => _ownedDifferencing = value; }
        public System.Collections.Generic.IEnumerable<Identity> DirectedFeature { get => _directedFeature; set => _directedFeature = value; }
        /// <summary>
        /// Membership, Member, OwnedMember, OwnedMembership and ImportedMembership are each stored
        /// separately. Adding an item to one of them does not add it to any wider or narrower list.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Membership { get => _membership; set => _membership = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedImport { get => _ownedImport; set => _ownedImport = value; }
        public System.Collections.Generic.IEnumerable<Identity> Member { get => _member; set => _member = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedMember { get => _ownedMember; set => _ownedMember = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedMembership { get => _ownedMembership; set => _ownedMembership = value; }
        public System.Collections.Generic.IEnumerable<Identity> ImportedMembership { get => _importedMembership; set => _importedMembership = value; }
        /// <summary>
        /// OwningMembership, OwningRelationship, OwningNamespace and Owner, together with
        /// OwningType and OwningFeatureMembership above, are independent single links. Changing one
        /// owner-style link leaves all the others as they were.
        /// </summary>
        public Identity OwningMembership { get => _owningMembership; set => _owningMembership = value; }
        public Identity OwningRelationship { get => _owningRelationship; set => _owningRelationship = value; }
        public Identity OwningNamespace { get => _owningNamespace; set => _owningNamespace = value; }
        /// <summary>
        /// ElementId is a plain string with no initializer, so it is null on a new instance. The
        /// class neither generates nor checks it, and nothing stops two instances from holding the
        /// same id.
        /// </summary>
        public string ElementId { get => _elementId; set => _elementId = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship { get => _ownedRelationship; set => _ownedRelationship = value; }
        public Identity Owner { get => _owner; set => _owner = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
        public System.Collections.Generic.IEnumerable<Identity> Documentation { get => _documentation; set => _documentation = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation { get => _ownedAnnotation; set => _ownedAnnotation = value; }
        public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation { get => _textualRepresentation; set => _textualRepresentation = value; }
        /// <summary>
        /// AliasIds holds strings rather than Identity values. Like the other sequences it starts
        /// empty, and it keeps whatever order and duplicates the assigned sequence has.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> AliasIds { get => _aliasIds; set => _aliasIds = value; }
        /// <summary>
        /// DeclaredShortName, DeclaredName, ShortName, Name and QualifiedName are five independent
        /// strings. Name is not derived from DeclaredName, and QualifiedName is not assembled from
        /// any names, so each stays null until it is assigned directly.
        /// </summary>
        public string DeclaredShortName { get => _declaredShortName; set => _declaredShortName = value; }
        public string DeclaredName { get => _declaredName; set => _declaredName = value; }
        public string ShortName { get => _shortName; set => _shortName = value; }
        public string Name { get => _name; set => _name = value; }
        public string QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }
        /// <summary>
        /// IsImpliedIncluded, IsLibraryElement, MayTimeVary and IsReference are stored flags.
        /// Reading one never consults any other member.
        /// </summary>
        public bool IsImpliedIncluded { get => _isImpliedIncluded; set => _isImpliedIncluded = value; }
        public bool IsLibraryElement { get => _isLibraryElement; set => _isLibraryElement = value; }
        public bool MayTimeVary { get => _mayTimeVary; set => _mayTimeVary = value; }
        public bool IsReference { get => _isReference; set => _isReference = value; }
        /// <summary>
        /// Variant and VariantMembership are kept apart from IsVariation further down. Filling
        /// either sequence does not set the flag, and setting the flag does not require either
        /// sequence to hold items.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Variant { get => _variant; set => _variant = value; }
        public System.Collections.Generic.IEnumerable<Identity> VariantMembership { get => _variantMembership; set => _variantMembership = value; }
        public Identity OwningDefinition { get => _owningDefinition; set => _owningDefinition = value; }
        public Identity OwningUsage { get => _owningUsage; set => _owningUsage = value; }
        /// <summary>
        /// Definition and Usage are general sequences. The narrower OccurrenceDefinition and
        /// ActionDefinition above, and the Nested sequences below, are not filtered from them but
        /// are assigned on their own.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Definition { get => _definition; set => _definition = value; }
        public System.Collections.Generic.IEnumerable<Identity> Usage { get => _usage; set => _usage = value; }
        public System.Collections.Generic.IEnumerable<Identity> DirectedUsage { get => _directedUsage; set => _directedUsage = value; }
        /// <summary>
        /// Each kind of nested element gets its own sequence, twenty-seven in all from NestedUsage
        /// through NestedMetadata, and each starts empty. An item listed in a specific one, such as
        /// NestedPart, does not have to appear in NestedUsage, nor the reverse.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedUsage { get => _nestedUsage; set => _nestedUsage = value; }
        public System.Collections.Generic.IEnumerable<Identity> NestedReference { get => _nestedReference; set => _nestedReference = value; }
        public System.Collections.Generic.IEnumerable<Identity> NestedAttribute { get => _nestedAttribute; set => _nestedAttribute = value; }
        public System.Collections.Generic.IEnumerable<Identity> NestedEnumeration { get => _nestedEnumeration; set => _nestedEnumeration = value; }
        public System.Collections.Generic.IEnumerable<Identity> NestedOccurrence { get => _nestedOccurrence; set => _nestedOccurrence = value; }
        public System.Collections.Generic.IEnumerable<Identity> NestedItem { get => _nestedItem; set => _nestedItem = value; }
        public System.Collections.Generic.IEnumerable<Identity> NestedPart { get => _nestedPart; set => _nestedPart = value; }
        public System.Collections.Generic.IEnumerable<Identity> NestedPort { get => _nestedPort; set => _nestedPort = value; }
        public System.Collections.Generic.IEnumerable<Identity> NestedConnection { get => _nestedConnection; set => _nestedConnection = value; }
        public System.Collections.Generic.IEnumerable<Identity> NestedFlow { get => _nestedFlow; set => _nestedFlow = value; }
        public System.Collections.Generic.IEnumerable<Identity> NestedInterface { get => _nestedInterface; set => _nestedInterface = value; }
        public System.Collections.Generic.IEnumerable<Identity> NestedAllocation { get => _nestedAllocation; set => _nestedAllocation = value; }
        public System.Collections.Generic.IEnumerable<Identity> NestedAction { get => _nestedAction; set => _nestedAction = value; }
        public System.Collections.Generic.IEnumerable<Identity> NestedState { get => _nestedState; set => _nestedState = value; }
        public System.Collections.Generic.IEnumerable<Identity> NestedTransition { get => _nestedTransition; set => _nestedTransition = value; }
        public System.Collections.Generic.IEnumerable<Identity> NestedCalculation { get => _nestedCalculation; set => _nestedCalculation = value; }
        public System.Collections.Generic.IEnumerable<Identity> NestedConstraint { get => _nestedConstraint; set => _nestedConstraint = value; }
        public System.Collections.Generic.IEnumerable<Identity> NestedRequirement { get => _nestedRequirement; set => _nestedRequirement = value; }
        public System.Collections.Generic.IEnumerable<Identity> NestedConcern { get => _nestedConcern; set => _nestedConcern = value; }
        public System.Collections.Generic.IEnumerable<Identity> NestedCase { get => _nestedCase; set => _nestedCase = value; }
        public System.Collections.Generic.IEnumerable<Identity> NestedAnalysisCase { get => _nestedAnalysisCase; set => _nestedAnalysisCase = value; }
        public System.Collections.Generic.IEnumerable<Identity> NestedVerificationCase { get => _nestedVerificationCase; set => _nestedVerificationCase = value; }
        public System.Collections.Generic.IEnumerable<Identity> NestedUseCase { get => _nestedUseCase; set => _nestedUseCase = value; }
        public System.Collections.Generic.IEnumerable<Identity> NestedView { get => _nestedView; set => _nestedView = value; }
        public System.Collections.Generic.IEnumerable<Identity> NestedViewpoint { get => _nestedViewpoint; set => _nestedViewpoint = value; }
        public System.Collections.Generic.IEnumerable<Identity> NestedRendering { get => _nestedRendering; set => _nestedRendering = value; }
        public System.Collections.Generic.IEnumerable<Identity> NestedMetadata { get => _nestedMetadata; set => _nestedMetadata = value; }
        /// <summary>
        /// IsVariation is a plain flag with no effect on Variant or VariantMembership.
        /// </summary>
        public bool IsVariation { get => _isVariation; set => _isVariation = value; }
        /// <summary>
        /// TargetArgument, ValueExpression and Referent are the last three single links. Each is
        /// independent of the others and of every sequence, and each starts at Identity's default.
        /// </summary>
        public Identity TargetArgument { get => _targetArgument; set => _targetArgument = value; }
        public Identity ValueExpression { get => _valueExpression; set => _valueExpression = value; }
        public Identity Referent { get => _referent; set => _referent = value; }
        /// <summary>
        /// Field initializers run in declaration order while the object is built, but none reads
        /// another field, so reordering these declarations changes nothing. Each sequence field
        /// starts as Enumerable.Empty, so enumerating an unset list yields zero items instead of
        /// throwing a NullReferenceException.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> _actionDefinition = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _behavior = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _parameter = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _occurrenceDefinition = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Single Identity fields have no initializer, so each starts at Identity's default and
        /// keeps it until its property setter runs.
        /// </summary>
        private Identity _individualDefinition;
        /// <summary>
        /// Bool fields such as this one start false because they have no initializer.
        /// </summary>
        private bool _isIndividual;
        /// <summary>
        /// Enum fields start at their type's default value because they have no initializer.
        /// </summary>
        private global::MelteBex.DataModels.MySysML2.DTO.PortionKind _portionKind;
        private Identity _owningType;
        private bool _isUnique;
        private bool _isOrdered;
        private System.Collections.Generic.IEnumerable<Identity> _type = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedRedefinition = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedSubsetting = System.Linq.Enumerable.Empty<Identity>();
        private Identity _owningFeatureMembership;
        private bool _isComposite;
        private bool _isEnd;
        private Identity _endOwningType;
        private System.Collections.Generic.IEnumerable<Identity> _ownedTyping = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _featuringType = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedTypeFeaturing = System.Linq.Enumerable.Empty<Identity>();
        private bool _isDerived;
        private System.Collections.Generic.IEnumerable<Identity> _chainingFeature = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedFeatureInverting = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedFeatureChaining = System.Linq.Enumerable.Empty<Identity>();
        private bool _isPortion;
        private bool _isVariable;
        private bool _isConstant;
        private Identity _ownedReferenceSubsetting;
        private Identity _featureTarget;
        private Identity _crossFeature;
        /// <summary>
        /// The direction field follows the same rule as the portion kind: default until set, with
        /// no range check on assignment.
        /// </summary>
        private global::MelteBex.DataModels.MySysML2.DTO.FeatureDirectionKind _direction;
        private Identity _ownedCrossSubsetting;
        private System.Collections.Generic.IEnumerable<Identity> _ownedSpecialization = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedFeatureMembership = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _feature = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedFeature = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _input = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _output = System.Linq.Enumerable.Empty<Identity>();
        private bool _isAbstract;
        private System.Collections.Generic.IEnumerable<Identity> _inheritedMembership = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _endFeature = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedEndFeature = System.Linq.Enumerable.Empty<Identity>();
        private bool _isSufficient;
        private Identity _ownedConjugator;
        private bool _isConjugated;
        private System.Collections.Generic.IEnumerable<Identity> _inheritedFeature = System.Linq.Enumerable.Empty<Identity>();
        private Identity _multiplicity;
        private System.Collections.Generic.IEnumerable<Identity> _unioningType = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedIntersecting = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _intersectingType = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedUnioning = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedDisjoining = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _featureMembership = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _differencingType = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedDifferencing = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _directedFeature = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _membership = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedImport = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _member = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedMember = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedMembership = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _importedMembership = System.Linq.Enumerable.Empty<Identity>();
        private Identity _owningMembership;
        private Identity _owningRelationship;
        private Identity _owningNamespace;
        /// <summary>
        /// This backing field for ElementId is null on a new instance. No constructor argument or
        /// initializer gives it a value.
        /// </summary>
        private string _elementId;
        private System.Collections.Generic.IEnumerable<Identity> _ownedRelationship = System.Linq.Enumerable.Empty<Identity>();
        private Identity _owner;
        private System.Collections.Generic.IEnumerable<Identity> _ownedElement = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _documentation = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _ownedAnnotation = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _textualRepresentation = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// The alias field uses a string-typed empty sequence, so enumerating AliasIds on a new
        /// instance yields nothing rather than failing.
        /// </summary>
        private System.Collections.Generic.IEnumerable<string> _aliasIds = System.Linq.Enumerable.Empty<string>();
        private string _declaredShortName;
        private string _declaredName;
        private string _shortName;
        private string _name;
        private string _qualifiedName;
        private bool _isImpliedIncluded;
        private bool _isLibraryElement;
        private bool _mayTimeVary;
        private bool _isReference;
        private System.Collections.Generic.IEnumerable<Identity> _variant = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _variantMembership = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// The owning-definition and owning-usage fields are single links with no initializer,
        /// alongside the other owner-style fields above.
        /// </summary>
        private Identity _owningDefinition;
        private Identity _owningUsage;
        private System.Collections.Generic.IEnumerable<Identity> _definition = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _usage = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _directedUsage = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// The nested-element fields below each start as their own empty sequence. Replacing one
        /// through its property leaves all the others untouched.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> _nestedUsage = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _nestedReference = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _nestedAttribute = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _nestedEnumeration = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _nestedOccurrence = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _nestedItem = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _nestedPart = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _nestedPort = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _nestedConnection = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _nestedFlow = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _nestedInterface = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _nestedAllocation = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _nestedAction = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _nestedState = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _nestedTransition = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _nestedCalculation = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _nestedConstraint = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _nestedRequirement = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _nestedConcern = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _nestedCase = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _nestedAnalysisCase = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _nestedVerificationCase = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _nestedUseCase = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _nestedView = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _nestedViewpoint = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _nestedRendering = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> _nestedMetadata = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// The variation flag starts false and is changed only through IsVariation.
        /// </summary>
        private bool _isVariation;
        /// <summary>
        /// The last three link fields start at Identity's default and change only through their own
        /// setters.
        /// </summary>
        private Identity _targetArgument;
        private Identity _valueExpression;
        private Identity _referent;
    }
}
