/*
 * Holds a multiplicity range as a passive record of values: each public property reads and writes
 * its own private backing field, with no validation, no derived values and no events.
 * Sequence-valued properties start as empty sequences, while the others keep their type's default
 * (false, null or the default Identity) until a caller assigns them. No property reads or updates
 * another, so callers must keep related properties consistent themselves. No constructor is
 * declared, so instances are built with the implicit parameterless constructor and filled through
 * setters or an object initializer.
 */
using MelteBex.DataModels.MySysML2.DTO;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Implements IDtoBase but adds no methods of its own here. An object initializer such as new
    /// DtoMultiplicityRange { ElementId = id, IsUnique = true } is enough to populate it, since
    /// nothing else runs at construction time.
    /// </summary>
    public class DtoMultiplicityRange : IDtoBase
    {
        /// <summary>
        /// Single-valued reference that holds the default Identity until assigned; the setter
        /// accepts any value without checking it against other properties.
        /// </summary>
        Identity owningType;
        public Identity OwningType
        {
            get { return owningType; }
            set { owningType = value; }
        }
        /// <summary>
        /// Boolean flags such as this one read false until set, and nothing in the class consults
        /// them, so setting one changes no other property.
        /// </summary>
        bool isUnique;
        public bool IsUnique
        {
            get { return isUnique; }
            set { isUnique = value; }
        }
        bool isOrdered;
        public bool IsOrdered
        {
            get { return isOrdered; }
            set { isOrdered = value; }
        }
        /// <summary>
        /// Starting every Identity sequence as an empty enumerable means a fresh instance can be
        /// enumerated without a null check; for example, Type.Count() is 0 before any assignment.
        /// The setter still accepts null, and after that the getter returns null and enumerating it
        /// throws.
        /// </summary>
        System.Collections.Generic.IEnumerable<Identity> type = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Type
        {
            get { return type; }
            // The setter keeps the caller's reference rather than copying it. If a List is passed
            // and later modified, Type shows the change. If a deferred LINQ query is passed, each
            // enumeration runs that query again.
            set { type = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> ownedRedefinition = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedRedefinition
        {
            get { return ownedRedefinition; }
            set { ownedRedefinition = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> ownedSubsetting = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedSubsetting
        {
            get { return ownedSubsetting; }
            set { ownedSubsetting = value; }
        }
        /// <summary>
        /// Stored separately from the OwnedFeatureMembership sequence further down; assigning one
        /// does not fill or clear the other.
        /// </summary>
        Identity owningFeatureMembership;
        public Identity OwningFeatureMembership
        {
            get { return owningFeatureMembership; }
            set { owningFeatureMembership = value; }
        }
        bool isComposite;
        public bool IsComposite
        {
            get { return isComposite; }
            set { isComposite = value; }
        }
        /// <summary>
        /// IsEnd and EndOwningType are unrelated fields, so IsEnd can be true while EndOwningType
        /// still holds its default, or the reverse.
        /// </summary>
        bool isEnd;
        public bool IsEnd
        {
            get { return isEnd; }
            set { isEnd = value; }
        }
        Identity endOwningType;
        public Identity EndOwningType
        {
            get { return endOwningType; }
            set { endOwningType = value; }
        }
        /// <summary>
        /// OwnedTyping and Type are kept apart; adding a typing here leaves Type unchanged unless
        /// the caller sets it too.
        /// </summary>
        System.Collections.Generic.IEnumerable<Identity> ownedTyping = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedTyping
        {
            get { return ownedTyping; }
            set { ownedTyping = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> featuringType = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> FeaturingType
        {
            get { return featuringType; }
            set { featuringType = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> ownedTypeFeaturing = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedTypeFeaturing
        {
            get { return ownedTypeFeaturing; }
            set { ownedTypeFeaturing = value; }
        }
        bool isDerived;
        public bool IsDerived
        {
            get { return isDerived; }
            set { isDerived = value; }
        }
        /// <summary>
        /// ChainingFeature is not derived from OwnedFeatureChaining; both start empty and change
        /// only through their own setters.
        /// </summary>
        System.Collections.Generic.IEnumerable<Identity> chainingFeature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> ChainingFeature
        {
            get { return chainingFeature; }
            set { chainingFeature = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> ownedFeatureInverting = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureInverting
        {
            get { return ownedFeatureInverting; }
            set { ownedFeatureInverting = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> ownedFeatureChaining = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureChaining
        {
            get { return ownedFeatureChaining; }
            set { ownedFeatureChaining = value; }
        }
        bool isPortion;
        public bool IsPortion
        {
            get { return isPortion; }
            set { isPortion = value; }
        }
        bool isVariable;
        public bool IsVariable
        {
            get { return isVariable; }
            set { isVariable = value; }
        }
        /// <summary>
        /// IsConstant and IsVariable are independent booleans, so any combination of the two,
        /// including both true, can be stored.
        /// </summary>
        bool isConstant;
        public bool IsConstant
        {
            get { return isConstant; }
            set { isConstant = value; }
        }
        Identity ownedReferenceSubsetting;
        public Identity OwnedReferenceSubsetting
        {
            get { return ownedReferenceSubsetting; }
            set { ownedReferenceSubsetting = value; }
        }
        Identity featureTarget;
        public Identity FeatureTarget
        {
            get { return featureTarget; }
            set { featureTarget = value; }
        }
        Identity crossFeature;
        public Identity CrossFeature
        {
            get { return crossFeature; }
            set { crossFeature = value; }
        }
        /// <summary>
        /// Until assigned, this holds default(FeatureDirectionKind), which for any enum is the
        /// underlying value 0, whether or not a named member has that value.
        /// </summary>
        FeatureDirectionKind direction;
        public FeatureDirectionKind Direction
        {
            get { return direction; }
            set { direction = value; }
        }
        Identity ownedCrossSubsetting;
        public Identity OwnedCrossSubsetting
        {
            get { return ownedCrossSubsetting; }
            set { ownedCrossSubsetting = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> ownedSpecialization = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedSpecialization
        {
            get { return ownedSpecialization; }
            set { ownedSpecialization = value; }
        }
        /// <summary>
        /// Starts empty like the other sequences and is not compared with OwningFeatureMembership
        /// or FeatureMembership.
        /// </summary>
        System.Collections.Generic.IEnumerable<Identity> ownedFeatureMembership = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureMembership
        {
            get { return ownedFeatureMembership; }
            set { ownedFeatureMembership = value; }
        }
        /// <summary>
        /// Feature is not assembled from OwnedFeature and InheritedFeature; a caller that sets only
        /// OwnedFeature leaves Feature enumerating zero elements.
        /// </summary>
        System.Collections.Generic.IEnumerable<Identity> feature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Feature
        {
            get { return feature; }
            set { feature = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> ownedFeature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeature
        {
            get { return ownedFeature; }
            set { ownedFeature = value; }
        }
        /// <summary>
        /// Input and Output are plain sequences that are not computed from Direction, so setting
        /// Direction alone leaves both empty.
        /// </summary>
        System.Collections.Generic.IEnumerable<Identity> input = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Input
        {
            get { return input; }
            set { input = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> output = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Output
        {
            get { return output; }
            set { output = value; }
        }
        bool isAbstract;
        public bool IsAbstract
        {
            get { return isAbstract; }
            set { isAbstract = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> inheritedMembership = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> InheritedMembership
        {
            get { return inheritedMembership; }
            set { inheritedMembership = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> endFeature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> EndFeature
        {
            get { return endFeature; }
            set { endFeature = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> ownedEndFeature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedEndFeature
        {
            get { return ownedEndFeature; }
            set { ownedEndFeature = value; }
        }
        bool isSufficient;
        public bool IsSufficient
        {
            get { return isSufficient; }
            set { isSufficient = value; }
        }
        /// <summary>
        /// OwnedConjugator and IsConjugated are stored separately; assigning a conjugator leaves
        /// IsConjugated false until it is set explicitly.
        /// </summary>
        Identity ownedConjugator;
        public Identity OwnedConjugator
        {
            get { return ownedConjugator; }
            set { ownedConjugator = value; }
        }
        bool isConjugated;
        public bool IsConjugated
        {
            get { return isConjugated; }
            set { isConjugated = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> inheritedFeature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> InheritedFeature
        {
            get { return inheritedFeature; }
            set { inheritedFeature = value; }
        }
        /// <summary>
        /// Single-valued reference that starts at the default Identity; nothing here links it to
        /// LowerBound, UpperBound or Bound.
        /// </summary>
        Identity multiplicity;
        public Identity Multiplicity
        {
            get { return multiplicity; }
            set { multiplicity = value; }
        }
        /// <summary>
        /// The unioning, intersecting and differencing sequences, both owned and referenced, each
        /// have their own field, and none is derived from another.
        /// </summary>
        System.Collections.Generic.IEnumerable<Identity> unioningType = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> UnioningType
        {
            get { return unioningType; }
            set { unioningType = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> ownedIntersecting = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedIntersecting
        {
            get { return ownedIntersecting; }
            set { ownedIntersecting = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> intersectingType = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> IntersectingType
        {
            get { return intersectingType; }
            set { intersectingType = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> ownedUnioning = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedUnioning
        {
            get { return ownedUnioning; }
            set { ownedUnioning = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> ownedDisjoining = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedDisjoining
        {
            get { return ownedDisjoining; }
            set { ownedDisjoining = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> featureMembership = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> FeatureMembership
        {
            get { return featureMembership; }
            set { featureMembership = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> differencingType = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> DifferencingType
        {
            get { return differencingType; }
            set { differencingType = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> ownedDifferencing = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedDifferencing
        {
            get { return ownedDifferencing; }
            set { ownedDifferencing = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> directedFeature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> DirectedFeature
        {
            get { return directedFeature; }
            set { directedFeature = value; }
        }
        /// <summary>
        /// Membership is not the union of OwnedMembership and ImportedMembership; each of the three
        /// changes only when its own setter is called.
        /// </summary>
        System.Collections.Generic.IEnumerable<Identity> membership = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Membership
        {
            get { return membership; }
            set { membership = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> ownedImport = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedImport
        {
            get { return ownedImport; }
            set { ownedImport = value; }
        }
        /// <summary>
        /// Member and OwnedMember are likewise independent, so setting OwnedMember does not add
        /// anything to Member.
        /// </summary>
        System.Collections.Generic.IEnumerable<Identity> member = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Member
        {
            get { return member; }
            set { member = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> ownedMember = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedMember
        {
            get { return ownedMember; }
            set { ownedMember = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> ownedMembership = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedMembership
        {
            get { return ownedMembership; }
            set { ownedMembership = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> importedMembership = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> ImportedMembership
        {
            get { return importedMembership; }
            set { importedMembership = value; }
        }
        Identity owningMembership;
        public Identity OwningMembership
        {
            get { return owningMembership; }
            set { owningMembership = value; }
        }
        Identity owningRelationship;
        public Identity OwningRelationship
        {
            get { return owningRelationship; }
            set { owningRelationship = value; }
        }
        /// <summary>
        /// OwningNamespace, OwningMembership, OwningRelationship and Owner are four separate
        /// references that the class never reconciles with one another.
        /// </summary>
        Identity owningNamespace;
        public Identity OwningNamespace
        {
            get { return owningNamespace; }
            set { owningNamespace = value; }
        }
        /// <summary>
        /// Null until assigned. The setter accepts null, an empty string or a value repeated on
        /// another instance, because the class checks neither format nor uniqueness.
        /// </summary>
        string elementId;
        public string ElementId
        {
            get { return elementId; }
            set { elementId = value; }
        }
        /// <summary>
        /// OwnedRelationship and OwnedElement start empty and are set independently of the owning
        /// references above.
        /// </summary>
        System.Collections.Generic.IEnumerable<Identity> ownedRelationship = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship
        {
            get { return ownedRelationship; }
            set { ownedRelationship = value; }
        }
        Identity owner;
        public Identity Owner
        {
            get { return owner; }
            set { owner = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> ownedElement = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedElement
        {
            get { return ownedElement; }
            set { ownedElement = value; }
        }
        /// <summary>
        /// Documentation, OwnedAnnotation and TextualRepresentation are separate sequences; none of
        /// them is filtered from OwnedElement or OwnedRelationship.
        /// </summary>
        System.Collections.Generic.IEnumerable<Identity> documentation = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Documentation
        {
            get { return documentation; }
            set { documentation = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> ownedAnnotation = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation
        {
            get { return ownedAnnotation; }
            set { ownedAnnotation = value; }
        }
        System.Collections.Generic.IEnumerable<Identity> textualRepresentation = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation
        {
            get { return textualRepresentation; }
            set { textualRepresentation = value; }
        }
        /// <summary>
        /// Unlike the other collections, this sequence holds strings rather than Identity values.
        /// It starts empty, and the setter stores the given reference as is.
        /// </summary>
        System.Collections.Generic.IEnumerable<string> aliasIds = System.Linq.Enumerable.Empty<string>();
        public System.Collections.Generic.IEnumerable<string> AliasIds
        {
            get { return aliasIds; }
            set { aliasIds = value; }
        }
        /// <summary>
        /// DeclaredShortName and ShortName are stored separately, so ShortName stays null even
        /// after DeclaredShortName is set.
        /// </summary>
        string declaredShortName;
        public string DeclaredShortName
        {
            get { return declaredShortName; }
            set { declaredShortName = value; }
        }
        /// <summary>
        /// Name is not derived from DeclaredName; for example, setting DeclaredName to "r" leaves
        /// Name null until it is assigned too.
        /// </summary>
        string declaredName;
        public string DeclaredName
        {
            get { return declaredName; }
            set { declaredName = value; }
        }
        string shortName;
        public string ShortName
        {
            get { return shortName; }
            set { shortName = value; }
        }
        string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// QualifiedName is not built from OwningNamespace or Name; it holds whatever string was
        /// last assigned, and it is null before that.
        /// </summary>
        string qualifiedName;
        public string QualifiedName
        {
            get { return qualifiedName; }
            set { qualifiedName = value; }
        }
        /// <summary>
        /// IsImpliedIncluded and IsLibraryElement read false until set and affect no other
        /// property.
        /// </summary>
        bool isImpliedIncluded;
        public bool IsImpliedIncluded
        {
            get { return isImpliedIncluded; }
            set { isImpliedIncluded = value; }
        }
        bool isLibraryElement;
        public bool IsLibraryElement
        {
            get { return isLibraryElement; }
            set { isLibraryElement = value; }
        }
        /// <summary>
        /// LowerBound and UpperBound are single references kept apart from the Bound sequence
        /// below.
        /// </summary>
        Identity lowerBound;
        public Identity LowerBound
        {
            get { return lowerBound; }
            set { lowerBound = value; }
        }
        /// <summary>
        /// No ordering or presence rule ties UpperBound to LowerBound. Either can remain at its
        /// default while the other is assigned.
        /// </summary>
        Identity upperBound;
        public Identity UpperBound
        {
            get { return upperBound; }
            set { upperBound = value; }
        }
        /// <summary>
        /// Bound is not filled from LowerBound and UpperBound. After setting LowerBound = a and
        /// UpperBound = b, Bound still enumerates zero elements until the caller assigns a sequence
        /// such as new[] { a, b }.
        /// </summary>
        System.Collections.Generic.IEnumerable<Identity> bound = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Bound
        {
            get { return bound; }
            // Like every setter in this class, this stores the given reference directly, so later
            // changes to a mutable collection passed here show through the getter.
            set { bound = value; }
        }
    }
}
