using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Contracts.Core;
#endif

namespace MelteBex.DataModels.MySysML2.DTO
{
	/// <summary>
	/// Plain data holder for one infinity literal element. It contains no logic, validation or
	/// change tracking. Equals and == are not overridden, so two instances holding identical values
	/// compare unequal. Comparing two records therefore has to go property by property.
	/// </summary>
	public class DtoLiteralInfinity : IDtoBase
	{
		/// <summary>
		/// Single-valued links hold one Identity each. Until set they hold default(Identity), so an
		/// unassigned link looks the same as one assigned that default.
		/// </summary>
		private Identity _function;
		private Identity _result;
		/// <summary>
		/// Boolean flags start as false. After deserialising, a missing flag and a flag explicitly
		/// sent as false look the same.
		/// </summary>
		private bool _isModelLevelEvaluable;
		/// <summary>
		/// Every collection field starts as an empty sequence, so a record that was never filled
		/// enumerates to nothing rather than throwing. That guarantee lasts only until a setter
		/// runs. A null passed to a setter is stored and returned as is.
		/// </summary>
		private IEnumerable<Identity> _behavior = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _parameter = Enumerable.Empty<Identity>();
		private Identity _owningType;
		private bool _isUnique;
		private bool _isOrdered;
		private IEnumerable<Identity> _type = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedRedefinition = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedSubsetting = Enumerable.Empty<Identity>();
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
		private bool _isPortion;
		private bool _isVariable;
		private bool _isConstant;
		private Identity _ownedReferenceSubsetting;
		private Identity _featureTarget;
		private Identity _crossFeature;
		/// <summary>
		/// Until it is set, Direction holds the enum member whose value is zero. A record that
		/// never received a direction cannot be told apart from one explicitly given that member.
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
		/// ElementId is the only identifier held as a string. It is null until assigned. This class
		/// does not check it for emptiness or uniqueness, so two records can carry the same
		/// ElementId.
		/// </summary>
		private string _elementId;
		private IEnumerable<Identity> _ownedRelationship = Enumerable.Empty<Identity>();
		private Identity _owner;
		private IEnumerable<Identity> _ownedElement = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _documentation = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedAnnotation = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _textualRepresentation = Enumerable.Empty<Identity>();
		/// <summary>
		/// AliasIds holds plain strings rather than Identity values. It starts empty. Entries are
		/// kept exactly as given, including duplicates and their order.
		/// </summary>
		private IEnumerable<string> _aliasIds = Enumerable.Empty<string>();
		/// <summary>
		/// The declared names and the effective names are four independent fields. Nothing here
		/// derives Name from DeclaredName or ShortName from DeclaredShortName. Keeping them
		/// consistent is up to whoever fills the record.
		/// </summary>
		private string _declaredShortName;
		private string _declaredName;
		private string _shortName;
		private string _name;
		private string _qualifiedName;
		private bool _isImpliedIncluded;
		private bool _isLibraryElement;

		/// <summary>
		/// Getter for property: Function
		/// </summary>
		public Identity Function
		{
			// Each property reads and writes its backing field directly, with no checks and no
			// notification. Any value is accepted and handed back unchanged. No JSON attributes
			// appear in this class, so System.Text.Json takes member names from the property names
			// under the serializer options in use. Renaming a property changes the serialized
			// name.
			get { return _function; }
			set { _function = value; }
		}

		/// <summary>
		/// Getter for property: Result
		/// </summary>
		public Identity Result
		{
			get { return _result; }
			set { _result = value; }
		}

		/// <summary>
		/// Getter for property: IsModelLevelEvaluable
		/// </summary>
		public bool IsModelLevelEvaluable
		{
			get { return _isModelLevelEvaluable; }
			set { _isModelLevelEvaluable = value; }
		}

		/// <summary>
		/// Getter for property: Behavior
		/// </summary>
		public IEnumerable<Identity> Behavior
		{
			get { return _behavior; }
			// The setter keeps the caller's sequence by reference and does not copy it. A lazy
			// LINQ query assigned here runs again on every enumeration, and later changes to a
			// source list show through this record. Materialise the sequence first if a fixed
			// snapshot is needed. The same holds for every other IEnumerable property in this
			// class.
			set { _behavior = value; }
		}

		/// <summary>
		/// Getter for property: Parameter
		/// </summary>
		public IEnumerable<Identity> Parameter
		{
			get { return _parameter; }
			set { _parameter = value; }
		}

		/// <summary>
		/// Getter for property: OwningType
		/// </summary>
		public Identity OwningType
		{
			get { return _owningType; }
			set { _owningType = value; }
		}

		/// <summary>
		/// Getter for property: IsUnique
		/// </summary>
		public bool IsUnique
		{
			get { return _isUnique; }
			set { _isUnique = value; }
		}

		/// <summary>
		/// Getter for property: IsOrdered
		/// </summary>
		public bool IsOrdered
		{
			get { return _isOrdered; }
			set { _isOrdered = value; }
		}

		/// <summary>
		/// Getter for property: Type
		/// </summary>
		public IEnumerable<Identity> Type
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// Getter for property: OwnedRedefinition
		/// </summary>
		public IEnumerable<Identity> OwnedRedefinition
		{
			get { return _ownedRedefinition; }
			set { _ownedRedefinition = value; }
		}

		/// <summary>
		/// Getter for property: OwnedSubsetting
		/// </summary>
		public IEnumerable<Identity> OwnedSubsetting
		{
			get { return _ownedSubsetting; }
			set { _ownedSubsetting = value; }
		}

		/// <summary>
		/// Getter for property: OwningFeatureMembership
		/// </summary>
		public Identity OwningFeatureMembership
		{
			get { return _owningFeatureMembership; }
			set { _owningFeatureMembership = value; }
		}

		/// <summary>
		/// Getter for property: IsComposite
		/// </summary>
		public bool IsComposite
		{
			get { return _isComposite; }
			set { _isComposite = value; }
		}

		/// <summary>
		/// Getter for property: IsEnd
		/// </summary>
		public bool IsEnd
		{
			get { return _isEnd; }
			set { _isEnd = value; }
		}

		/// <summary>
		/// Getter for property: EndOwningType
		/// </summary>
		public Identity EndOwningType
		{
			get { return _endOwningType; }
			set { _endOwningType = value; }
		}

		/// <summary>
		/// Getter for property: OwnedTyping
		/// </summary>
		public IEnumerable<Identity> OwnedTyping
		{
			get { return _ownedTyping; }
			set { _ownedTyping = value; }
		}

		/// <summary>
		/// Getter for property: FeaturingType
		/// </summary>
		public IEnumerable<Identity> FeaturingType
		{
			get { return _featuringType; }
			set { _featuringType = value; }
		}

		/// <summary>
		/// Getter for property: OwnedTypeFeaturing
		/// </summary>
		public IEnumerable<Identity> OwnedTypeFeaturing
		{
			get { return _ownedTypeFeaturing; }
			set { _ownedTypeFeaturing = value; }
		}

		/// <summary>
		/// Getter for property: IsDerived
		/// </summary>
		public bool IsDerived
		{
			get { return _isDerived; }
			set { _isDerived = value; }
		}

		/// <summary>
		/// Getter for property: ChainingFeature
		/// </summary>
		public IEnumerable<Identity> ChainingFeature
		{
			get { return _chainingFeature; }
			set { _chainingFeature = value; }
		}

		/// <summary>
		/// Getter for property: OwnedFeatureInverting
		/// </summary>
		public IEnumerable<Identity> OwnedFeatureInverting
		{
			get { return _ownedFeatureInverting; }
			set { _ownedFeatureInverting = value; }
		}

		/// <summary>
		/// Getter for property: OwnedFeatureChaining
		/// </summary>
		public IEnumerable<Identity> OwnedFeatureChaining
		{
			get { return _ownedFeatureChaining; }
			set { _ownedFeatureChaining = value; }
		}

		/// <summary>
		/// Getter for property: IsPortion
		/// </summary>
		public bool IsPortion
		{
			get { return _isPortion; }
			set { _isPortion = value; }
		}

		/// <summary>
		/// Getter for property: IsVariable
		/// </summary>
		public bool IsVariable
		{
			get { return _isVariable; }
			set { _isVariable = value; }
		}

		/// <summary>
		/// Getter for property: IsConstant
		/// </summary>
		public bool IsConstant
		{
			get { return _isConstant; }
			set { _isConstant = value; }
		}

		/// <summary>
		/// Getter for property: OwnedReferenceSubsetting
		/// </summary>
		public Identity OwnedReferenceSubsetting
		{
			get { return _ownedReferenceSubsetting; }
			set { _ownedReferenceSubsetting = value; }
		}

		/// <summary>
		/// Getter for property: FeatureTarget
		/// </summary>
		public Identity FeatureTarget
		{
			get { return _featureTarget; }
			set { _featureTarget = value; }
		}

		/// <summary>
		/// Getter for property: CrossFeature
		/// </summary>
		public Identity CrossFeature
		{
			get { return _crossFeature; }
			set { _crossFeature = value; }
		}

		/// <summary>
		/// Getter for property: Direction
		/// </summary>
		public FeatureDirectionKind Direction
		{
			get { return _direction; }
			set { _direction = value; }
		}

		/// <summary>
		/// Getter for property: OwnedCrossSubsetting
		/// </summary>
		public Identity OwnedCrossSubsetting
		{
			get { return _ownedCrossSubsetting; }
			set { _ownedCrossSubsetting = value; }
		}

		/// <summary>
		/// Getter for property: OwnedSpecialization
		/// </summary>
		public IEnumerable<Identity> OwnedSpecialization
		{
			get { return _ownedSpecialization; }
			set { _ownedSpecialization = value; }
		}

		/// <summary>
		/// Getter for property: OwnedFeatureMembership
		/// </summary>
		public IEnumerable<Identity> OwnedFeatureMembership
		{
			get { return _ownedFeatureMembership; }
			set { _ownedFeatureMembership = value; }
		}

		/// <summary>
		/// Getter for property: Feature
		/// </summary>
		public IEnumerable<Identity> Feature
		{
			get { return _feature; }
			set { _feature = value; }
		}

		/// <summary>
		/// Getter for property: OwnedFeature
		/// </summary>
		public IEnumerable<Identity> OwnedFeature
		{
			get { return _ownedFeature; }
			set { _ownedFeature = value; }
		}

		/// <summary>
		/// Getter for property: Input
		/// </summary>
		public IEnumerable<Identity> Input
		{
			get { return _input; }
			set { _input = value; }
		}

		/// <summary>
		/// Getter for property: Output
		/// </summary>
		public IEnumerable<Identity> Output
		{
			get { return _output; }
			set { _output = value; }
		}

		/// <summary>
		/// Getter for property: IsAbstract
		/// </summary>
		public bool IsAbstract
		{
			get { return _isAbstract; }
			set { _isAbstract = value; }
		}

		/// <summary>
		/// Getter for property: InheritedMembership
		/// </summary>
		public IEnumerable<Identity> InheritedMembership
		{
			get { return _inheritedMembership; }
			set { _inheritedMembership = value; }
		}

		/// <summary>
		/// Getter for property: EndFeature
		/// </summary>
		public IEnumerable<Identity> EndFeature
		{
			get { return _endFeature; }
			set { _endFeature = value; }
		}

		/// <summary>
		/// Getter for property: OwnedEndFeature
		/// </summary>
		public IEnumerable<Identity> OwnedEndFeature
		{
			get { return _ownedEndFeature; }
			set { _ownedEndFeature = value; }
		}

		/// <summary>
		/// Getter for property: IsSufficient
		/// </summary>
		public bool IsSufficient
		{
			get { return _isSufficient; }
			set { _isSufficient = value; }
		}

		/// <summary>
		/// Getter for property: OwnedConjugator
		/// </summary>
		public Identity OwnedConjugator
		{
			get { return _ownedConjugator; }
			set { _ownedConjugator = value; }
		}

		/// <summary>
		/// Getter for property: IsConjugated
		/// </summary>
		public bool IsConjugated
		{
			get { return _isConjugated; }
			set { _isConjugated = value; }
		}

		/// <summary>
		/// Getter for property: InheritedFeature
		/// </summary>
		public IEnumerable<Identity> InheritedFeature
		{
			get { return _inheritedFeature; }
			set { _inheritedFeature = value; }
		}

		/// <summary>
		/// Getter for property: Multiplicity
		/// </summary>
		public Identity Multiplicity
		{
			get { return _multiplicity; }
			set { _multiplicity = value; }
		}

		/// <summary>
		/// Getter for property: UnioningType
		/// </summary>
		public IEnumerable<Identity> UnioningType
		{
			get { return _unioningType; }
			set { _unioningType = value; }
		}

		/// <summary>
		/// Getter for property: OwnedIntersecting
		/// </summary>
		public IEnumerable<Identity> OwnedIntersecting
		{
			get { return _ownedIntersecting; }
			set { _ownedIntersecting = value; }
		}

		/// <summary>
		/// Getter for property: IntersectingType
		/// </summary>
		public IEnumerable<Identity> IntersectingType
		{
			get { return _intersectingType; }
			set { _intersectingType = value; }
		}

		/// <summary>
		/// Getter for property: OwnedUnioning
		/// </summary>
		public IEnumerable<Identity> OwnedUnioning
		{
			get { return _ownedUnioning; }
			set { _ownedUnioning = value; }
		}

		/// <summary>
		/// Getter for property: OwnedDisjoining
		/// </summary>
		public IEnumerable<Identity> OwnedDisjoining
		{
			get { return _ownedDisjoining; }
			set { _ownedDisjoining = value; }
		}

		/// <summary>
		/// Getter for property: FeatureMembership
		/// </summary>
		public IEnumerable<Identity> FeatureMembership
		{
			get { return _featureMembership; }
			set { _featureMembership = value; }
		}

		/// <summary>
		/// Getter for property: DifferencingType
		/// </summary>
		public IEnumerable<Identity> DifferencingType
		{
			get { return _differencingType; }
			set { _differencingType = value; }
		}

		/// <summary>
		/// Getter for property: OwnedDifferencing
		/// </summary>
		public IEnumerable<Identity> OwnedDifferencing
		{
			get { return _ownedDifferencing; }
			set { _ownedDifferencing = value; }
		}

		/// <summary>
		/// Getter for property: DirectedFeature
		/// </summary>
		public IEnumerable<Identity> DirectedFeature
		{
			get { return _directedFeature; }
			set { _directedFeature = value; }
		}

		/// <summary>
		/// Getter for property: Membership
		/// </summary>
		public IEnumerable<Identity> Membership
		{
			get { return _membership; }
			set { _membership = value; }
		}

		/// <summary>
		/// Getter for property: OwnedImport
		/// </summary>
		public IEnumerable<Identity> OwnedImport
		{
			get { return _ownedImport; }
			set { _ownedImport = value; }
		}

		/// <summary>
		/// Getter for property: Member
		/// </summary>
		public IEnumerable<Identity> Member
		{
			get { return _member; }
			set { _member = value; }
		}

		/// <summary>
		/// Getter for property: OwnedMember
		/// </summary>
		public IEnumerable<Identity> OwnedMember
		{
			get { return _ownedMember; }
			set { _ownedMember = value; }
		}

		/// <summary>
		/// Getter for property: OwnedMembership
		/// </summary>
		public IEnumerable<Identity> OwnedMembership
		{
			get { return _ownedMembership; }
			set { _ownedMembership = value; }
		}

		/// <summary>
		/// Getter for property: ImportedMembership
		/// </summary>
		public IEnumerable<Identity> ImportedMembership
		{
			get { return _importedMembership; }
			set { _importedMembership = value; }
		}

		/// <summary>
		/// Getter for property: OwningMembership
		/// </summary>
		public Identity OwningMembership
		{
			get { return _owningMembership; }
			set { _owningMembership = value; }
		}

		/// <summary>
		/// Getter for property: OwningRelationship
		/// </summary>
		public Identity OwningRelationship
		{
			get { return _owningRelationship; }
			set { _owningRelationship = value; }
		}

		/// <summary>
		/// Getter for property: OwningNamespace
		/// </summary>
		public Identity OwningNamespace
		{
			get { return _owningNamespace; }
			set { _owningNamespace = value; }
		}

		/// <summary>
		/// Getter for property: ElementId
		/// </summary>
		public string ElementId
		{
			// Any string is accepted here, including null or an empty string. Code that matches
			// records by ElementId has to handle those values itself.
			get { return _elementId; }
			set { _elementId = value; }
		}

		/// <summary>
		/// Getter for property: OwnedRelationship
		/// </summary>
		public IEnumerable<Identity> OwnedRelationship
		{
			get { return _ownedRelationship; }
			set { _ownedRelationship = value; }
		}

		/// <summary>
		/// Getter for property: Owner
		/// </summary>
		public Identity Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}

		/// <summary>
		/// Getter for property: OwnedElement
		/// </summary>
		public IEnumerable<Identity> OwnedElement
		{
			get { return _ownedElement; }
			set { _ownedElement = value; }
		}

		/// <summary>
		/// Getter for property: Documentation
		/// </summary>
		public IEnumerable<Identity> Documentation
		{
			get { return _documentation; }
			set { _documentation = value; }
		}

		/// <summary>
		/// Getter for property: OwnedAnnotation
		/// </summary>
		public IEnumerable<Identity> OwnedAnnotation
		{
			get { return _ownedAnnotation; }
			set { _ownedAnnotation = value; }
		}

		/// <summary>
		/// Getter for property: TextualRepresentation
		/// </summary>
		public IEnumerable<Identity> TextualRepresentation
		{
			get { return _textualRepresentation; }
			set { _textualRepresentation = value; }
		}

		/// <summary>
		/// Getter for property: AliasIds
		/// </summary>
		public IEnumerable<string> AliasIds
		{
			get { return _aliasIds; }
			set { _aliasIds = value; }
		}

		/// <summary>
		/// Getter for property: DeclaredShortName
		/// </summary>
		public string DeclaredShortName
		{
			get { return _declaredShortName; }
			set { _declaredShortName = value; }
		}

		/// <summary>
		/// Getter for property: DeclaredName
		/// </summary>
		public string DeclaredName
		{
			get { return _declaredName; }
			set { _declaredName = value; }
		}

		/// <summary>
		/// Getter for property: ShortName
		/// </summary>
		public string ShortName
		{
			get { return _shortName; }
			set { _shortName = value; }
		}

		/// <summary>
		/// Getter for property: Name
		/// </summary>
		public string Name
		{
			// Name may be null when no name was supplied. Display or lookup code that reads it
			// should expect that case.
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// Getter for property: QualifiedName
		/// </summary>
		public string QualifiedName
		{
			// QualifiedName is a stored value like the others. It is not recomputed when Name,
			// Owner or OwningNamespace change, so those values can drift apart unless they are set
			// together.
			get { return _qualifiedName; }
			set { _qualifiedName = value; }
		}

		/// <summary>
		/// Getter for property: IsImpliedIncluded
		/// </summary>
		public bool IsImpliedIncluded
		{
			get { return _isImpliedIncluded; }
			set { _isImpliedIncluded = value; }
		}

		/// <summary>
		/// Getter for property: IsLibraryElement
		/// </summary>
		public bool IsLibraryElement
		{
			// IsLibraryElement and IsImpliedIncluded are stored flags like the rest. Setting them
			// changes no other property of this record.
			get { return _isLibraryElement; }
			set { _isLibraryElement = value; }
		}
	}
}
