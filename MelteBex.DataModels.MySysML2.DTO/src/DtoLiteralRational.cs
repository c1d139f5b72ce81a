/*
 * Carries one model element's data as a flat, mutable record of references (Identity values),
 * flags, names, a direction and a double value, with no behaviour beyond reading and writing them.
 * Each public property is backed by one private field: its getter returns that field, and its
 * setter overwrites it with no check, conversion or copy. Collection members start as empty
 * sequences, so a fresh instance yields zero items rather than null until a caller assigns
 * something else. No member reads another, so no call order is needed, and members that look
 * derived from each other are kept consistent only by whoever fills the object.
 */
namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// There is no declared constructor, so every value starts at its field default. Every member
    /// has a public setter, so any holder of a reference can change any value after the object has
    /// been filled.
    /// </summary>
    public class DtoLiteralRational: IDtoBase
    {
        /// <summary>
        /// Identity fields like this one have no initializer, so they hold default(Identity) until
        /// a setter runs. Nothing here checks whether a reference was ever assigned, so readers
        /// must handle that default themselves.
        /// </summary>
        private Identity _function;
        public Identity Function
        {
            get { return _function; }
            // The setter replaces the stored value outright and notifies nothing, so no other
            // member changes when this one does.
            set { _function = value; }
        }
        private Identity _result;
        public Identity Result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Boolean flags start at false, so an instance read before it is filled reports every flag
        /// as false rather than as unknown.
        /// </summary>
        private bool _isModelLevelEvaluable;
        public bool IsModelLevelEvaluable
        {
            get { return _isModelLevelEvaluable; }
            set { _isModelLevelEvaluable = value; }
        }
        /// <summary>
        /// Enumerable.Empty returns one cached empty sequence per element type, so a new instance
        /// allocates no list for its collections, and enumerating a collection that was never set
        /// yields zero items.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> _behavior = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Behavior
        {
            get { return _behavior; }
            // The setter keeps the exact sequence reference it is given. If a caller later adds to
            // a List<Identity> it passed in, this getter yields the new item too, and a deferred
            // LINQ query is re-run on every enumeration. Assigning null replaces the empty
            // default, and a foreach over the result then throws.
            set { _behavior = value; }
        }
        /// <summary>
        /// Parameter is stored apart from Feature, Input and Output, and nothing keeps them
        /// related. Callers that fill the object must supply each sequence so that the lists agree.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> _parameter = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Parameter
        {
            get { return _parameter; }
            set { _parameter = value; }
        }
        private Identity _owningType;
        public Identity OwningType
        {
            get { return _owningType; }
            set { _owningType = value; }
        }
        private bool _isUnique;
        public bool IsUnique
        {
            get { return _isUnique; }
            set { _isUnique = value; }
        }
        private bool _isOrdered;
        public bool IsOrdered
        {
            get { return _isOrdered; }
            set { _isOrdered = value; }
        }
        /// <summary>
        /// Type and OwnedTyping are separate sequences; setting one neither fills nor clears the
        /// other.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> _type = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Sequences are stored without removing duplicates: assigning the items a, a makes this
        /// getter yield a twice.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> _ownedRedefinition = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedRedefinition
        {
            get { return _ownedRedefinition; }
            set { _ownedRedefinition = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _ownedSubsetting = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedSubsetting
        {
            get { return _ownedSubsetting; }
            set { _ownedSubsetting = value; }
        }
        private Identity _owningFeatureMembership;
        public Identity OwningFeatureMembership
        {
            get { return _owningFeatureMembership; }
            set { _owningFeatureMembership = value; }
        }
        private bool _isComposite;
        public bool IsComposite
        {
            get { return _isComposite; }
            set { _isComposite = value; }
        }
        private bool _isEnd;
        public bool IsEnd
        {
            get { return _isEnd; }
            set { _isEnd = value; }
        }
        /// <summary>
        /// EndOwningType is held apart from IsEnd and OwningType. Setting IsEnd to false does not
        /// clear it, and setting OwningType does not copy into it.
        /// </summary>
        private Identity _endOwningType;
        public Identity EndOwningType
        {
            get { return _endOwningType; }
            set { _endOwningType = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _ownedTyping = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedTyping
        {
            get { return _ownedTyping; }
            set { _ownedTyping = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _featuringType = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> FeaturingType
        {
            get { return _featuringType; }
            set { _featuringType = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _ownedTypeFeaturing = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedTypeFeaturing
        {
            get { return _ownedTypeFeaturing; }
            set { _ownedTypeFeaturing = value; }
        }
        /// <summary>
        /// IsDerived is a plain stored flag; no getter here computes a value from it or reads it.
        /// </summary>
        private bool _isDerived;
        public bool IsDerived
        {
            get { return _isDerived; }
            set { _isDerived = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _chainingFeature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> ChainingFeature
        {
            get { return _chainingFeature; }
            set { _chainingFeature = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _ownedFeatureInverting = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureInverting
        {
            get { return _ownedFeatureInverting; }
            set { _ownedFeatureInverting = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _ownedFeatureChaining = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureChaining
        {
            get { return _ownedFeatureChaining; }
            set { _ownedFeatureChaining = value; }
        }
        private bool _isPortion;
        public bool IsPortion
        {
            get { return _isPortion; }
            set { _isPortion = value; }
        }
        /// <summary>
        /// IsVariable and IsConstant are written independently. No setter looks at another member,
        /// so both can be true at once and are passed on exactly as set.
        /// </summary>
        private bool _isVariable;
        public bool IsVariable
        {
            get { return _isVariable; }
            set { _isVariable = value; }
        }
        private bool _isConstant;
        public bool IsConstant
        {
            get { return _isConstant; }
            set { _isConstant = value; }
        }
        /// <summary>
        /// This single reference is kept apart from the OwnedSubsetting sequence; assigning it does
        /// not add it there.
        /// </summary>
        private Identity _ownedReferenceSubsetting;
        public Identity OwnedReferenceSubsetting
        {
            get { return _ownedReferenceSubsetting; }
            set { _ownedReferenceSubsetting = value; }
        }
        private Identity _featureTarget;
        public Identity FeatureTarget
        {
            get { return _featureTarget; }
            set { _featureTarget = value; }
        }
        private Identity _crossFeature;
        public Identity CrossFeature
        {
            get { return _crossFeature; }
            set { _crossFeature = value; }
        }
        /// <summary>
        /// Direction has no initializer, so it holds the enum's zero value until assigned. The
        /// setter accepts any FeatureDirectionKind value, including an integer cast to the enum
        /// that names no declared member.
        /// </summary>
        private FeatureDirectionKind _direction;
        public FeatureDirectionKind Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }
        private Identity _ownedCrossSubsetting;
        public Identity OwnedCrossSubsetting
        {
            get { return _ownedCrossSubsetting; }
            set { _ownedCrossSubsetting = value; }
        }
        /// <summary>
        /// OwnedSpecialization is not combined with OwnedSubsetting, OwnedRedefinition or
        /// OwnedTyping; each sequence holds only what was assigned to it.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> _ownedSpecialization = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedSpecialization
        {
            get { return _ownedSpecialization; }
            set { _ownedSpecialization = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _ownedFeatureMembership = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureMembership
        {
            get { return _ownedFeatureMembership; }
            set { _ownedFeatureMembership = value; }
        }
        /// <summary>
        /// Feature and OwnedFeature are independent. An Identity placed in OwnedFeature appears in
        /// Feature only if the caller also puts it there.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> _feature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Feature
        {
            get { return _feature; }
            set { _feature = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _ownedFeature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeature
        {
            get { return _ownedFeature; }
            set { _ownedFeature = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _input = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Input
        {
            get { return _input; }
            set { _input = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _output = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Output
        {
            get { return _output; }
            set { _output = value; }
        }
        private bool _isAbstract;
        public bool IsAbstract
        {
            get { return _isAbstract; }
            set { _isAbstract = value; }
        }
        /// <summary>
        /// InheritedMembership, Membership, OwnedMembership and ImportedMembership are each stored
        /// as given; none is computed from the others when read.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> _inheritedMembership = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> InheritedMembership
        {
            get { return _inheritedMembership; }
            set { _inheritedMembership = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _endFeature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> EndFeature
        {
            get { return _endFeature; }
            set { _endFeature = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _ownedEndFeature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedEndFeature
        {
            get { return _ownedEndFeature; }
            set { _ownedEndFeature = value; }
        }
        private bool _isSufficient;
        public bool IsSufficient
        {
            get { return _isSufficient; }
            set { _isSufficient = value; }
        }
        /// <summary>
        /// OwnedConjugator is held apart from IsConjugated, so a true flag with a default
        /// reference, or the reverse, is stored as given.
        /// </summary>
        private Identity _ownedConjugator;
        public Identity OwnedConjugator
        {
            get { return _ownedConjugator; }
            set { _ownedConjugator = value; }
        }
        private bool _isConjugated;
        public bool IsConjugated
        {
            get { return _isConjugated; }
            set { _isConjugated = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _inheritedFeature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> InheritedFeature
        {
            get { return _inheritedFeature; }
            set { _inheritedFeature = value; }
        }
        /// <summary>
        /// Multiplicity is a single reference that starts at default(Identity) like the other
        /// Identity fields.
        /// </summary>
        private Identity _multiplicity;
        public Identity Multiplicity
        {
            get { return _multiplicity; }
            set { _multiplicity = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _unioningType = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> UnioningType
        {
            get { return _unioningType; }
            set { _unioningType = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _ownedIntersecting = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedIntersecting
        {
            get { return _ownedIntersecting; }
            set { _ownedIntersecting = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _intersectingType = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> IntersectingType
        {
            get { return _intersectingType; }
            set { _intersectingType = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _ownedUnioning = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedUnioning
        {
            get { return _ownedUnioning; }
            set { _ownedUnioning = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _ownedDisjoining = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedDisjoining
        {
            get { return _ownedDisjoining; }
            set { _ownedDisjoining = value; }
        }
        /// <summary>
        /// FeatureMembership and OwnedFeatureMembership are separate; neither getter merges in the
        /// other.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> _featureMembership = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> FeatureMembership
        {
            get { return _featureMembership; }
            set { _featureMembership = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _differencingType = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> DifferencingType
        {
            get { return _differencingType; }
            set { _differencingType = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _ownedDifferencing = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedDifferencing
        {
            get { return _ownedDifferencing; }
            set { _ownedDifferencing = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _directedFeature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> DirectedFeature
        {
            get { return _directedFeature; }
            set { _directedFeature = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _membership = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Membership
        {
            get { return _membership; }
            set { _membership = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _ownedImport = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedImport
        {
            get { return _ownedImport; }
            set { _ownedImport = value; }
        }
        /// <summary>
        /// Member and OwnedMember are two independent sequences, and either may hold items the
        /// other lacks.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> _member = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Member
        {
            get { return _member; }
            set { _member = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _ownedMember = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedMember
        {
            get { return _ownedMember; }
            set { _ownedMember = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _ownedMembership = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedMembership
        {
            get { return _ownedMembership; }
            set { _ownedMembership = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _importedMembership = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> ImportedMembership
        {
            get { return _importedMembership; }
            set { _importedMembership = value; }
        }
        /// <summary>
        /// OwningMembership, OwningRelationship, OwningNamespace and Owner are four separate stored
        /// values; setting Owner updates none of the others.
        /// </summary>
        private Identity _owningMembership;
        public Identity OwningMembership
        {
            get { return _owningMembership; }
            set { _owningMembership = value; }
        }
        private Identity _owningRelationship;
        public Identity OwningRelationship
        {
            get { return _owningRelationship; }
            set { _owningRelationship = value; }
        }
        private Identity _owningNamespace;
        public Identity OwningNamespace
        {
            get { return _owningNamespace; }
            set { _owningNamespace = value; }
        }
        /// <summary>
        /// ElementId is a string that starts as null. The setter accepts any value, including an
        /// empty string, with no format check.
        /// </summary>
        private string _elementId;
        public string ElementId
        {
            get { return _elementId; }
            set { _elementId = value; }
        }
        /// <summary>
        /// OwnedRelationship is backed by ownedRelationship and behaves like the other collections:
        /// it starts empty and its setter replaces the whole sequence.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedRelationship = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship
        {
            get { return ownedRelationship; }
            set { ownedRelationship = value; }
        }
        private Identity _owner;
        public Identity Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }
        /// <summary>
        /// OwnedElement is stored apart from OwnedRelationship and OwnedMember; filling those does
        /// not fill this.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> _ownedElement = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedElement
        {
            get { return _ownedElement; }
            set { _ownedElement = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _documentation = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Documentation
        {
            get { return _documentation; }
            set { _documentation = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _ownedAnnotation = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation
        {
            get { return _ownedAnnotation; }
            set { _ownedAnnotation = value; }
        }
        private System.Collections.Generic.IEnumerable<Identity> _textualRepresentation = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation
        {
            get { return _textualRepresentation; }
            set { _textualRepresentation = value; }
        }
        /// <summary>
        /// AliasIds holds strings, not Identity values, so aliases travel as raw identifiers with
        /// no lookup or validation, and the sequence starts empty.
        /// </summary>
        private System.Collections.Generic.IEnumerable<string> _aliasIds = System.Linq.Enumerable.Empty<string>();
        public System.Collections.Generic.IEnumerable<string> AliasIds
        {
            get { return _aliasIds; }
            set { _aliasIds = value; }
        }
        /// <summary>
        /// Declared names are stored separately from ShortName and Name, and no getter falls back
        /// from one to the other: setting DeclaredName to "Pi" leaves Name null until Name is set
        /// too.
        /// </summary>
        private string _declaredShortName;
        public string DeclaredShortName
        {
            get { return _declaredShortName; }
            set { _declaredShortName = value; }
        }
        private string _declaredName;
        public string DeclaredName
        {
            get { return _declaredName; }
            set { _declaredName = value; }
        }
        private string _shortName;
        public string ShortName
        {
            get { return _shortName; }
            set { _shortName = value; }
        }
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// QualifiedName is stored as given and is not built from the owners' names, so it stays
        /// unchanged when OwningNamespace or Owner is reassigned.
        /// </summary>
        private string _qualifiedName;
        public string QualifiedName
        {
            get { return _qualifiedName; }
            set { _qualifiedName = value; }
        }
        /// <summary>
        /// IsImpliedIncluded and IsLibraryElement start false like the other flags and are changed
        /// only by their own setters.
        /// </summary>
        private bool _isImpliedIncluded;
        public bool IsImpliedIncluded
        {
            get { return _isImpliedIncluded; }
            set { _isImpliedIncluded = value; }
        }
        private bool _isLibraryElement;
        public bool IsLibraryElement
        {
            get { return _isLibraryElement; }
            set { _isLibraryElement = value; }
        }
        /// <summary>
        /// Value starts at 0.0 and holds a binary floating-point number. A fraction such as 1/3 is
        /// kept only as the nearest double, 0.3333333333333333, so its numerator and denominator
        /// cannot be recovered exactly.
        /// </summary>
        private double _value;
        public double Value
        {
            get { return _value; }
            // The setter stores any double unchanged, including NaN and the infinities, because
            // nothing checks the range.
            set { _value = value; }
        }
    }
}
