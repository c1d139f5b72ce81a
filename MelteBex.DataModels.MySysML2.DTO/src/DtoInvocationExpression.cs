/*
 * Holds one invocation expression as a flat record of plain values. Each link to another model
 * element is stored as an Identity or a sequence of Identity values rather than an object
 * reference, and the rest are strings, bools and one enum. Every member is a public property over
 * a private field with no checks, events or derived logic, so a reader gets back exactly what a
 * caller set. Sequence fields start empty, string fields start null, bool fields start false, and
 * single Identity fields start at the default of their type. No member reads or updates another,
 * so the object can be filled in any order, and keeping related members consistent is up to
 * whoever fills them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations.Schema;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Implements IDtoBase using stored properties only. The class declares no constructor, so
    /// instances come from the implicit parameterless constructor followed by property sets.
    /// </summary>
    public class DtoInvocationExpression: IDtoBase
    {
        /// <summary>
        /// Starts as an empty sequence so that a new object can be enumerated, counted or
        /// serialized without a null check, and every IEnumerable field below follows the same
        /// pattern. The setter does not guard against null, so assigning null replaces this default
        /// and a later foreach over Argument throws NullReferenceException.
        /// </summary>
        private IEnumerable<Identity> _argument = Enumerable.Empty<Identity>();
        /// <summary>
        /// The getter returns the stored sequence itself, not a copy. If a caller assigns a
        /// deferred LINQ query, each enumeration runs that query again. For example, two calls to
        /// Argument.Count() on a Where over a list that changes in between can return different
        /// numbers; calling ToList before assigning avoids this.
        /// </summary>
        public IEnumerable<Identity> Argument { get => _argument; set => _argument = value; }
        /// <summary>
        /// Has no initializer, so until set it holds the default value of Identity. The same holds
        /// for every single-valued Identity field in this class, such as Function, Result and Owner
        /// below.
        /// </summary>
        private Identity _instantiatedType;
        public Identity InstantiatedType { get => _instantiatedType; set => _instantiatedType = value; }
        private Identity _function;
        public Identity Function { get => _function; set => _function = value; }
        private Identity _result;
        public Identity Result { get => _result; set => _result = value; }
        /// <summary>
        /// Bool flags like this one have no initializer and read false until set. The class never
        /// computes them from other members, so a true value appears only if a caller stores it.
        /// </summary>
        private bool _isModelLevelEvaluable;
        public bool IsModelLevelEvaluable { get => _isModelLevelEvaluable; set => _isModelLevelEvaluable = value; }
        private IEnumerable<Identity> _behavior = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Behavior { get => _behavior; set => _behavior = value; }
        private IEnumerable<Identity> _parameter = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Parameter { get => _parameter; set => _parameter = value; }
        private Identity _owningType;
        public Identity OwningType { get => _owningType; set => _owningType = value; }
        private bool _isUnique;
        public bool IsUnique { get => _isUnique; set => _isUnique = value; }
        private bool _isOrdered;
        public bool IsOrdered { get => _isOrdered; set => _isOrdered = value; }
        /// <summary>
        /// Type, like the other collections, is stored exactly as given, with duplicates and order
        /// kept. Setting IsUnique or IsOrdered has no effect on the contents of any sequence here.
        /// </summary>
        private IEnumerable<Identity> _type = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Type { get => _type; set => _type = value; }
        private IEnumerable<Identity> _ownedRedefinition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRedefinition { get => _ownedRedefinition; set => _ownedRedefinition = value; }
        private IEnumerable<Identity> _ownedSubsetting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSubsetting { get => _ownedSubsetting; set => _ownedSubsetting = value; }
        private Identity _owningFeatureMembership;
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
        /// Has no initializer, so it reads as the FeatureDirectionKind value whose underlying
        /// number is 0 until set. If no named member has that value, it still holds 0 as an unnamed
        /// value.
        /// </summary>
        private FeatureDirectionKind _direction;
        public FeatureDirectionKind Direction { get => _direction; set => _direction = value; }
        private Identity _ownedCrossSubsetting;
        public Identity OwnedCrossSubsetting { get => _ownedCrossSubsetting; set => _ownedCrossSubsetting = value; }
        private IEnumerable<Identity> _ownedSpecialization = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSpecialization { get => _ownedSpecialization; set => _ownedSpecialization = value; }
        private IEnumerable<Identity> _ownedFeatureMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureMembership { get => _ownedFeatureMembership; set => _ownedFeatureMembership = value; }
        private IEnumerable<Identity> _feature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Feature { get => _feature; set => _feature = value; }
        /// <summary>
        /// Feature and OwnedFeature are separate fields. Storing an element in OwnedFeature does
        /// not add it to Feature, so if readers expect one to include the other, the caller must
        /// fill both.
        /// </summary>
        private IEnumerable<Identity> _ownedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeature { get => _ownedFeature; set => _ownedFeature = value; }
        private IEnumerable<Identity> _input = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Input { get => _input; set => _input = value; }
        private IEnumerable<Identity> _output = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Output { get => _output; set => _output = value; }
        private bool _isAbstract;
        public bool IsAbstract { get => _isAbstract; set => _isAbstract = value; }
        /// <summary>
        /// Inherited and imported sets, this one along with InheritedFeature and
        /// ImportedMembership, are stored as given. Nothing here walks specializations or imports
        /// to build them.
        /// </summary>
        private IEnumerable<Identity> _inheritedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> InheritedMembership { get => _inheritedMembership; set => _inheritedMembership = value; }
        private IEnumerable<Identity> _endFeature = Enumerable.Empty<Identity>();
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
        /// <summary>
        /// Membership, Member, OwnedMember and OwnedMembership are four independent sequences. None
        /// is derived from the others, and their lengths need not match.
        /// </summary>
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
        /// ElementId is the one plain string identifier here, while every link to another element
        /// uses Identity. It starts null, and no format or uniqueness is checked when it is set.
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
        /// Unlike the Identity collections, AliasIds holds raw strings. It defaults to an empty
        /// sequence and, like the others, accepts null or duplicates without complaint.
        /// </summary>
        private IEnumerable<string> _aliasIds = Enumerable.Empty<string>();
        public IEnumerable<string> AliasIds { get => _aliasIds; set => _aliasIds = value; }
        private string _declaredShortName;
        public string DeclaredShortName { get => _declaredShortName; set => _declaredShortName = value; }
        /// <summary>
        /// DeclaredName and Name are stored separately: setting one leaves the other unchanged, so
        /// code filling this object must set each one it needs. The same holds for
        /// DeclaredShortName and ShortName.
        /// </summary>
        private string _declaredName;
        public string DeclaredName { get => _declaredName; set => _declaredName = value; }
        private string _shortName;
        public string ShortName { get => _shortName; set => _shortName = value; }
        private string _name;
        public string Name { get => _name; set => _name = value; }
        /// <summary>
        /// QualifiedName is not built from Name and the owning namespace; it is whatever string was
        /// stored, null by default. An element renamed through Name therefore keeps its old
        /// qualified name here until this property is set again.
        /// </summary>
        private string _qualifiedName;
        public string QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }
        /// <summary>
        /// The last two flags follow the same rule as the others: false until set, and not derived
        /// from any other member.
        /// </summary>
        private bool _isImpliedIncluded;
        public bool IsImpliedIncluded { get => _isImpliedIncluded; set => _isImpliedIncluded = value; }
        private bool _isLibraryElement;
        public bool IsLibraryElement { get => _isLibraryElement; set => _isLibraryElement = value; }
    }
}
