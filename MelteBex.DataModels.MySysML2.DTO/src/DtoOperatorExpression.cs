/*
 * Holds the state of an operator expression as a flat data-transfer object. Each property is a
 * plain get/set over a private backing field, with no validation, computation or cross-checks
 * between properties. Links to other model elements are kept as Identity values, single or in
 * sequences, not as the elements themselves, so a consumer has to resolve them elsewhere. Sequence
 * fields start as empty enumerables, booleans as false, strings as null, and the other
 * single-valued fields at their type's default. Properties can be set in any order, since no
 * property reads another.
 */
using MelteBex.WeltaTro.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// No constructor is declared, so the implicit parameterless one leaves every field at its
    /// initialiser or default, and anything IDtoBase requires is met only by the members written
    /// here.
    /// </summary>
    public class DtoOperatorExpression: IDtoBase
    {
        /// <summary>
        /// Starts as an empty sequence rather than null, so enumerating Argument on a fresh
        /// instance yields nothing instead of throwing. The setter does not check for null, so
        /// assigning null brings that risk back.
        /// </summary>
        private IEnumerable<Identity> _Argument = Enumerable.Empty<Identity>();
        /// <summary>
        /// The setter keeps the caller's reference as it is, with no copy. If a List is assigned
        /// and later changed, the DTO shows the change. A deferred LINQ query assigned here runs
        /// again on every enumeration.
        /// </summary>
        public IEnumerable<Identity> Argument { get => _Argument; set => _Argument = value; }
        /// <summary>
        /// Has no initialiser, unlike the sequence fields, so it holds the default of Identity
        /// until set; readers must allow for an unset value.
        /// </summary>
        private Identity _InstantiatedType;
        public Identity InstantiatedType { get => _InstantiatedType; set => _InstantiatedType = value; }
        private Identity _Function;
        public Identity Function { get => _Function; set => _Function = value; }
        private Identity _Result;
        public Identity Result { get => _Result; set => _Result = value; }
        /// <summary>
        /// Defaults to false, so an instance whose producer never sets this reports the expression
        /// as not model-level evaluable.
        /// </summary>
        private bool _IsModelLevelEvaluable;
        public bool IsModelLevelEvaluable { get => _IsModelLevelEvaluable; set => _IsModelLevelEvaluable = value; }
        private IEnumerable<Identity> _Behavior = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Behavior { get => _Behavior; set => _Behavior = value; }
        private IEnumerable<Identity> _Parameter = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Parameter { get => _Parameter; set => _Parameter = value; }
        /// <summary>
        /// OwningType, OwningFeatureMembership, EndOwningType and the other owner-style links are
        /// stored separately, and nothing here keeps them pointing at the same element.
        /// </summary>
        private Identity _OwningType;
        public Identity OwningType { get => _OwningType; set => _OwningType = value; }
        /// <summary>
        /// IsUnique and IsOrdered are independent flags; nothing ties them to Multiplicity or to
        /// how the sequences below are held.
        /// </summary>
        private bool _IsUnique;
        public bool IsUnique { get => _IsUnique; set => _IsUnique = value; }
        private bool _IsOrdered;
        public bool IsOrdered { get => _IsOrdered; set => _IsOrdered = value; }
        /// <summary>
        /// Inside this class the simple name Type binds to this property before System.Type, so any
        /// code added here that means the runtime type must write System.Type in full.
        /// </summary>
        private IEnumerable<Identity> _Type = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Type { get => _Type; set => _Type = value; }
        private IEnumerable<Identity> _OwnedRedefinition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRedefinition { get => _OwnedRedefinition; set => _OwnedRedefinition = value; }
        private IEnumerable<Identity> _OwnedSubsetting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSubsetting { get => _OwnedSubsetting; set => _OwnedSubsetting = value; }
        private Identity _OwningFeatureMembership;
        public Identity OwningFeatureMembership { get => _OwningFeatureMembership; set => _OwningFeatureMembership = value; }
        private bool _IsComposite;
        public bool IsComposite { get => _IsComposite; set => _IsComposite = value; }
        private bool _IsEnd;
        public bool IsEnd { get => _IsEnd; set => _IsEnd = value; }
        private Identity _EndOwningType;
        public Identity EndOwningType { get => _EndOwningType; set => _EndOwningType = value; }
        private IEnumerable<Identity> _OwnedTyping = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedTyping { get => _OwnedTyping; set => _OwnedTyping = value; }
        private IEnumerable<Identity> _FeaturingType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> FeaturingType { get => _FeaturingType; set => _FeaturingType = value; }
        private IEnumerable<Identity> _OwnedTypeFeaturing = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedTypeFeaturing { get => _OwnedTypeFeaturing; set => _OwnedTypeFeaturing = value; }
        /// <summary>
        /// IsDerived, IsPortion, IsVariable and IsConstant are plain flags with no rule between
        /// them, so any combination, including all true, can be stored.
        /// </summary>
        private bool _IsDerived;
        public bool IsDerived { get => _IsDerived; set => _IsDerived = value; }
        private IEnumerable<Identity> _ChainingFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ChainingFeature { get => _ChainingFeature; set => _ChainingFeature = value; }
        private IEnumerable<Identity> _OwnedFeatureInverting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureInverting { get => _OwnedFeatureInverting; set => _OwnedFeatureInverting = value; }
        private IEnumerable<Identity> _OwnedFeatureChaining = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureChaining { get => _OwnedFeatureChaining; set => _OwnedFeatureChaining = value; }
        private bool _IsPortion;
        public bool IsPortion { get => _IsPortion; set => _IsPortion = value; }
        private bool _IsVariable;
        public bool IsVariable { get => _IsVariable; set => _IsVariable = value; }
        private bool _IsConstant;
        public bool IsConstant { get => _IsConstant; set => _IsConstant = value; }
        private Identity _OwnedReferenceSubsetting;
        public Identity OwnedReferenceSubsetting { get => _OwnedReferenceSubsetting; set => _OwnedReferenceSubsetting = value; }
        private Identity _FeatureTarget;
        public Identity FeatureTarget { get => _FeatureTarget; set => _FeatureTarget = value; }
        private Identity _CrossFeature;
        public Identity CrossFeature { get => _CrossFeature; set => _CrossFeature = value; }
        /// <summary>
        /// Holds the enum member whose underlying value is zero until it is set, because the field
        /// has no initialiser.
        /// </summary>
        private FeatureDirectionKind _Direction;
        public FeatureDirectionKind Direction { get => _Direction; set => _Direction = value; }
        private Identity _OwnedCrossSubsetting;
        public Identity OwnedCrossSubsetting { get => _OwnedCrossSubsetting; set => _OwnedCrossSubsetting = value; }
        private IEnumerable<Identity> _OwnedSpecialization = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSpecialization { get => _OwnedSpecialization; set => _OwnedSpecialization = value; }
        private IEnumerable<Identity> _OwnedFeatureMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureMembership { get => _OwnedFeatureMembership; set => _OwnedFeatureMembership = value; }
        /// <summary>
        /// Feature and OwnedFeature are filled independently. Nothing makes OwnedFeature a subset
        /// of Feature, so each has to be populated by whoever builds the DTO.
        /// </summary>
        private IEnumerable<Identity> _Feature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Feature { get => _Feature; set => _Feature = value; }
        private IEnumerable<Identity> _OwnedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeature { get => _OwnedFeature; set => _OwnedFeature = value; }
        private IEnumerable<Identity> _Input = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Input { get => _Input; set => _Input = value; }
        private IEnumerable<Identity> _Output = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Output { get => _Output; set => _Output = value; }
        private bool _IsAbstract;
        public bool IsAbstract { get => _IsAbstract; set => _IsAbstract = value; }
        private IEnumerable<Identity> _InheritedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> InheritedMembership { get => _InheritedMembership; set => _InheritedMembership = value; }
        private IEnumerable<Identity> _EndFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> EndFeature { get => _EndFeature; set => _EndFeature = value; }
        private IEnumerable<Identity> _OwnedEndFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedEndFeature { get => _OwnedEndFeature; set => _OwnedEndFeature = value; }
        private bool _IsSufficient;
        public bool IsSufficient { get => _IsSufficient; set => _IsSufficient = value; }
        private Identity _OwnedConjugator;
        public Identity OwnedConjugator { get => _OwnedConjugator; set => _OwnedConjugator = value; }
        private bool _IsConjugated;
        public bool IsConjugated { get => _IsConjugated; set => _IsConjugated = value; }
        /// <summary>
        /// InheritedFeature is stored, not worked out from the specialization links, so it only
        /// reflects what the producer put in.
        /// </summary>
        private IEnumerable<Identity> _InheritedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> InheritedFeature { get => _InheritedFeature; set => _InheritedFeature = value; }
        private Identity _Multiplicity;
        public Identity Multiplicity { get => _Multiplicity; set => _Multiplicity = value; }
        private IEnumerable<Identity> _UnioningType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> UnioningType { get => _UnioningType; set => _UnioningType = value; }
        private IEnumerable<Identity> _OwnedIntersecting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedIntersecting { get => _OwnedIntersecting; set => _OwnedIntersecting = value; }
        private IEnumerable<Identity> _IntersectingType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> IntersectingType { get => _IntersectingType; set => _IntersectingType = value; }
        private IEnumerable<Identity> _OwnedUnioning = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedUnioning { get => _OwnedUnioning; set => _OwnedUnioning = value; }
        private IEnumerable<Identity> _OwnedDisjoining = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDisjoining { get => _OwnedDisjoining; set => _OwnedDisjoining = value; }
        /// <summary>
        /// FeatureMembership, Membership, OwnedMembership and ImportedMembership are separate
        /// sequences, and nothing here checks that they agree with each other.
        /// </summary>
        private IEnumerable<Identity> _FeatureMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> FeatureMembership { get => _FeatureMembership; set => _FeatureMembership = value; }
        private IEnumerable<Identity> _DifferencingType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DifferencingType { get => _DifferencingType; set => _DifferencingType = value; }
        private IEnumerable<Identity> _OwnedDifferencing = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDifferencing { get => _OwnedDifferencing; set => _OwnedDifferencing = value; }
        private IEnumerable<Identity> _DirectedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedFeature { get => _DirectedFeature; set => _DirectedFeature = value; }
        private IEnumerable<Identity> _Membership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Membership { get => _Membership; set => _Membership = value; }
        private IEnumerable<Identity> _OwnedImport = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedImport { get => _OwnedImport; set => _OwnedImport = value; }
        /// <summary>
        /// Member and OwnedMember are likewise independent lists of identities, not views computed
        /// from the membership sequences above.
        /// </summary>
        private IEnumerable<Identity> _Member = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Member { get => _Member; set => _Member = value; }
        private IEnumerable<Identity> _OwnedMember = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMember { get => _OwnedMember; set => _OwnedMember = value; }
        private IEnumerable<Identity> _OwnedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMembership { get => _OwnedMembership; set => _OwnedMembership = value; }
        private IEnumerable<Identity> _ImportedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ImportedMembership { get => _ImportedMembership; set => _ImportedMembership = value; }
        private Identity _OwningMembership;
        public Identity OwningMembership { get => _OwningMembership; set => _OwningMembership = value; }
        /// <summary>
        /// OwningRelationship, OwningNamespace and Owner have no initialiser and hold their default
        /// until set. Setting one does not update the others.
        /// </summary>
        private Identity _OwningRelationship;
        public Identity OwningRelationship { get => _OwningRelationship; set => _OwningRelationship = value; }
        private Identity _OwningNamespace;
        public Identity OwningNamespace { get => _OwningNamespace; set => _OwningNamespace = value; }
        /// <summary>
        /// ElementId is a plain string that is null until set; nothing here checks its format or
        /// whether it is unique.
        /// </summary>
        private string _ElementId;
        public string ElementId { get => _ElementId; set => _ElementId = value; }
        /// <summary>
        /// OwnedRelationship and OwnedElement start empty, and nothing links them to Owner on the
        /// elements they refer to.
        /// </summary>
        private IEnumerable<Identity> _OwnedRelationship = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRelationship { get => _OwnedRelationship; set => _OwnedRelationship = value; }
        private Identity _Owner;
        public Identity Owner { get => _Owner; set => _Owner = value; }
        private IEnumerable<Identity> _OwnedElement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedElement { get => _OwnedElement; set => _OwnedElement = value; }
        private IEnumerable<Identity> _Documentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation { get => _Documentation; set => _Documentation = value; }
        private IEnumerable<Identity> _OwnedAnnotation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation { get => _OwnedAnnotation; set => _OwnedAnnotation = value; }
        private IEnumerable<Identity> _TextualRepresentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation { get => _TextualRepresentation; set => _TextualRepresentation = value; }
        /// <summary>
        /// Unlike the other links, AliasIds holds strings rather than Identity values. It starts as
        /// an empty sequence, and the setter keeps whatever enumerable it is given.
        /// </summary>
        private IEnumerable<string> _AliasIds = Enumerable.Empty<string>();
        public IEnumerable<string> AliasIds { get => _AliasIds; set => _AliasIds = value; }
        /// <summary>
        /// DeclaredShortName, DeclaredName, ShortName, Name and QualifiedName are five unrelated
        /// fields. Name is not derived from DeclaredName, and QualifiedName is not built here, so
        /// each has to be assigned on its own.
        /// </summary>
        private string _DeclaredShortName;
        public string DeclaredShortName { get => _DeclaredShortName; set => _DeclaredShortName = value; }
        private string _DeclaredName;
        public string DeclaredName { get => _DeclaredName; set => _DeclaredName = value; }
        private string _ShortName;
        public string ShortName { get => _ShortName; set => _ShortName = value; }
        private string _Name;
        public string Name { get => _Name; set => _Name = value; }
        private string _QualifiedName;
        public string QualifiedName { get => _QualifiedName; set => _QualifiedName = value; }
        /// <summary>
        /// IsImpliedIncluded and IsLibraryElement default to false and are only changed by an
        /// explicit assignment.
        /// </summary>
        private bool _IsImpliedIncluded;
        public bool IsImpliedIncluded { get => _IsImpliedIncluded; set => _IsImpliedIncluded = value; }
        private bool _IsLibraryElement;
        public bool IsLibraryElement { get => _IsLibraryElement; set => _IsLibraryElement = value; }
        /// <summary>
        /// Operator holds the operator symbol as free text with no check against any set of allowed
        /// values, and it stays null until assigned.
        /// </summary>
        private string _Operator;
        public string Operator { get => _Operator; set => _Operator = value; }
    }
}
