/*
 * Stores the state of a boolean literal model element as a plain data carrier: flags, names,
 * single references and sequences of references, each behind a read/write property that reads or
 * writes one private backing field. Other elements are referred to only through Identity values,
 * not object references, so nothing in the class resolves, walks or checks them. There is no
 * constructor logic, validation or derived value: every property returns its initial value or
 * whatever a caller last assigned, even where its name suggests it could be computed from another.
 * Sequence fields start as empty sequences and the other fields start at their type's default, so
 * a fresh instance can be enumerated without null checks, but its strings are null until set.
 */
namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Instances are mutable and declare no Equals or GetHashCode override, so two instances
    /// carrying the same ElementId still compare unequal by reference and count as separate keys in
    /// a dictionary or hash set.
    /// </summary>
    public class DtoLiteralBoolean : IDtoBase
    {
        /// <summary>
        /// Single-valued references such as this one hold default(Identity) until a setter runs,
        /// and the class never checks that the referenced element exists or agrees with any
        /// sequence that also mentions it.
        /// </summary>
        private Identity function;
        private Identity result;
        /// <summary>
        /// Boolean flags start at false, so an instance built without setting them reports false
        /// rather than an unknown state; the class cannot tell an unset flag from one a caller
        /// deliberately set to false.
        /// </summary>
        private bool isModelLevelEvaluable;
        /// <summary>
        /// Every sequence field is initialized with Enumerable.Empty, so a freshly constructed
        /// instance can be used with foreach or LINQ without a null check. That holds only until a
        /// caller assigns null through the matching setter.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> behavior = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> parameter = System.Linq.Enumerable.Empty<Identity>();
        private Identity owningType;
        /// <summary>
        /// IsUnique and IsOrdered are two independent flags, so all four combinations are accepted;
        /// neither is derived from the other or from the Type sequence.
        /// </summary>
        private bool isUnique;
        private bool isOrdered;
        private System.Collections.Generic.IEnumerable<Identity> type = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedRedefinition = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedSubsetting = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// OwningFeatureMembership is kept apart from OwningMembership and OwningRelationship
        /// further down; assigning one leaves the others unchanged, so a caller filling this object
        /// must set each related owner reference itself if they are meant to agree.
        /// </summary>
        private Identity owningFeatureMembership;
        /// <summary>
        /// IsComposite, IsEnd, IsDerived, IsPortion, IsVariable and IsConstant are separate stored
        /// flags, and any mix is accepted; for example IsConstant and IsVariable may both be true,
        /// and nothing reconciles them.
        /// </summary>
        private bool isComposite;
        private bool isEnd;
        /// <summary>
        /// endOwningType is not tied to isEnd: setting IsEnd to true does not fill EndOwningType,
        /// and setting EndOwningType does not change IsEnd.
        /// </summary>
        private Identity endOwningType;
        private System.Collections.Generic.IEnumerable<Identity> ownedTyping = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> featuringType = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedTypeFeaturing = System.Linq.Enumerable.Empty<Identity>();
        private bool isDerived;
        private System.Collections.Generic.IEnumerable<Identity> chainingFeature = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureInverting = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureChaining = System.Linq.Enumerable.Empty<Identity>();
        private bool isPortion;
        private bool isVariable;
        private bool isConstant;
        private Identity ownedReferenceSubsetting;
        private Identity featureTarget;
        private Identity crossFeature;
        private FeatureDirectionKind direction;
        private Identity ownedCrossSubsetting;
        private System.Collections.Generic.IEnumerable<Identity> ownedSpecialization = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureMembership = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> feature = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedFeature = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> input = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> output = System.Linq.Enumerable.Empty<Identity>();
        private bool isAbstract;
        private System.Collections.Generic.IEnumerable<Identity> inheritedMembership = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> endFeature = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedEndFeature = System.Linq.Enumerable.Empty<Identity>();
        private bool isSufficient;
        private Identity ownedConjugator;
        private bool isConjugated;
        private System.Collections.Generic.IEnumerable<Identity> inheritedFeature = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// multiplicity is a single Identity; the class reads nothing from it and checks nothing
        /// against it, including IsOrdered and IsUnique.
        /// </summary>
        private Identity multiplicity;
        private System.Collections.Generic.IEnumerable<Identity> unioningType = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedIntersecting = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> intersectingType = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedUnioning = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedDisjoining = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> featureMembership = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> differencingType = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedDifferencing = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> directedFeature = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> membership = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedImport = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> member = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedMember = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedMembership = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> importedMembership = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// OwningMembership, OwningRelationship, OwningNamespace and Owner are four independent
        /// fields, none computed from another, so a reader needing the owner must use whichever one
        /// the producer actually filled in.
        /// </summary>
        private Identity owningMembership;
        private Identity owningRelationship;
        private Identity owningNamespace;
        /// <summary>
        /// elementId starts as null, and the setter accepts null, empty or repeated strings alike;
        /// uniqueness across elements has to be kept by whatever creates these objects.
        /// </summary>
        private string elementId;
        private System.Collections.Generic.IEnumerable<Identity> ownedRelationship = System.Linq.Enumerable.Empty<Identity>();
        private Identity owner;
        private System.Collections.Generic.IEnumerable<Identity> ownedElement = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> documentation = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedAnnotation = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> textualRepresentation = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// aliasIds holds strings rather than Identity values; like the other sequences it starts
        /// empty, and its entries are kept as given, including duplicates or nulls.
        /// </summary>
        private System.Collections.Generic.IEnumerable<string> aliasIds = System.Linq.Enumerable.Empty<string>();
        /// <summary>
        /// The declared and plain name fields and qualifiedName are stored separately and each
        /// starts as null; assigning DeclaredName does not fill Name, so every name that should
        /// agree must be set by the caller.
        /// </summary>
        private string declaredShortName;
        private string declaredName;
        private string shortName;
        private string name;
        private string qualifiedName;
        /// <summary>
        /// Neither flag changes how any other member behaves; for example, IsLibraryElement set to
        /// true leaves every property writable.
        /// </summary>
        private bool isImpliedIncluded;
        private bool isLibraryElement;
        /// <summary>
        /// literalValue defaults to false, so an instance whose Value was never set reads exactly
        /// the same as one explicitly set to false.
        /// </summary>
        private bool literalValue;

        /// <summary>
        /// Every property below follows one pattern: the getter returns its backing field and the
        /// setter stores value in it unchanged, with no validation, events or side effects, so
        /// reads and writes can happen in any order.
        /// </summary>
        public Identity Function
        {
            get
            {
                return function;
            }

            set
            {
                function = value;
            }
        }

        /// <summary>
        /// Result and Function are independent references; setting one neither alters nor checks
        /// the other.
        /// </summary>
        public Identity Result
        {
            get
            {
                return result;
            }

            set
            {
                result = value;
            }
        }

        /// <summary>
        /// IsModelLevelEvaluable is stored, not worked out from Value or any other member, so it
        /// reads false until a caller sets it.
        /// </summary>
        public bool IsModelLevelEvaluable
        {
            get
            {
                return isModelLevelEvaluable;
            }

            set
            {
                isModelLevelEvaluable = value;
            }
        }

        /// <summary>
        /// The setter keeps the exact sequence object it is given rather than a copy. If a
        /// List&lt;Identity&gt; with two entries is assigned and a third is later added to that
        /// list, Behavior then yields three entries, and a lazy LINQ query assigned here runs again
        /// on each enumeration.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Behavior
        {
            get
            {
                return behavior;
            }

            set
            {
                behavior = value;
            }
        }

        /// <summary>
        /// Parameter, Input and Output are three unrelated sequences; an Identity placed in
        /// Parameter appears in Input or Output only if a caller assigns it there too.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Parameter
        {
            get
            {
                return parameter;
            }

            set
            {
                parameter = value;
            }
        }

        /// <summary>
        /// OwningType holds one Identity and FeaturingType a sequence; neither is filled from the
        /// other, and they may disagree.
        /// </summary>
        public Identity OwningType
        {
            get
            {
                return owningType;
            }

            set
            {
                owningType = value;
            }
        }

        public bool IsUnique
        {
            get
            {
                return isUnique;
            }

            set
            {
                isUnique = value;
            }
        }

        public bool IsOrdered
        {
            get
            {
                return isOrdered;
            }

            set
            {
                isOrdered = value;
            }
        }

        /// <summary>
        /// Type and OwnedTyping are separate sequences; the class neither merges them nor checks
        /// that one contains the other.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Type
        {
            get
            {
                return type;
            }

            set
            {
                type = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedRedefinition
        {
            get
            {
                return ownedRedefinition;
            }

            set
            {
                ownedRedefinition = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedSubsetting
        {
            get
            {
                return ownedSubsetting;
            }

            set
            {
                ownedSubsetting = value;
            }
        }

        public Identity OwningFeatureMembership
        {
            get
            {
                return owningFeatureMembership;
            }

            set
            {
                owningFeatureMembership = value;
            }
        }

        public bool IsComposite
        {
            get
            {
                return isComposite;
            }

            set
            {
                isComposite = value;
            }
        }

        public bool IsEnd
        {
            get
            {
                return isEnd;
            }

            set
            {
                isEnd = value;
            }
        }

        public Identity EndOwningType
        {
            get
            {
                return endOwningType;
            }

            set
            {
                endOwningType = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedTyping
        {
            get
            {
                return ownedTyping;
            }

            set
            {
                ownedTyping = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> FeaturingType
        {
            get
            {
                return featuringType;
            }

            set
            {
                featuringType = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedTypeFeaturing
        {
            get
            {
                return ownedTypeFeaturing;
            }

            set
            {
                ownedTypeFeaturing = value;
            }
        }

        public bool IsDerived
        {
            get
            {
                return isDerived;
            }

            set
            {
                isDerived = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> ChainingFeature
        {
            get
            {
                return chainingFeature;
            }

            set
            {
                chainingFeature = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureInverting
        {
            get
            {
                return ownedFeatureInverting;
            }

            set
            {
                ownedFeatureInverting = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureChaining
        {
            get
            {
                return ownedFeatureChaining;
            }

            set
            {
                ownedFeatureChaining = value;
            }
        }

        public bool IsPortion
        {
            get
            {
                return isPortion;
            }

            set
            {
                isPortion = value;
            }
        }

        public bool IsVariable
        {
            get
            {
                return isVariable;
            }

            set
            {
                isVariable = value;
            }
        }

        public bool IsConstant
        {
            get
            {
                return isConstant;
            }

            set
            {
                isConstant = value;
            }
        }

        public Identity OwnedReferenceSubsetting
        {
            get
            {
                return ownedReferenceSubsetting;
            }

            set
            {
                ownedReferenceSubsetting = value;
            }
        }

        public Identity FeatureTarget
        {
            get
            {
                return featureTarget;
            }

            set
            {
                featureTarget = value;
            }
        }

        public Identity CrossFeature
        {
            get
            {
                return crossFeature;
            }

            set
            {
                crossFeature = value;
            }
        }

        /// <summary>
        /// The getter hands back the stored value, so a fresh instance returns
        /// default(FeatureDirectionKind) until the setter runs.
        /// </summary>
        public FeatureDirectionKind Direction
        {
            get
            {
                return direction;
            }

            set
            {
                direction = value;
            }
        }

        public Identity OwnedCrossSubsetting
        {
            get
            {
                return ownedCrossSubsetting;
            }

            set
            {
                ownedCrossSubsetting = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedSpecialization
        {
            get
            {
                return ownedSpecialization;
            }

            set
            {
                ownedSpecialization = value;
            }
        }

        /// <summary>
        /// OwnedFeatureMembership, FeatureMembership, OwnedFeature and Feature are four independent
        /// sequences; if owned entries are meant to be a subset of the broader ones, the caller
        /// must keep that true, since nothing here compares them.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureMembership
        {
            get
            {
                return ownedFeatureMembership;
            }

            set
            {
                ownedFeatureMembership = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> Feature
        {
            get
            {
                return feature;
            }

            set
            {
                feature = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedFeature
        {
            get
            {
                return ownedFeature;
            }

            set
            {
                ownedFeature = value;
            }
        }

        /// <summary>
        /// Assigning null here makes the getter return null, and a later foreach over Input then
        /// throws NullReferenceException; assigning an empty sequence clears it while keeping the
        /// non-null state the field started with.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Input
        {
            get
            {
                return input;
            }

            set
            {
                input = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> Output
        {
            get
            {
                return output;
            }

            set
            {
                output = value;
            }
        }

        public bool IsAbstract
        {
            get
            {
                return isAbstract;
            }

            set
            {
                isAbstract = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> InheritedMembership
        {
            get
            {
                return inheritedMembership;
            }

            set
            {
                inheritedMembership = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> EndFeature
        {
            get
            {
                return endFeature;
            }

            set
            {
                endFeature = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedEndFeature
        {
            get
            {
                return ownedEndFeature;
            }

            set
            {
                ownedEndFeature = value;
            }
        }

        public bool IsSufficient
        {
            get
            {
                return isSufficient;
            }

            set
            {
                isSufficient = value;
            }
        }

        public Identity OwnedConjugator
        {
            get
            {
                return ownedConjugator;
            }

            set
            {
                ownedConjugator = value;
            }
        }

        public bool IsConjugated
        {
            get
            {
                return isConjugated;
            }

            set
            {
                isConjugated = value;
            }
        }

        /// <summary>
        /// InheritedFeature is stored like any other sequence, not computed from specialization or
        /// ownership data, so it reflects only what a caller placed in it.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> InheritedFeature
        {
            get
            {
                return inheritedFeature;
            }

            set
            {
                inheritedFeature = value;
            }
        }

        public Identity Multiplicity
        {
            get
            {
                return multiplicity;
            }

            set
            {
                multiplicity = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> UnioningType
        {
            get
            {
                return unioningType;
            }

            set
            {
                unioningType = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedIntersecting
        {
            get
            {
                return ownedIntersecting;
            }

            set
            {
                ownedIntersecting = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> IntersectingType
        {
            get
            {
                return intersectingType;
            }

            set
            {
                intersectingType = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedUnioning
        {
            get
            {
                return ownedUnioning;
            }

            set
            {
                ownedUnioning = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedDisjoining
        {
            get
            {
                return ownedDisjoining;
            }

            set
            {
                ownedDisjoining = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> FeatureMembership
        {
            get
            {
                return featureMembership;
            }

            set
            {
                featureMembership = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> DifferencingType
        {
            get
            {
                return differencingType;
            }

            set
            {
                differencingType = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedDifferencing
        {
            get
            {
                return ownedDifferencing;
            }

            set
            {
                ownedDifferencing = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> DirectedFeature
        {
            get
            {
                return directedFeature;
            }

            set
            {
                directedFeature = value;
            }
        }

        /// <summary>
        /// Membership, OwnedMembership, ImportedMembership and InheritedMembership are separate
        /// sequences; Membership is not assembled from the other three, so changing one leaves the
        /// rest as they were.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Membership
        {
            get
            {
                return membership;
            }

            set
            {
                membership = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedImport
        {
            get
            {
                return ownedImport;
            }

            set
            {
                ownedImport = value;
            }
        }

        /// <summary>
        /// Member and OwnedMember are also stored apart; the same Identity may appear in both, in
        /// neither, or more than once in one, since no duplicate check runs.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Member
        {
            get
            {
                return member;
            }

            set
            {
                member = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedMember
        {
            get
            {
                return ownedMember;
            }

            set
            {
                ownedMember = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedMembership
        {
            get
            {
                return ownedMembership;
            }

            set
            {
                ownedMembership = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> ImportedMembership
        {
            get
            {
                return importedMembership;
            }

            set
            {
                importedMembership = value;
            }
        }

        public Identity OwningMembership
        {
            get
            {
                return owningMembership;
            }

            set
            {
                owningMembership = value;
            }
        }

        public Identity OwningRelationship
        {
            get
            {
                return owningRelationship;
            }

            set
            {
                owningRelationship = value;
            }
        }

        public Identity OwningNamespace
        {
            get
            {
                return owningNamespace;
            }

            set
            {
                owningNamespace = value;
            }
        }

        /// <summary>
        /// The getter returns the string exactly as stored, with no trimming or case change, so any
        /// comparison rule for identifiers belongs to the caller.
        /// </summary>
        public string ElementId
        {
            get
            {
                return elementId;
            }

            set
            {
                elementId = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship
        {
            get
            {
                return ownedRelationship;
            }

            set
            {
                ownedRelationship = value;
            }
        }

        /// <summary>
        /// Setting Owner changes no other instance, because only an Identity is stored; the
        /// referenced element's own OwnedElement sequence is not touched.
        /// </summary>
        public Identity Owner
        {
            get
            {
                return owner;
            }

            set
            {
                owner = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedElement
        {
            get
            {
                return ownedElement;
            }

            set
            {
                ownedElement = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> Documentation
        {
            get
            {
                return documentation;
            }

            set
            {
                documentation = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation
        {
            get
            {
                return ownedAnnotation;
            }

            set
            {
                ownedAnnotation = value;
            }
        }

        public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation
        {
            get
            {
                return textualRepresentation;
            }

            set
            {
                textualRepresentation = value;
            }
        }

        /// <summary>
        /// AliasIds keeps the caller's sequence object, so a string array assigned here and later
        /// changed in place shows those changes through the getter.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> AliasIds
        {
            get
            {
                return aliasIds;
            }

            set
            {
                aliasIds = value;
            }
        }

        /// <summary>
        /// ShortName is not computed from DeclaredShortName, so it stays null unless a caller
        /// assigns it, even when DeclaredShortName is set.
        /// </summary>
        public string DeclaredShortName
        {
            get
            {
                return declaredShortName;
            }

            set
            {
                declaredShortName = value;
            }
        }

        public string DeclaredName
        {
            get
            {
                return declaredName;
            }

            set
            {
                declaredName = value;
            }
        }

        public string ShortName
        {
            get
            {
                return shortName;
            }

            set
            {
                shortName = value;
            }
        }

        /// <summary>
        /// Name returns whatever was last assigned, with no fallback to DeclaredName when it is
        /// null.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        /// <summary>
        /// QualifiedName is not built from Name and the owner references; renaming through Name
        /// leaves a previously stored QualifiedName unchanged.
        /// </summary>
        public string QualifiedName
        {
            get
            {
                return qualifiedName;
            }

            set
            {
                qualifiedName = value;
            }
        }

        public bool IsImpliedIncluded
        {
            get
            {
                return isImpliedIncluded;
            }

            set
            {
                isImpliedIncluded = value;
            }
        }

        public bool IsLibraryElement
        {
            get
            {
                return isLibraryElement;
            }

            set
            {
                isLibraryElement = value;
            }
        }

        /// <summary>
        /// Value is the only property whose backing field has a different name, literalValue;
        /// renaming either side must keep the getter and setter pointing at the same field.
        /// </summary>
        public bool Value
        {
            get
            {
                return literalValue;
            }

            // As with the other setters, this is a single field store that raises no event, so any
            // code holding a copy of Value sees the change only when it reads the property again.
            set
            {
                literalValue = value;
            }
        }
    }
}
