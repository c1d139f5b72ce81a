namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// DTO for LoopActionUsage
    /// </summary>
	public class DtoLoopActionUsage : IDtoBase
	{
        /// <summary>
        /// Gets or sets the ActionDefinition.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> ActionDefinition { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the Behavior.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Behavior { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the Parameter.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Parameter { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the OccurrenceDefinition.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OccurrenceDefinition { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// This field has no initializer, so it holds default(Identity) until a setter runs. That
        /// is null if Identity is a class and a zeroed value if it is a struct. The same applies to
        /// every single Identity field below.
        /// </summary>
        private Identity individualDefinition;
        /// <summary>
        /// Gets or sets the IndividualDefinition.
        /// </summary>
        public Identity IndividualDefinition { get => individualDefinition; set => individualDefinition = value; }
        /// <summary>
        /// An unset flag reads false, so a receiver cannot tell a flag that was never sent from one
        /// sent as false. This applies to every bool in the class.
        /// </summary>
        private bool isIndividual;
        /// <summary>
        /// Gets or sets the IsIndividual.
        /// </summary>
        public bool IsIndividual { get => isIndividual; set => isIndividual = value; }
        /// <summary>
        /// This starts at the zero value of PortionKind until set. It is stored apart from
        /// IsPortion, and neither one updates the other.
        /// </summary>
        private PortionKind portionKind;
        /// <summary>
        /// Gets or sets the PortionKind.
        /// </summary>
        public PortionKind PortionKind { get => portionKind; set => portionKind = value; }
        /// <summary>
        /// OwningType, EndOwningType, OwningDefinition and OwningUsage are separate fields with no
        /// cross-checks. Setting one never fills in or clears another.
        /// </summary>
        private Identity owningType;
        /// <summary>
        /// Gets or sets the OwningType.
        /// </summary>
        public Identity OwningType { get => owningType; set => owningType = value; }
        private bool isUnique;
        /// <summary>
        /// Gets or sets the IsUnique.
        /// </summary>
        public bool IsUnique { get => isUnique; set => isUnique = value; }
        private bool isOrdered;
        /// <summary>
        /// Gets or sets the IsOrdered.
        /// </summary>
        public bool IsOrdered { get => isOrdered; set => isOrdered = value; }
        /// <summary>
        /// Gets or sets the Type.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Type { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the OwnedRedefinition.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedRedefinition { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the OwnedSubsetting.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedSubsetting { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        private Identity owningFeatureMembership;
        /// <summary>
        /// Gets or sets the OwningFeatureMembership.
        /// </summary>
        public Identity OwningFeatureMembership { get => owningFeatureMembership; set => owningFeatureMembership = value; }
        private bool isComposite;
        /// <summary>
        /// Gets or sets the IsComposite.
        /// </summary>
        public bool IsComposite { get => isComposite; set => isComposite = value; }
        /// <summary>
        /// The flag alone does not change EndFeature or OwnedEndFeature; those lists hold only what
        /// was assigned to them.
        /// </summary>
        private bool isEnd;
        /// <summary>
        /// Gets or sets the IsEnd.
        /// </summary>
        public bool IsEnd { get => isEnd; set => isEnd = value; }
        /// <summary>
        /// This is set independently of IsEnd. Nothing here requires it to be empty when IsEnd is
        /// false.
        /// </summary>
        private Identity endOwningType;
        /// <summary>
        /// Gets or sets the EndOwningType.
        /// </summary>
        public Identity EndOwningType { get => endOwningType; set => endOwningType = value; }
        /// <summary>
        /// Gets or sets the OwnedTyping.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedTyping { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the FeaturingType.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> FeaturingType { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the OwnedTypeFeaturing.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedTypeFeaturing { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        private bool isDerived;
        /// <summary>
        /// Gets or sets the IsDerived.
        /// </summary>
        public bool IsDerived { get => isDerived; set => isDerived = value; }
        /// <summary>
        /// Gets or sets the ChainingFeature.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> ChainingFeature { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the OwnedFeatureInverting.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureInverting { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the OwnedFeatureChaining.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureChaining { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// This is set separately from PortionKind, so reading PortionKind says nothing about
        /// whether this flag was set.
        /// </summary>
        private bool isPortion;
        /// <summary>
        /// Gets or sets the IsPortion.
        /// </summary>
        public bool IsPortion { get => isPortion; set => isPortion = value; }
        /// <summary>
        /// IsVariable and IsConstant are independent flags, and nothing here prevents both from
        /// being true at once.
        /// </summary>
        private bool isVariable;
        /// <summary>
        /// Gets or sets the IsVariable.
        /// </summary>
        public bool IsVariable { get => isVariable; set => isVariable = value; }
        private bool isConstant;
        /// <summary>
        /// Gets or sets the IsConstant.
        /// </summary>
        public bool IsConstant { get => isConstant; set => isConstant = value; }
        private Identity ownedReferenceSubsetting;
        /// <summary>
        /// Gets or sets the OwnedReferenceSubsetting.
        /// </summary>
        public Identity OwnedReferenceSubsetting { get => ownedReferenceSubsetting; set => ownedReferenceSubsetting = value; }
        private Identity featureTarget;
        /// <summary>
        /// Gets or sets the FeatureTarget.
        /// </summary>
        public Identity FeatureTarget { get => featureTarget; set => featureTarget = value; }
        private Identity crossFeature;
        /// <summary>
        /// Gets or sets the CrossFeature.
        /// </summary>
        public Identity CrossFeature { get => crossFeature; set => crossFeature = value; }
        /// <summary>
        /// This starts at the zero value of FeatureDirectionKind, so an unset direction reads the
        /// same as one explicitly set to that value. It does not add anything to DirectedFeature or
        /// DirectedUsage.
        /// </summary>
        private FeatureDirectionKind direction;
        /// <summary>
        /// Gets or sets the Direction.
        /// </summary>
        public FeatureDirectionKind Direction { get => direction; set => direction = value; }
        private Identity ownedCrossSubsetting;
        /// <summary>
        /// Gets or sets the OwnedCrossSubsetting.
        /// </summary>
        public Identity OwnedCrossSubsetting { get => ownedCrossSubsetting; set => ownedCrossSubsetting = value; }
        /// <summary>
        /// This and the other collections start as the shared empty sequence from Enumerable.Empty,
        /// so a list nobody set enumerates to zero items instead of throwing. The setter stores
        /// whatever it is given, null included, so that lasts only until a caller assigns null.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedSpecialization = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the OwnedSpecialization.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedSpecialization { get => ownedSpecialization; set => ownedSpecialization = value; }
        /// <summary>
        /// The setter keeps the reference it receives and does not copy it into a new list. A List
        /// assigned here will show later edits made through the caller's reference. A deferred LINQ
        /// query assigned here runs again on every enumeration, so two reads can return different
        /// items. The same holds for every collection property in the class.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureMembership = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the OwnedFeatureMembership.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureMembership { get => ownedFeatureMembership; set => ownedFeatureMembership = value; }
        /// <summary>
        /// Feature and OwnedFeature are separate sequences. Nothing here requires OwnedFeature to
        /// be contained in Feature, or removes duplicates from either.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> feature = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the Feature.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Feature { get => feature; set => feature = value; }
        private System.Collections.Generic.IEnumerable<Identity> ownedFeature = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the OwnedFeature.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeature { get => ownedFeature; set => ownedFeature = value; }
        private System.Collections.Generic.IEnumerable<Identity> input = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the Input.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Input { get => input; set => input = value; }
        private System.Collections.Generic.IEnumerable<Identity> output = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the Output.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Output { get => output; set => output = value; }
        private bool isAbstract;
        /// <summary>
        /// Gets or sets the IsAbstract.
        /// </summary>
        public bool IsAbstract { get => isAbstract; set => isAbstract = value; }
        /// <summary>
        /// InheritedMembership and, below, InheritedFeature are stored as sent and are not computed
        /// from OwnedSpecialization. They keep their contents even if the specializations change
        /// afterwards.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> inheritedMembership = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the InheritedMembership.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> InheritedMembership { get => inheritedMembership; set => inheritedMembership = value; }
        private System.Collections.Generic.IEnumerable<Identity> endFeature = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the EndFeature.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> EndFeature { get => endFeature; set => endFeature = value; }
        private System.Collections.Generic.IEnumerable<Identity> ownedEndFeature = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the OwnedEndFeature.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedEndFeature { get => ownedEndFeature; set => ownedEndFeature = value; }
        private bool isSufficient;
        /// <summary>
        /// Gets or sets the IsSufficient.
        /// </summary>
        public bool IsSufficient { get => isSufficient; set => isSufficient = value; }
        private Identity ownedConjugator;
        /// <summary>
        /// Gets or sets the OwnedConjugator.
        /// </summary>
        public Identity OwnedConjugator { get => ownedConjugator; set => ownedConjugator = value; }
        /// <summary>
        /// IsConjugated and OwnedConjugator are independent fields. Setting the flag neither
        /// creates nor clears the conjugator link, so a producer has to set both to keep them
        /// consistent.
        /// </summary>
        private bool isConjugated;
        /// <summary>
        /// Gets or sets the IsConjugated.
        /// </summary>
        public bool IsConjugated { get => isConjugated; set => isConjugated = value; }
        private System.Collections.Generic.IEnumerable<Identity> inheritedFeature = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the InheritedFeature.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> InheritedFeature { get => inheritedFeature; set => inheritedFeature = value; }
        /// <summary>
        /// Multiplicity is a single Identity reference, not a numeric range or count held on this
        /// object.
        /// </summary>
        private Identity multiplicity;
        /// <summary>
        /// Gets or sets the Multiplicity.
        /// </summary>
        public Identity Multiplicity { get => multiplicity; set => multiplicity = value; }
        private System.Collections.Generic.IEnumerable<Identity> unioningType = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the UnioningType.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> UnioningType { get => unioningType; set => unioningType = value; }
        private System.Collections.Generic.IEnumerable<Identity> ownedIntersecting = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the OwnedIntersecting.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedIntersecting { get => ownedIntersecting; set => ownedIntersecting = value; }
        private System.Collections.Generic.IEnumerable<Identity> intersectingType = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the IntersectingType.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> IntersectingType { get => intersectingType; set => intersectingType = value; }
        private System.Collections.Generic.IEnumerable<Identity> ownedUnioning = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the OwnedUnioning.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedUnioning { get => ownedUnioning; set => ownedUnioning = value; }
        private System.Collections.Generic.IEnumerable<Identity> ownedDisjoining = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the OwnedDisjoining.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedDisjoining { get => ownedDisjoining; set => ownedDisjoining = value; }
        private System.Collections.Generic.IEnumerable<Identity> featureMembership = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the FeatureMembership.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> FeatureMembership { get => featureMembership; set => featureMembership = value; }
        private System.Collections.Generic.IEnumerable<Identity> differencingType = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the DifferencingType.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> DifferencingType { get => differencingType; set => differencingType = value; }
        private System.Collections.Generic.IEnumerable<Identity> ownedDifferencing = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the OwnedDifferencing.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedDifferencing { get => ownedDifferencing; set => ownedDifferencing = value; }
        private System.Collections.Generic.IEnumerable<Identity> directedFeature = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the DirectedFeature.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> DirectedFeature { get => directedFeature; set => directedFeature = value; }
        /// <summary>
        /// Membership, OwnedMembership and ImportedMembership are each kept as sent. No union or
        /// containment rule is enforced between them.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> membership = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the Membership.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Membership { get => membership; set => membership = value; }
        private System.Collections.Generic.IEnumerable<Identity> ownedImport = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the OwnedImport.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedImport { get => ownedImport; set => ownedImport = value; }
        /// <summary>
        /// Member and OwnedMember follow the same rule: assigning one leaves the other untouched.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> member = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the Member.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Member { get => member; set => member = value; }
        private System.Collections.Generic.IEnumerable<Identity> ownedMember = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the OwnedMember.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedMember { get => ownedMember; set => ownedMember = value; }
        private System.Collections.Generic.IEnumerable<Identity> ownedMembership = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the OwnedMembership.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedMembership { get => ownedMembership; set => ownedMembership = value; }
        private System.Collections.Generic.IEnumerable<Identity> importedMembership = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the ImportedMembership.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> ImportedMembership { get => importedMembership; set => importedMembership = value; }
        /// <summary>
        /// OwningMembership, OwningRelationship, OwningNamespace and Owner are four independent
        /// fields. Changing one leaves the other three as they were.
        /// </summary>
        private Identity owningMembership;
        /// <summary>
        /// Gets or sets the OwningMembership.
        /// </summary>
        public Identity OwningMembership { get => owningMembership; set => owningMembership = value; }
        private Identity owningRelationship;
        /// <summary>
        /// Gets or sets the OwningRelationship.
        /// </summary>
        public Identity OwningRelationship { get => owningRelationship; set => owningRelationship = value; }
        private Identity owningNamespace;
        /// <summary>
        /// Gets or sets the OwningNamespace.
        /// </summary>
        public Identity OwningNamespace { get => owningNamespace; set => owningNamespace = value; }
        /// <summary>
        /// A new instance has a null ElementId until one is assigned. This is the only identifier
        /// held as a plain string rather than an Identity.
        /// </summary>
        private string elementId;
        /// <summary>
        /// Gets or sets the ElementId.
        /// </summary>
        public string ElementId { get => elementId; set => elementId = value; }
        private System.Collections.Generic.IEnumerable<Identity> ownedRelationship = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the OwnedRelationship.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship { get => ownedRelationship; set => ownedRelationship = value; }
        /// <summary>
        /// Owner is not derived from OwningRelationship here. OwnedElement is likewise not derived
        /// from OwnedRelationship.
        /// </summary>
        private Identity owner;
        /// <summary>
        /// Gets or sets the Owner.
        /// </summary>
        public Identity Owner { get => owner; set => owner = value; }
        private System.Collections.Generic.IEnumerable<Identity> ownedElement = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the OwnedElement.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedElement { get => ownedElement; set => ownedElement = value; }
        private System.Collections.Generic.IEnumerable<Identity> documentation = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the Documentation.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Documentation { get => documentation; set => documentation = value; }
        private System.Collections.Generic.IEnumerable<Identity> ownedAnnotation = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the OwnedAnnotation.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation { get => ownedAnnotation; set => ownedAnnotation = value; }
        private System.Collections.Generic.IEnumerable<Identity> textualRepresentation = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the TextualRepresentation.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation { get => textualRepresentation; set => textualRepresentation = value; }
        /// <summary>
        /// AliasIds holds plain strings, unlike the Identity lists around it. Like them, it starts
        /// empty and becomes null if null is assigned.
        /// </summary>
        private System.Collections.Generic.IEnumerable<string> aliasIds = System.Linq.Enumerable.Empty<string>();
        /// <summary>
        /// Gets or sets the AliasIds.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> AliasIds { get => aliasIds; set => aliasIds = value; }
        /// <summary>
        /// DeclaredShortName and ShortName are separate fields. Setting one does not copy its value
        /// into the other.
        /// </summary>
        private string declaredShortName;
        /// <summary>
        /// Gets or sets the DeclaredShortName.
        /// </summary>
        public string DeclaredShortName { get => declaredShortName; set => declaredShortName = value; }
        /// <summary>
        /// DeclaredName and Name are also independent. A receiver comparing them sees only what the
        /// sender put in each.
        /// </summary>
        private string declaredName;
        /// <summary>
        /// Gets or sets the DeclaredName.
        /// </summary>
        public string DeclaredName { get => declaredName; set => declaredName = value; }
        private string shortName;
        /// <summary>
        /// Gets or sets the ShortName.
        /// </summary>
        public string ShortName { get => shortName; set => shortName = value; }
        private string name;
        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        public string Name { get => name; set => name = value; }
        /// <summary>
        /// QualifiedName is stored text and is not built from Name or OwningNamespace. Changing
        /// either of those on this object leaves it holding the old value.
        /// </summary>
        private string qualifiedName;
        /// <summary>
        /// Gets or sets the QualifiedName.
        /// </summary>
        public string QualifiedName { get => qualifiedName; set => qualifiedName = value; }
        private bool isImpliedIncluded;
        /// <summary>
        /// Gets or sets the IsImpliedIncluded.
        /// </summary>
        public bool IsImpliedIncluded { get => isImpliedIncluded; set => isImpliedIncluded = value; }
        private bool isLibraryElement;
        /// <summary>
        /// Gets or sets the IsLibraryElement.
        /// </summary>
        public bool IsLibraryElement { get => isLibraryElement; set => isLibraryElement = value; }
        private bool mayTimeVary;
        /// <summary>
        /// Gets or sets the MayTimeVary.
        /// </summary>
        public bool MayTimeVary { get => mayTimeVary; set => mayTimeVary = value; }
        private bool isReference;
        /// <summary>
        /// Gets or sets the IsReference.
        /// </summary>
        public bool IsReference { get => isReference; set => isReference = value; }
        /// <summary>
        /// Variant and VariantMembership are not tied to IsVariation. A false flag with a non-empty
        /// list is stored without complaint.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> variant = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the Variant.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Variant { get => variant; set => variant = value; }
        private System.Collections.Generic.IEnumerable<Identity> variantMembership = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the VariantMembership.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> VariantMembership { get => variantMembership; set => variantMembership = value; }
        /// <summary>
        /// OwningDefinition and OwningUsage can both be set at once; nothing here makes them
        /// mutually exclusive.
        /// </summary>
        private Identity owningDefinition;
        /// <summary>
        /// Gets or sets the OwningDefinition.
        /// </summary>
        public Identity OwningDefinition { get => owningDefinition; set => owningDefinition = value; }
        private Identity owningUsage;
        /// <summary>
        /// Gets or sets the OwningUsage.
        /// </summary>
        public Identity OwningUsage { get => owningUsage; set => owningUsage = value; }
        /// <summary>
        /// Definition, ActionDefinition, OccurrenceDefinition and Behavior are separate sequences.
        /// The class does not keep any one of them a copy or subset of another.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> definition = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the Definition.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Definition { get => definition; set => definition = value; }
        private System.Collections.Generic.IEnumerable<Identity> usage = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the Usage.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Usage { get => usage; set => usage = value; }
        private System.Collections.Generic.IEnumerable<Identity> directedUsage = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the DirectedUsage.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> DirectedUsage { get => directedUsage; set => directedUsage = value; }
        /// <summary>
        /// Each Nested list from here down is stored on its own. An Identity placed in NestedPart
        /// is not also added to NestedUsage, Usage or OwnedFeature by this class.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedUsage = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the NestedUsage.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedUsage { get => nestedUsage; set => nestedUsage = value; }
        private System.Collections.Generic.IEnumerable<Identity> nestedReference = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the NestedReference.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedReference { get => nestedReference; set => nestedReference = value; }
        private System.Collections.Generic.IEnumerable<Identity> nestedAttribute = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the NestedAttribute.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedAttribute { get => nestedAttribute; set => nestedAttribute = value; }
        private System.Collections.Generic.IEnumerable<Identity> nestedEnumeration = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the NestedEnumeration.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedEnumeration { get => nestedEnumeration; set => nestedEnumeration = value; }
        private System.Collections.Generic.IEnumerable<Identity> nestedOccurrence = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the NestedOccurrence.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedOccurrence { get => nestedOccurrence; set => nestedOccurrence = value; }
        private System.Collections.Generic.IEnumerable<Identity> nestedItem = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the NestedItem.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedItem { get => nestedItem; set => nestedItem = value; }
        private System.Collections.Generic.IEnumerable<Identity> nestedPart = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the NestedPart.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedPart { get => nestedPart; set => nestedPart = value; }
        private System.Collections.Generic.IEnumerable<Identity> nestedPort = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the NestedPort.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedPort { get => nestedPort; set => nestedPort = value; }
        private System.Collections.Generic.IEnumerable<Identity> nestedConnection = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the NestedConnection.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedConnection { get => nestedConnection; set => nestedConnection = value; }
        private System.Collections.Generic.IEnumerable<Identity> nestedFlow = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the NestedFlow.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedFlow { get => nestedFlow; set => nestedFlow = value; }
        private System.Collections.Generic.IEnumerable<Identity> nestedInterface = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the NestedInterface.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedInterface { get => nestedInterface; set => nestedInterface = value; }
        private System.Collections.Generic.IEnumerable<Identity> nestedAllocation = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the NestedAllocation.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedAllocation { get => nestedAllocation; set => nestedAllocation = value; }
        private System.Collections.Generic.IEnumerable<Identity> nestedAction = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the NestedAction.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedAction { get => nestedAction; set => nestedAction = value; }
        private System.Collections.Generic.IEnumerable<Identity> nestedState = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the NestedState.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedState { get => nestedState; set => nestedState = value; }
        private System.Collections.Generic.IEnumerable<Identity> nestedTransition = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the NestedTransition.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedTransition { get => nestedTransition; set => nestedTransition = value; }
        private System.Collections.Generic.IEnumerable<Identity> nestedCalculation = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the NestedCalculation.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedCalculation { get => nestedCalculation; set => nestedCalculation = value; }
        private System.Collections.Generic.IEnumerable<Identity> nestedConstraint = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the NestedConstraint.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedConstraint { get => nestedConstraint; set => nestedConstraint = value; }
        private System.Collections.Generic.IEnumerable<Identity> nestedRequirement = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the NestedRequirement.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedRequirement { get => nestedRequirement; set => nestedRequirement = value; }
        private System.Collections.Generic.IEnumerable<Identity> nestedConcern = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the NestedConcern.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedConcern { get => nestedConcern; set => nestedConcern = value; }
        private System.Collections.Generic.IEnumerable<Identity> nestedCase = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the NestedCase.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedCase { get => nestedCase; set => nestedCase = value; }
        private System.Collections.Generic.IEnumerable<Identity> nestedAnalysisCase = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the NestedAnalysisCase.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedAnalysisCase { get => nestedAnalysisCase; set => nestedAnalysisCase = value; }
        private System.Collections.Generic.IEnumerable<Identity> nestedVerificationCase = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the NestedVerificationCase.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedVerificationCase { get => nestedVerificationCase; set => nestedVerificationCase = value; }
        private System.Collections.Generic.IEnumerable<Identity> nestedUseCase = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the NestedUseCase.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedUseCase { get => nestedUseCase; set => nestedUseCase = value; }
        private System.Collections.Generic.IEnumerable<Identity> nestedView = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the NestedView.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedView { get => nestedView; set => nestedView = value; }
        private System.Collections.Generic.IEnumerable<Identity> nestedViewpoint = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the NestedViewpoint.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedViewpoint { get => nestedViewpoint; set => nestedViewpoint = value; }
        private System.Collections.Generic.IEnumerable<Identity> nestedRendering = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the NestedRendering.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedRendering { get => nestedRendering; set => nestedRendering = value; }
        private System.Collections.Generic.IEnumerable<Identity> nestedMetadata = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Gets or sets the NestedMetadata.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedMetadata { get => nestedMetadata; set => nestedMetadata = value; }
        private bool isVariation;
        /// <summary>
        /// Gets or sets the IsVariation.
        /// </summary>
        public bool IsVariation { get => isVariation; set => isVariation = value; }
        /// <summary>
        /// BodyAction holds one Identity rather than a list, so at most one body can be carried. An
        /// unset body reads as default(Identity).
        /// </summary>
        private Identity bodyAction;
        /// <summary>
        /// Gets or sets the BodyAction.
        /// </summary>
        public Identity BodyAction { get => bodyAction; set => bodyAction = value; }
    }
}
