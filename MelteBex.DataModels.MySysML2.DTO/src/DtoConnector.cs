/*
 * Holds the state of one connector element as a flat, mutable record. Its members refer to other
 * elements only through Identity values, plus strings, flags and one FeatureDirectionKind value.
 * Every property is a plain get/set pair over its own backing field, so no member reads or writes
 * another, and callers may set members in any order and read them back unchanged. Multi-valued
 * members start as empty sequences, so a freshly built instance can be enumerated without null
 * checks until a caller assigns null. Nothing validates or cross-checks the members, so any
 * consistency between related members rests with the code that fills the object.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
	/// <summary>
	/// Besides implementing IDtoBase, the class has no constructor, methods or logic. The default
	/// parameterless constructor therefore yields an instance whose state is exactly the field
	/// initializers below.
	/// </summary>
	public class DtoConnector : IDtoBase
	{
		#region Fields
		/// <summary>
		/// Single-reference fields have no initializer, so each holds default(Identity) until a
		/// caller sets it; no code in the class replaces that default.
		/// </summary>
		private Identity owningType;
		/// <summary>
		/// Boolean flags start false and change only through their setters. No member ties one flag
		/// to another, so any combination, such as IsVariable and IsConstant both true, is stored
		/// exactly as given.
		/// </summary>
		private bool isUnique;
		private bool isOrdered;
		/// <summary>
		/// Collection fields begin as Enumerable.Empty, so enumerating an untouched instance, or
		/// calling Count() or Any() on it, yields zero items instead of throwing. That holds only
		/// until a setter stores null.
		/// </summary>
		private IEnumerable<Identity> type = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> ownedRedefinition = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> ownedSubsetting = Enumerable.Empty<Identity>();
		private Identity owningFeatureMembership;
		private bool isComposite;
		private bool isEnd;
		private Identity endOwningType;
		private IEnumerable<Identity> ownedTyping = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> featuringType = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> ownedTypeFeaturing = Enumerable.Empty<Identity>();
		private bool isDerived;
		private IEnumerable<Identity> chainingFeature = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> ownedFeatureInverting = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> ownedFeatureChaining = Enumerable.Empty<Identity>();
		private bool isPortion;
		private bool isVariable;
		private bool isConstant;
		private Identity ownedReferenceSubsetting;
		private Identity featureTarget;
		private Identity crossFeature;
		/// <summary>
		/// The enum field has no initializer, so it holds the enum's zero value until set; which
		/// named member that is depends on FeatureDirectionKind's own declaration.
		/// </summary>
		private FeatureDirectionKind direction;
		private Identity ownedCrossSubsetting;
		private IEnumerable<Identity> relatedElement = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> target = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> source = Enumerable.Empty<Identity>();
		private Identity owningRelatedElement;
		private IEnumerable<Identity> ownedRelatedElement = Enumerable.Empty<Identity>();
		private bool isImplied;
		private IEnumerable<Identity> ownedSpecialization = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> ownedFeatureMembership = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> feature = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> ownedFeature = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> input = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> output = Enumerable.Empty<Identity>();
		private bool isAbstract;
		private IEnumerable<Identity> inheritedMembership = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> endFeature = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> ownedEndFeature = Enumerable.Empty<Identity>();
		private bool isSufficient;
		private Identity ownedConjugator;
		private bool isConjugated;
		private IEnumerable<Identity> inheritedFeature = Enumerable.Empty<Identity>();
		private Identity multiplicity;
		private IEnumerable<Identity> unioningType = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> ownedIntersecting = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> intersectingType = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> ownedUnioning = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> ownedDisjoining = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> featureMembership = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> differencingType = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> ownedDifferencing = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> directedFeature = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> membership = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> ownedImport = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> member = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> ownedMember = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> ownedMembership = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> importedMembership = Enumerable.Empty<Identity>();
		private Identity owningMembership;
		private Identity owningRelationship;
		private Identity owningNamespace;
		/// <summary>
		/// ElementId and the name strings start null, not empty, so code reading them from a fresh
		/// instance must handle null.
		/// </summary>
		private string elementId;
		private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
		private Identity owner;
		private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
		/// <summary>
		/// AliasIds is the only collection of plain strings rather than Identity references; like
		/// the others, it starts as an empty sequence.
		/// </summary>
		private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
		private string declaredShortName;
		private string declaredName;
		private string shortName;
		/// <summary>
		/// Name and ShortName are kept apart from DeclaredName and DeclaredShortName; nothing here
		/// copies or derives one pair from the other, so each must be assigned on its own.
		/// </summary>
		private string name;
		private string qualifiedName;
		private bool isImpliedIncluded;
		private bool isLibraryElement;
		private IEnumerable<Identity> relatedFeature = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> association = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> connectorEnd = Enumerable.Empty<Identity>();
		/// <summary>
		/// SourceFeature holds one reference while TargetFeature holds a sequence, whereas Source
		/// and Target are both sequences; code that maps between these members must respect the
		/// different shapes.
		/// </summary>
		private Identity sourceFeature;
		private IEnumerable<Identity> targetFeature = Enumerable.Empty<Identity>();
		private Identity defaultFeaturingType;
	#endregion

	#region Properties
		/// <summary>
		/// Each getter returns its stored field as is and each setter overwrites it with no check,
		/// so a value read back is exactly the value last written, null included.
		/// </summary>
		public Identity OwningType
		{
			get => owningType;
			set => owningType = value;
		}

		public bool IsUnique
		{
			get => isUnique;
			set => isUnique = value;
		}

		public bool IsOrdered
		{
			get => isOrdered;
			set => isOrdered = value;
		}

		/// <summary>
		/// Sequence properties keep the caller's reference rather than a copy. If a List is
		/// assigned and later modified, readers see the change, and if a deferred LINQ query is
		/// assigned, it is re-run on each enumeration. Assigning null replaces the empty default,
		/// after which enumerating the property throws.
		/// </summary>
		public IEnumerable<Identity> Type
		{
			get => type;
			set => type = value;
		}

		public IEnumerable<Identity> OwnedRedefinition
		{
			get => ownedRedefinition;
			set => ownedRedefinition = value;
		}

		public IEnumerable<Identity> OwnedSubsetting
		{
			get => ownedSubsetting;
			set => ownedSubsetting = value;
		}

		public Identity OwningFeatureMembership
		{
			get => owningFeatureMembership;
			set => owningFeatureMembership = value;
		}

		public bool IsComposite
		{
			get => isComposite;
			set => isComposite = value;
		}

		public bool IsEnd
		{
			get => isEnd;
			set => isEnd = value;
		}

		public Identity EndOwningType
		{
			get => endOwningType;
			set => endOwningType = value;
		}

		/// <summary>
		/// OwnedTyping and Type are separate fields; setting one leaves the other unchanged, so a
		/// caller that needs both populated must assign both.
		/// </summary>
		public IEnumerable<Identity> OwnedTyping
		{
			get => ownedTyping;
			set => ownedTyping = value;
		}

		public IEnumerable<Identity> FeaturingType
		{
			get => featuringType;
			set => featuringType = value;
		}

		public IEnumerable<Identity> OwnedTypeFeaturing
		{
			get => ownedTypeFeaturing;
			set => ownedTypeFeaturing = value;
		}

		public bool IsDerived
		{
			get => isDerived;
			set => isDerived = value;
		}

		public IEnumerable<Identity> ChainingFeature
		{
			get => chainingFeature;
			set => chainingFeature = value;
		}

		public IEnumerable<Identity> OwnedFeatureInverting
		{
			get => ownedFeatureInverting;
			set => ownedFeatureInverting = value;
		}

		public IEnumerable<Identity> OwnedFeatureChaining
		{
			get => ownedFeatureChaining;
			set => ownedFeatureChaining = value;
		}

		public bool IsPortion
		{
			get => isPortion;
			set => isPortion = value;
		}

		public bool IsVariable
		{
			get => isVariable;
			set => isVariable = value;
		}

		public bool IsConstant
		{
			get => isConstant;
			set => isConstant = value;
		}

		public Identity OwnedReferenceSubsetting
		{
			get => ownedReferenceSubsetting;
			set => ownedReferenceSubsetting = value;
		}

		public Identity FeatureTarget
		{
			get => featureTarget;
			set => featureTarget = value;
		}

		public Identity CrossFeature
		{
			get => crossFeature;
			set => crossFeature = value;
		}

		/// <summary>
		/// The setter accepts any value of the enum type, including an integer cast to it that
		/// matches no named member, because it performs no range check.
		/// </summary>
		public FeatureDirectionKind Direction
		{
			get => direction;
			set => direction = value;
		}

		public Identity OwnedCrossSubsetting
		{
			get => ownedCrossSubsetting;
			set => ownedCrossSubsetting = value;
		}

		public IEnumerable<Identity> RelatedElement
		{
			get => relatedElement;
			set => relatedElement = value;
		}

		public IEnumerable<Identity> Target
		{
			get => target;
			set => target = value;
		}

		public IEnumerable<Identity> Source
		{
			get => source;
			set => source = value;
		}

		public Identity OwningRelatedElement
		{
			get => owningRelatedElement;
			set => owningRelatedElement = value;
		}

		public IEnumerable<Identity> OwnedRelatedElement
		{
			get => ownedRelatedElement;
			set => ownedRelatedElement = value;
		}

		public bool IsImplied
		{
			get => isImplied;
			set => isImplied = value;
		}

		public IEnumerable<Identity> OwnedSpecialization
		{
			get => ownedSpecialization;
			set => ownedSpecialization = value;
		}

		public IEnumerable<Identity> OwnedFeatureMembership
		{
			get => ownedFeatureMembership;
			set => ownedFeatureMembership = value;
		}

		public IEnumerable<Identity> Feature
		{
			get => feature;
			set => feature = value;
		}

		public IEnumerable<Identity> OwnedFeature
		{
			get => ownedFeature;
			set => ownedFeature = value;
		}

		public IEnumerable<Identity> Input
		{
			get => input;
			set => input = value;
		}

		public IEnumerable<Identity> Output
		{
			get => output;
			set => output = value;
		}

		public bool IsAbstract
		{
			get => isAbstract;
			set => isAbstract = value;
		}

		/// <summary>
		/// InheritedMembership is a stored value, not computed from OwnedSpecialization or any
		/// other member, so it reflects only what a caller last assigned.
		/// </summary>
		public IEnumerable<Identity> InheritedMembership
		{
			get => inheritedMembership;
			set => inheritedMembership = value;
		}

		public IEnumerable<Identity> EndFeature
		{
			get => endFeature;
			set => endFeature = value;
		}

		public IEnumerable<Identity> OwnedEndFeature
		{
			get => ownedEndFeature;
			set => ownedEndFeature = value;
		}

		public bool IsSufficient
		{
			get => isSufficient;
			set => isSufficient = value;
		}

		public Identity OwnedConjugator
		{
			get => ownedConjugator;
			set => ownedConjugator = value;
		}

		public bool IsConjugated
		{
			get => isConjugated;
			set => isConjugated = value;
		}

		/// <summary>
		/// Like InheritedMembership, InheritedFeature is stored rather than derived, and it is not
		/// kept in step with Feature or OwnedFeature.
		/// </summary>
		public IEnumerable<Identity> InheritedFeature
		{
			get => inheritedFeature;
			set => inheritedFeature = value;
		}

		public Identity Multiplicity
		{
			get => multiplicity;
			set => multiplicity = value;
		}

		public IEnumerable<Identity> UnioningType
		{
			get => unioningType;
			set => unioningType = value;
		}

		public IEnumerable<Identity> OwnedIntersecting
		{
			get => ownedIntersecting;
			set => ownedIntersecting = value;
		}

		public IEnumerable<Identity> IntersectingType
		{
			get => intersectingType;
			set => intersectingType = value;
		}

		public IEnumerable<Identity> OwnedUnioning
		{
			get => ownedUnioning;
			set => ownedUnioning = value;
		}

		public IEnumerable<Identity> OwnedDisjoining
		{
			get => ownedDisjoining;
			set => ownedDisjoining = value;
		}

		public IEnumerable<Identity> FeatureMembership
		{
			get => featureMembership;
			set => featureMembership = value;
		}

		public IEnumerable<Identity> DifferencingType
		{
			get => differencingType;
			set => differencingType = value;
		}

		public IEnumerable<Identity> OwnedDifferencing
		{
			get => ownedDifferencing;
			set => ownedDifferencing = value;
		}

		public IEnumerable<Identity> DirectedFeature
		{
			get => directedFeature;
			set => directedFeature = value;
		}

		/// <summary>
		/// Membership is not assembled from OwnedMembership and ImportedMembership here; the three
		/// sequences are independent, and updating one leaves the others as they were.
		/// </summary>
		public IEnumerable<Identity> Membership
		{
			get => membership;
			set => membership = value;
		}

		public IEnumerable<Identity> OwnedImport
		{
			get => ownedImport;
			set => ownedImport = value;
		}

		public IEnumerable<Identity> Member
		{
			get => member;
			set => member = value;
		}

		public IEnumerable<Identity> OwnedMember
		{
			get => ownedMember;
			set => ownedMember = value;
		}

		public IEnumerable<Identity> OwnedMembership
		{
			get => ownedMembership;
			set => ownedMembership = value;
		}

		public IEnumerable<Identity> ImportedMembership
		{
			get => importedMembership;
			set => importedMembership = value;
		}

		public Identity OwningMembership
		{
			get => owningMembership;
			set => owningMembership = value;
		}

		public Identity OwningRelationship
		{
			get => owningRelationship;
			set => owningRelationship = value;
		}

		public Identity OwningNamespace
		{
			get => owningNamespace;
			set => owningNamespace = value;
		}

		/// <summary>
		/// ElementId is an ordinary settable string: nothing here makes it unique or non-empty, or
		/// prevents it from being overwritten after first assignment.
		/// </summary>
		public string ElementId
		{
			get => elementId;
			set => elementId = value;
		}

		public IEnumerable<Identity> OwnedRelationship
		{
			get => ownedRelationship;
			set => ownedRelationship = value;
		}

		public Identity Owner
		{
			get => owner;
			set => owner = value;
		}

		public IEnumerable<Identity> OwnedElement
		{
			get => ownedElement;
			set => ownedElement = value;
		}

		public IEnumerable<Identity> Documentation
		{
			get => documentation;
			set => documentation = value;
		}

		public IEnumerable<Identity> OwnedAnnotation
		{
			get => ownedAnnotation;
			set => ownedAnnotation = value;
		}

		public IEnumerable<Identity> TextualRepresentation
		{
			get => textualRepresentation;
			set => textualRepresentation = value;
		}

		/// <summary>
		/// The setter accepts any string sequence, including one with duplicates or null entries;
		/// no filtering happens here.
		/// </summary>
		public IEnumerable<string> AliasIds
		{
			get => aliasIds;
			set => aliasIds = value;
		}

		public string DeclaredShortName
		{
			get => declaredShortName;
			set => declaredShortName = value;
		}

		public string DeclaredName
		{
			get => declaredName;
			set => declaredName = value;
		}

		public string ShortName
		{
			get => shortName;
			set => shortName = value;
		}

		public string Name
		{
			get => name;
			set => name = value;
		}

		/// <summary>
		/// QualifiedName is not composed from Name and OwningNamespace; it holds whatever string a
		/// caller last stored, so renaming through Name leaves it unchanged.
		/// </summary>
		public string QualifiedName
		{
			get => qualifiedName;
			set => qualifiedName = value;
		}

		public bool IsImpliedIncluded
		{
			get => isImpliedIncluded;
			set => isImpliedIncluded = value;
		}

		public bool IsLibraryElement
		{
			get => isLibraryElement;
			set => isLibraryElement = value;
		}

		/// <summary>
		/// RelatedFeature, ConnectorEnd, Source and Target are independent fields, and setting one
		/// does not update another, so keeping them consistent is left to whoever fills the object.
		/// </summary>
		public IEnumerable<Identity> RelatedFeature
		{
			get => relatedFeature;
			set => relatedFeature = value;
		}

		public IEnumerable<Identity> Association
		{
			get => association;
			set => association = value;
		}

		public IEnumerable<Identity> ConnectorEnd
		{
			get => connectorEnd;
			set => connectorEnd = value;
		}

		/// <summary>
		/// Like the other single references, SourceFeature stays at default(Identity) unless
		/// assigned, so readers must handle that default value.
		/// </summary>
		public Identity SourceFeature
		{
			get => sourceFeature;
			set => sourceFeature = value;
		}

		public IEnumerable<Identity> TargetFeature
		{
			get => targetFeature;
			set => targetFeature = value;
		}

		/// <summary>
		/// DefaultFeaturingType is likewise a single Identity with no initializer, and it is not
		/// derived from FeaturingType or OwnedTypeFeaturing.
		/// </summary>
		public Identity DefaultFeaturingType
		{
			get => defaultFeaturingType;
			set => defaultFeaturingType = value;
		}
	#endregion
	}
}
