/*
 * Holds one behavior model element as a flat data-transfer object. Links to other elements are
 * kept only as Identity values, singly or in sequences, alongside plain strings and flags. Each
 * property is a bare get/set pair over its own backing field, with no validation, derivation or
 * cross-property checks. Derived-looking sets such as Feature and OwnedFeature therefore agree
 * only if the caller fills them that way. Sequence fields start as empty sequences, strings start
 * null and flags start false, so a freshly built instance can be enumerated without null checks.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Implements IDtoBase. No member here reads another member, so properties may be assigned in
    /// any order.
    /// </summary>
    public class DtoBehavior : IDtoBase
	{
		#region Association(s)

		/// <summary>
		/// Starts as Enumerable.Empty rather than null so callers can enumerate it on a new
		/// instance. The same shared empty instance backs each sequence field until replaced, which
		/// is harmless because it cannot be modified.
		/// </summary>
		private IEnumerable<Identity> ownedSubclassification = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> OwnedSubclassification
		{
			get
			{
				return ownedSubclassification;
			}

			// Stores the caller's reference without copying. If a List is assigned and the caller
			// later adds to it, this property reflects the addition. A null assigned here is
			// returned as null, and a foreach over it would then throw.
			set
			{
				ownedSubclassification = value;
			}
		}

		private IEnumerable<Identity> ownedSpecialization = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> OwnedSpecialization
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

		private IEnumerable<Identity> ownedFeatureMembership = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> OwnedFeatureMembership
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

		/// <summary>
		/// No relation to OwnedFeature or InheritedFeature is computed. If a loader fills only
		/// OwnedFeature, Feature stays empty.
		/// </summary>
		private IEnumerable<Identity> feature = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> Feature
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

		private IEnumerable<Identity> ownedFeature = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> OwnedFeature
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
		/// Input and Output are independent sequences. Nothing here checks that they are disjoint
		/// or that they appear in DirectedFeature.
		/// </summary>
		private IEnumerable<Identity> input = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> Input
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

		private IEnumerable<Identity> output = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> Output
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

		#endregion Association(s)

		#region Attribute(s)

		/// <summary>
		/// Initialized with default, which for bool is false, the same value isSufficient gets
		/// below without an initializer.
		/// </summary>
		private bool isAbstract = default;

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

		#endregion Attribute(s)

		/// <summary>
		/// Sits outside the regions but is still a plain stored sequence, not computed from
		/// Membership or OwnedMembership.
		/// </summary>
		private IEnumerable<Identity> inheritedMembership = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> InheritedMembership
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

		private IEnumerable<Identity> endFeature = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> EndFeature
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

		private IEnumerable<Identity> ownedEndFeature = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> OwnedEndFeature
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

		private bool isSufficient;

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

		/// <summary>
		/// Single references are not pre-initialized, so they hold the default for Identity until
		/// set. IsConjugated is a separate flag and is not derived from whether this is set.
		/// </summary>
		private Identity ownedConjugator;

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

		private bool isConjugated;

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

		private IEnumerable<Identity> inheritedFeature = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> InheritedFeature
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

		/// <summary>
		/// A single Identity rather than a sequence, and like the other single references it keeps
		/// its default until assigned.
		/// </summary>
		private Identity multiplicity;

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

		/// <summary>
		/// If a LINQ query is assigned, it is stored unevaluated and rerun on each enumeration. For
		/// example, if list.Where(...) over a two-item list is assigned and a third matching item
		/// is added later, this property yields three items.
		/// </summary>
		private IEnumerable<Identity> unioningType = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> UnioningType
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

		private IEnumerable<Identity> ownedIntersecting = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> OwnedIntersecting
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

		private IEnumerable<Identity> intersectingType = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> IntersectingType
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

		private IEnumerable<Identity> ownedUnioning = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> OwnedUnioning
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

		private IEnumerable<Identity> ownedDisjoining = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> OwnedDisjoining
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

		private IEnumerable<Identity> featureMembership = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> FeatureMembership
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

		private IEnumerable<Identity> differencingType = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> DifferencingType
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

		private IEnumerable<Identity> ownedDifferencing = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> OwnedDifferencing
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

		private IEnumerable<Identity> directedFeature = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> DirectedFeature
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
		/// Membership, OwnedMembership, ImportedMembership and InheritedMembership are four
		/// independent sequences. Nothing recomputes Membership when the others change.
		/// </summary>
		private IEnumerable<Identity> membership = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> Membership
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

		private IEnumerable<Identity> ownedImport = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> OwnedImport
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

		private IEnumerable<Identity> member = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> Member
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

		private IEnumerable<Identity> ownedMember = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> OwnedMember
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

		private IEnumerable<Identity> ownedMembership = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> OwnedMembership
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

		private IEnumerable<Identity> importedMembership = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> ImportedMembership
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

		private Identity owningMembership;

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

		private Identity owningRelationship;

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

		private Identity owningNamespace;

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
		/// Null until assigned and stored without any format check.
		/// </summary>
		private string elementId;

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

		private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> OwnedRelationship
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
		/// Owner, OwningNamespace, OwningMembership and OwningRelationship are independent single
		/// references. Setting one leaves the others untouched.
		/// </summary>
		private Identity owner;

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

		private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> OwnedElement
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

		private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> Documentation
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

		private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> OwnedAnnotation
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

		private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> TextualRepresentation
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
		/// The only sequence here holding strings rather than Identity values. It too starts empty.
		/// </summary>
		private IEnumerable<string> aliasIds = Enumerable.Empty<string>();

		public IEnumerable<string> AliasIds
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

		private string declaredShortName;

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

		private string declaredName;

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

		private string shortName;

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
		/// Name and ShortName are stored separately from DeclaredName and DeclaredShortName.
		/// Setting one pair does not update the other.
		/// </summary>
		private string name;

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
		/// Stored as given, not built from OwningNamespace and Name.
		/// </summary>
		private string qualifiedName;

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

		private bool isImpliedIncluded;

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

		/// <summary>
		/// Flags default to false when not set, so a value missing from the source reads as false
		/// rather than unknown.
		/// </summary>
		private bool isLibraryElement;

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
		/// Step and Parameter are plain stored sequences that start empty like the others. Neither
		/// is filtered from Feature.
		/// </summary>
		private IEnumerable<Identity> step = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> Step
		{
			get
			{
				return step;
			}

			set
			{
				step = value;
			}
		}

		private IEnumerable<Identity> parameter = Enumerable.Empty<Identity>();

		public IEnumerable<Identity> Parameter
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
	}
}
