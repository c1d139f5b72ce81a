/*
 * Holds a flat, mutable set of values describing one model element for transfer, with no behavior
 * beyond storing and returning what is assigned. Every property is a plain get/set pair over its
 * own private field, so properties share no state and can be set in any order. References to other
 * elements are kept as Identity values, either singly or as sequences, while flags are bools and
 * names are strings. Sequence-valued members start as empty sequences, so a newly built instance
 * can be enumerated member by member without any setup.
 */
#nullable enable

using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// The class declares no constructor, so instances come from the default constructor and are
    /// filled through the property setters or an object initializer.
    /// </summary>
    public class DtoMetadataFeature : IDtoBase
    {
        /// <summary>
        /// Enumerable.Empty returns a shared empty instance, so this default allocates nothing per
        /// object. The setter stores the given sequence without copying it. Later changes to a
        /// mutable collection the caller passed in show through this property, and an assigned
        /// deferred LINQ query is re-run each time it is enumerated.
        /// </summary>
        private IEnumerable<Identity> annotatedElement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> AnnotatedElement { get => annotatedElement; set => annotatedElement = value; }
        private IEnumerable<Identity> ownedAnnotatingRelationship = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotatingRelationship { get => ownedAnnotatingRelationship; set => ownedAnnotatingRelationship = value; }
        /// <summary>
        /// Single references have no initializer and keep their type's default value until
        /// assigned, unlike the sequence members, which start empty.
        /// </summary>
        private Identity owningAnnotatingRelationship;
        public Identity OwningAnnotatingRelationship { get => owningAnnotatingRelationship; set => owningAnnotatingRelationship = value; }
        private IEnumerable<Identity> annotation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Annotation { get => annotation; set => annotation = value; }
        private Identity owningType;
        public Identity OwningType { get => owningType; set => owningType = value; }
        /// <summary>
        /// Bool flags default to false, so an unset flag reads the same as one explicitly set to
        /// false, and a reader cannot tell the two apart.
        /// </summary>
        private bool isUnique;
        public bool IsUnique { get => isUnique; set => isUnique = value; }
        private bool isOrdered;
        public bool IsOrdered { get => isOrdered; set => isOrdered = value; }
        private IEnumerable<Identity> type = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Type { get => type; set => type = value; }
        private IEnumerable<Identity> ownedRedefinition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRedefinition { get => ownedRedefinition; set => ownedRedefinition = value; }
        private IEnumerable<Identity> ownedSubsetting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSubsetting { get => ownedSubsetting; set => ownedSubsetting = value; }
        /// <summary>
        /// OwningFeatureMembership holds one Identity while OwnedFeatureMembership further down
        /// holds a sequence, so assigning one to the other will not compile without converting.
        /// </summary>
        private Identity owningFeatureMembership;
        public Identity OwningFeatureMembership { get => owningFeatureMembership; set => owningFeatureMembership = value; }
        private bool isComposite;
        public bool IsComposite { get => isComposite; set => isComposite = value; }
        private bool isEnd;
        public bool IsEnd { get => isEnd; set => isEnd = value; }
        private Identity endOwningType;
        public Identity EndOwningType { get => endOwningType; set => endOwningType = value; }
        private IEnumerable<Identity> ownedTyping = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedTyping { get => ownedTyping; set => ownedTyping = value; }
        private IEnumerable<Identity> featuringType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> FeaturingType { get => featuringType; set => featuringType = value; }
        private IEnumerable<Identity> ownedTypeFeaturing = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedTypeFeaturing { get => ownedTypeFeaturing; set => ownedTypeFeaturing = value; }
        private bool isDerived;
        public bool IsDerived { get => isDerived; set => isDerived = value; }
        /// <summary>
        /// ChainingFeature and OwnedFeatureChaining are separate fields; nothing here keeps their
        /// contents or order in step.
        /// </summary>
        private IEnumerable<Identity> chainingFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ChainingFeature { get => chainingFeature; set => chainingFeature = value; }
        private IEnumerable<Identity> ownedFeatureInverting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureInverting { get => ownedFeatureInverting; set => ownedFeatureInverting = value; }
        private IEnumerable<Identity> ownedFeatureChaining = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureChaining { get => ownedFeatureChaining; set => ownedFeatureChaining = value; }
        private bool isPortion;
        public bool IsPortion { get => isPortion; set => isPortion = value; }
        private bool isVariable;
        public bool IsVariable { get => isVariable; set => isVariable = value; }
        private bool isConstant;
        public bool IsConstant { get => isConstant; set => isConstant = value; }
        /// <summary>
        /// OwnedReferenceSubsetting holds one Identity whereas OwnedSubsetting above holds many;
        /// the two are independent and nothing here keeps them consistent.
        /// </summary>
        private Identity ownedReferenceSubsetting;
        public Identity OwnedReferenceSubsetting { get => ownedReferenceSubsetting; set => ownedReferenceSubsetting = value; }
        private Identity featureTarget;
        public Identity FeatureTarget { get => featureTarget; set => featureTarget = value; }
        private Identity crossFeature;
        public Identity CrossFeature { get => crossFeature; set => crossFeature = value; }
        /// <summary>
        /// Direction keeps the default value of FeatureDirectionKind until assigned; no value is
        /// chosen for it here.
        /// </summary>
        private FeatureDirectionKind direction;
        public FeatureDirectionKind Direction { get => direction; set => direction = value; }
        private Identity ownedCrossSubsetting;
        public Identity OwnedCrossSubsetting { get => ownedCrossSubsetting; set => ownedCrossSubsetting = value; }
        private Identity owningMembership;
        public Identity OwningMembership { get => owningMembership; set => owningMembership = value; }
        private Identity owningRelationship;
        public Identity OwningRelationship { get => owningRelationship; set => owningRelationship = value; }
        private Identity owningNamespace;
        public Identity OwningNamespace { get => owningNamespace; set => owningNamespace = value; }
        /// <summary>
        /// ElementId is stored exactly as given, with no format, emptiness or uniqueness check.
        /// </summary>
        private string elementId;
        public string ElementId { get => elementId; set => elementId = value; }
        /// <summary>
        /// OwnedRelationship, Owner and OwnedElement are stored separately, so setting one never
        /// updates the others.
        /// </summary>
        private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRelationship { get => ownedRelationship; set => ownedRelationship = value; }
        private Identity owner;
        public Identity Owner { get => owner; set => owner = value; }
        private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedElement { get => ownedElement; set => ownedElement = value; }
        private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation { get => documentation; set => documentation = value; }
        private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation { get => ownedAnnotation; set => ownedAnnotation = value; }
        private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation { get => textualRepresentation; set => textualRepresentation = value; }
        /// <summary>
        /// AliasIds is the one sequence of strings rather than Identity values, and it too defaults
        /// to an empty sequence.
        /// </summary>
        private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
        public IEnumerable<string> AliasIds { get => aliasIds; set => aliasIds = value; }
        /// <summary>
        /// The declared and plain name pairs are separate fields. Nothing here derives Name from
        /// DeclaredName or ShortName from DeclaredShortName, so a producer must set each one it
        /// wants filled.
        /// </summary>
        private string declaredShortName;
        public string DeclaredShortName { get => declaredShortName; set => declaredShortName = value; }
        private string declaredName;
        public string DeclaredName { get => declaredName; set => declaredName = value; }
        private string shortName;
        public string ShortName { get => shortName; set => shortName = value; }
        private string name;
        public string Name { get => name; set => name = value; }
        /// <summary>
        /// QualifiedName is stored as supplied; this class does not build it from OwningNamespace
        /// or Name.
        /// </summary>
        private string qualifiedName;
        public string QualifiedName { get => qualifiedName; set => qualifiedName = value; }
        private bool isImpliedIncluded;
        public bool IsImpliedIncluded { get => isImpliedIncluded; set => isImpliedIncluded = value; }
        private bool isLibraryElement;
        public bool IsLibraryElement { get => isLibraryElement; set => isLibraryElement = value; }
        private IEnumerable<Identity> ownedSpecialization = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSpecialization { get => ownedSpecialization; set => ownedSpecialization = value; }
        private IEnumerable<Identity> ownedFeatureMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureMembership { get => ownedFeatureMembership; set => ownedFeatureMembership = value; }
        private IEnumerable<Identity> feature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Feature { get => feature; set => feature = value; }
        private IEnumerable<Identity> ownedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeature { get => ownedFeature; set => ownedFeature = value; }
        /// <summary>
        /// Input, Output and DirectedFeature are independent sequences with no link to Direction,
        /// so setting Direction changes none of them.
        /// </summary>
        private IEnumerable<Identity> input = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Input { get => input; set => input = value; }
        private IEnumerable<Identity> output = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Output { get => output; set => output = value; }
        private bool isAbstract;
        public bool IsAbstract { get => isAbstract; set => isAbstract = value; }
        /// <summary>
        /// InheritedMembership is a stored sequence, not computed from OwnedSpecialization or
        /// Membership; its contents are whatever the producer assigned.
        /// </summary>
        private IEnumerable<Identity> inheritedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> InheritedMembership { get => inheritedMembership; set => inheritedMembership = value; }
        private IEnumerable<Identity> endFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> EndFeature { get => endFeature; set => endFeature = value; }
        private IEnumerable<Identity> ownedEndFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedEndFeature { get => ownedEndFeature; set => ownedEndFeature = value; }
        private bool isSufficient;
        public bool IsSufficient { get => isSufficient; set => isSufficient = value; }
        /// <summary>
        /// OwnedConjugator and IsConjugated are independent, so setting one leaves the other
        /// unchanged.
        /// </summary>
        private Identity ownedConjugator;
        public Identity OwnedConjugator { get => ownedConjugator; set => ownedConjugator = value; }
        private bool isConjugated;
        public bool IsConjugated { get => isConjugated; set => isConjugated = value; }
        /// <summary>
        /// InheritedFeature, like InheritedMembership, is assigned rather than derived from Feature
        /// or OwnedFeature.
        /// </summary>
        private IEnumerable<Identity> inheritedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> InheritedFeature { get => inheritedFeature; set => inheritedFeature = value; }
        private Identity multiplicity;
        public Identity Multiplicity { get => multiplicity; set => multiplicity = value; }
        /// <summary>
        /// Each set-style relation here has a pair of sequences, such as UnioningType and
        /// OwnedUnioning. Nothing checks that the two lists of a pair match in count or content.
        /// </summary>
        private IEnumerable<Identity> unioningType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> UnioningType { get => unioningType; set => unioningType = value; }
        private IEnumerable<Identity> ownedIntersecting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedIntersecting { get => ownedIntersecting; set => ownedIntersecting = value; }
        private IEnumerable<Identity> intersectingType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> IntersectingType { get => intersectingType; set => intersectingType = value; }
        private IEnumerable<Identity> ownedUnioning = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedUnioning { get => ownedUnioning; set => ownedUnioning = value; }
        private IEnumerable<Identity> ownedDisjoining = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDisjoining { get => ownedDisjoining; set => ownedDisjoining = value; }
        private IEnumerable<Identity> featureMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> FeatureMembership { get => featureMembership; set => featureMembership = value; }
        private IEnumerable<Identity> differencingType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DifferencingType { get => differencingType; set => differencingType = value; }
        private IEnumerable<Identity> ownedDifferencing = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDifferencing { get => ownedDifferencing; set => ownedDifferencing = value; }
        private IEnumerable<Identity> directedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedFeature { get => directedFeature; set => directedFeature = value; }
        /// <summary>
        /// Membership, OwnedMembership, ImportedMembership, Member and OwnedMember are all stored
        /// independently. For example, adding an entry to ImportedMembership does not add it to
        /// Membership.
        /// </summary>
        private IEnumerable<Identity> membership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Membership { get => membership; set => membership = value; }
        private IEnumerable<Identity> ownedImport = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedImport { get => ownedImport; set => ownedImport = value; }
        private IEnumerable<Identity> member = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Member { get => member; set => member = value; }
        private IEnumerable<Identity> ownedMember = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMember { get => ownedMember; set => ownedMember = value; }
        private IEnumerable<Identity> ownedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMembership { get => ownedMembership; set => ownedMembership = value; }
        private IEnumerable<Identity> importedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ImportedMembership { get => importedMembership; set => importedMembership = value; }
        /// <summary>
        /// Metaclass is a single Identity like the other single references and keeps its default
        /// value until assigned.
        /// </summary>
        private Identity metaclass;
        public Identity Metaclass { get => metaclass; set => metaclass = value; }
    }
}
