#if OTHER_VERSION // namespace exists nowhere
using MelteBex.ModelTyping;
#endif
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Flat record of a multiplicity element as exchanged with the model repository. Every
    /// reference list starts as an empty sequence, so readers can enumerate without a null check.
    /// That holds only until a setter runs, because no setter rejects null.
    /// </summary>
    public class DtoMultiplicity : IDtoBase
    {
        /// <summary>
        /// Single references get no initializer and hold the default of Identity until assigned. An
        /// unset link cannot be told apart from an explicitly defaulted one.
        /// </summary>
        private Identity _owningType;

        public Identity OwningType { get => _owningType; set => _owningType = value; }

        /// <summary>
        /// Flags default to false, so a flag never set reads the same as one explicitly cleared.
        /// </summary>
        private bool _isUnique;

        public bool IsUnique { get => _isUnique; set => _isUnique = value; }

        private bool _isOrdered;

        public bool IsOrdered { get => _isOrdered; set => _isOrdered = value; }

        /// <summary>
        /// Enumerable.Empty hands back a shared, read-only empty sequence, so this record does not
        /// own it and callers cannot add to it. To add entries, assign a new sequence. The setter
        /// stores whatever sequence it is given without copying it. Later changes to a caller's
        /// list therefore show through here, and a deferred LINQ query is run again each time the
        /// property is enumerated.
        /// </summary>
        private IEnumerable<Identity> _type = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Type { get => _type; set => _type = value; }

        private IEnumerable<Identity> _ownedRedefinition = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedRedefinition { get => _ownedRedefinition; set => _ownedRedefinition = value; }

        private IEnumerable<Identity> _ownedSubsetting = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedSubsetting { get => _ownedSubsetting; set => _ownedSubsetting = value; }

        private Identity _owningFeatureMembership;

        /// <summary>
        /// OwningFeatureMembership, OwningMembership, OwningRelationship, OwningNamespace and Owner
        /// are separate fields. Setting one does not fill in the others.
        /// </summary>
        public Identity OwningFeatureMembership { get => _owningFeatureMembership; set => _owningFeatureMembership = value; }

        private bool _isComposite;

        public bool IsComposite { get => _isComposite; set => _isComposite = value; }

        private bool _isEnd;

        public bool IsEnd { get => _isEnd; set => _isEnd = value; }

        private Identity _endOwningType;

        public Identity EndOwningType { get => _endOwningType; set => _endOwningType = value; }

        private IEnumerable<Identity> _ownedTyping = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedTyping { get => _ownedTyping; set => _ownedTyping = value; }

        private IEnumerable<Identity> _featuringType = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> FeaturingType { get => _featuringType; set => _featuringType = value; }

        private IEnumerable<Identity> _ownedTypeFeaturing = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedTypeFeaturing { get => _ownedTypeFeaturing; set => _ownedTypeFeaturing = value; }

        private bool _isDerived;

        public bool IsDerived { get => _isDerived; set => _isDerived = value; }

        private IEnumerable<Identity> _chainingFeature = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> ChainingFeature { get => _chainingFeature; set => _chainingFeature = value; }

        private IEnumerable<Identity> _ownedFeatureInverting = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedFeatureInverting { get => _ownedFeatureInverting; set => _ownedFeatureInverting = value; }

        private IEnumerable<Identity> _ownedFeatureChaining = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedFeatureChaining { get => _ownedFeatureChaining; set => _ownedFeatureChaining = value; }

        private bool _isPortion;

        public bool IsPortion { get => _isPortion; set => _isPortion = value; }

        private bool _isVariable;

        public bool IsVariable { get => _isVariable; set => _isVariable = value; }

        private bool _isConstant;

        public bool IsConstant { get => _isConstant; set => _isConstant = value; }

        private Identity _ownedReferenceSubsetting;

        public Identity OwnedReferenceSubsetting { get => _ownedReferenceSubsetting; set => _ownedReferenceSubsetting = value; }

        private Identity _featureTarget;

        public Identity FeatureTarget { get => _featureTarget; set => _featureTarget = value; }

        private Identity _crossFeature;

        public Identity CrossFeature { get => _crossFeature; set => _crossFeature = value; }

        /// <summary>
        /// Direction starts at the default value of FeatureDirectionKind until assigned. That
        /// default is what an absent direction reads as.
        /// </summary>
        private FeatureDirectionKind _direction;

        public FeatureDirectionKind Direction { get => _direction; set => _direction = value; }

        private Identity _ownedCrossSubsetting;

        public Identity OwnedCrossSubsetting { get => _ownedCrossSubsetting; set => _ownedCrossSubsetting = value; }

        private IEnumerable<Identity> _ownedSpecialization = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedSpecialization { get => _ownedSpecialization; set => _ownedSpecialization = value; }

        /// <summary>
        /// Owned and non-owned views, such as OwnedFeatureMembership and FeatureMembership, are
        /// independent fields. Nothing here keeps one a subset of the other, so whoever fills the
        /// record must keep them consistent.
        /// </summary>
        private IEnumerable<Identity> _ownedFeatureMembership = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedFeatureMembership { get => _ownedFeatureMembership; set => _ownedFeatureMembership = value; }

        private IEnumerable<Identity> _feature = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Feature { get => _feature; set => _feature = value; }

        private IEnumerable<Identity> _ownedFeature = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedFeature { get => _ownedFeature; set => _ownedFeature = value; }

        private IEnumerable<Identity> _input = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Input { get => _input; set => _input = value; }

        private IEnumerable<Identity> _output = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Output { get => _output; set => _output = value; }

        private bool _isAbstract;

        public bool IsAbstract { get => _isAbstract; set => _isAbstract = value; }

        private IEnumerable<Identity> _inheritedMembership = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> InheritedMembership { get => _inheritedMembership; set => _inheritedMembership = value; }

        private IEnumerable<Identity> _endFeature = Enumerable.Empty<Identity>();

        /// <summary>
        /// EndFeature and OwnedEndFeature are independent of IsEnd. Nothing here ties the flag to
        /// the contents of either list.
        /// </summary>
        public IEnumerable<Identity> EndFeature { get => _endFeature; set => _endFeature = value; }

        private IEnumerable<Identity> _ownedEndFeature = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedEndFeature { get => _ownedEndFeature; set => _ownedEndFeature = value; }

        private bool _isSufficient;

        public bool IsSufficient { get => _isSufficient; set => _isSufficient = value; }

        private Identity _ownedConjugator;

        public Identity OwnedConjugator { get => _ownedConjugator; set => _ownedConjugator = value; }

        private bool _isConjugated;

        public bool IsConjugated { get => _isConjugated; set => _isConjugated = value; }

        private IEnumerable<Identity> _inheritedFeature = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> InheritedFeature { get => _inheritedFeature; set => _inheritedFeature = value; }

        /// <summary>
        /// Multiplicity is a single reference, unlike the list-valued links around it. When unset
        /// it holds the Identity default, not an empty list.
        /// </summary>
        private Identity _multiplicity;

        public Identity Multiplicity { get => _multiplicity; set => _multiplicity = value; }

        private IEnumerable<Identity> _unioningType = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> UnioningType { get => _unioningType; set => _unioningType = value; }

        private IEnumerable<Identity> _ownedIntersecting = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedIntersecting { get => _ownedIntersecting; set => _ownedIntersecting = value; }

        private IEnumerable<Identity> _intersectingType = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> IntersectingType { get => _intersectingType; set => _intersectingType = value; }

        private IEnumerable<Identity> _ownedUnioning = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedUnioning { get => _ownedUnioning; set => _ownedUnioning = value; }

        private IEnumerable<Identity> _ownedDisjoining = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedDisjoining { get => _ownedDisjoining; set => _ownedDisjoining = value; }

        private IEnumerable<Identity> _featureMembership = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> FeatureMembership { get => _featureMembership; set => _featureMembership = value; }

        private IEnumerable<Identity> _differencingType = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> DifferencingType { get => _differencingType; set => _differencingType = value; }

        private IEnumerable<Identity> _ownedDifferencing = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedDifferencing { get => _ownedDifferencing; set => _ownedDifferencing = value; }

        private IEnumerable<Identity> _directedFeature = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> DirectedFeature { get => _directedFeature; set => _directedFeature = value; }

        private IEnumerable<Identity> _membership = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Membership { get => _membership; set => _membership = value; }

        private IEnumerable<Identity> _ownedImport = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedImport { get => _ownedImport; set => _ownedImport = value; }

        private IEnumerable<Identity> _member = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Member { get => _member; set => _member = value; }

        private IEnumerable<Identity> _ownedMember = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedMember { get => _ownedMember; set => _ownedMember = value; }

        private IEnumerable<Identity> _ownedMembership = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedMembership { get => _ownedMembership; set => _ownedMembership = value; }

        private IEnumerable<Identity> _importedMembership = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> ImportedMembership { get => _importedMembership; set => _importedMembership = value; }

        private Identity _owningMembership;

        public Identity OwningMembership { get => _owningMembership; set => _owningMembership = value; }

        private Identity _owningRelationship;

        public Identity OwningRelationship { get => _owningRelationship; set => _owningRelationship = value; }

        private Identity _owningNamespace;

        public Identity OwningNamespace { get => _owningNamespace; set => _owningNamespace = value; }

        /// <summary>
        /// Strings start as null, not empty, and no setter trims or validates them. Code reading
        /// ElementId must handle null.
        /// </summary>
        private string _elementId;

        public string ElementId { get => _elementId; set => _elementId = value; }

        private IEnumerable<Identity> _ownedRelationship = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedRelationship { get => _ownedRelationship; set => _ownedRelationship = value; }

        private Identity _owner;

        public Identity Owner { get => _owner; set => _owner = value; }

        private IEnumerable<Identity> _ownedElement = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedElement { get => _ownedElement; set => _ownedElement = value; }

        private IEnumerable<Identity> _documentation = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Documentation { get => _documentation; set => _documentation = value; }

        private IEnumerable<Identity> _ownedAnnotation = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedAnnotation { get => _ownedAnnotation; set => _ownedAnnotation = value; }

        private IEnumerable<Identity> _textualRepresentation = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> TextualRepresentation { get => _textualRepresentation; set => _textualRepresentation = value; }

        /// <summary>
        /// AliasIds holds plain strings rather than Identity references, but follows the same
        /// empty-by-default, stored-without-copy rule as the reference lists.
        /// </summary>
        private IEnumerable<string> _aliasIds = Enumerable.Empty<string>();

        public IEnumerable<string> AliasIds { get => _aliasIds; set => _aliasIds = value; }

        /// <summary>
        /// DeclaredShortName and ShortName are stored separately. Nothing here derives one from the
        /// other, so setting one leaves the other unchanged.
        /// </summary>
        private string _declaredShortName;

        public string DeclaredShortName { get => _declaredShortName; set => _declaredShortName = value; }

        /// <summary>
        /// Name is likewise not computed from DeclaredName. Both keep whatever was last assigned.
        /// </summary>
        private string _declaredName;

        public string DeclaredName { get => _declaredName; set => _declaredName = value; }

        private string _shortName;

        public string ShortName { get => _shortName; set => _shortName = value; }

        private string _name;

        public string Name { get => _name; set => _name = value; }

        /// <summary>
        /// QualifiedName is stored as given, not built from Name or OwningNamespace. Renaming does
        /// not update it.
        /// </summary>
        private string _qualifiedName;

        public string QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }

        private bool _isImpliedIncluded;

        public bool IsImpliedIncluded { get => _isImpliedIncluded; set => _isImpliedIncluded = value; }

        private bool _isLibraryElement;

        public bool IsLibraryElement { get => _isLibraryElement; set => _isLibraryElement = value; }
    }
}
