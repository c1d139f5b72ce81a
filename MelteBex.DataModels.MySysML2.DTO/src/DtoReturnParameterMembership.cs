/*
 * Holds the state of one return-parameter membership as a flat data-transfer object, with one
 * private field behind each get/set property and no logic between them. Related elements are held
 * as Identity values or sequences of them, and names and ids are held as plain strings. Each
 * setter stores its value as given, with no validation or cross-field updates. Each getter returns
 * the stored value unchanged. Because no member depends on another, properties can be set in any
 * order, and the caller is responsible for keeping related values consistent.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
	/// <summary>
	/// Implements IDtoBase only through its public properties, since no methods are declared in
	/// this class.
	/// </summary>
	public class DtoReturnParameterMembership : IDtoBase
	{
		/// <summary>
		/// Identity fields start at the default value of Identity until a caller assigns them.
		/// </summary>
		private Identity ownedMemberParameter;

		private Identity owningType;

		private Identity ownedMemberFeature;

		private Identity ownedMemberElement;

		/// <summary>
		/// Kept separately from ownedMemberElement, so setting the Identity does not fill in this
		/// id, and setting the id does not fill in the Identity.
		/// </summary>
		private string ownedMemberElementId;

		private string ownedMemberShortName;

		private string ownedMemberName;

		private string memberElementId;

		private Identity membershipOwningNamespace;

		private string memberShortName;

		private Identity memberElement;

		private string memberName;

		/// <summary>
		/// Starts at the enum's default value, so an instance whose Visibility is never set still
		/// reports that value rather than failing.
		/// </summary>
		private VisibilityKind visibility;

		/// <summary>
		/// Collection fields start as empty sequences, so a fresh instance can be enumerated
		/// without a null check.
		/// </summary>
		private IEnumerable<Identity> relatedElement = Enumerable.Empty<Identity>();

		private IEnumerable<Identity> target = Enumerable.Empty<Identity>();

		private IEnumerable<Identity> source = Enumerable.Empty<Identity>();

		private Identity owningRelatedElement;

		private IEnumerable<Identity> ownedRelatedElement = Enumerable.Empty<Identity>();

		/// <summary>
		/// Bool flags default to false until set.
		/// </summary>
		private bool isImplied;

		private Identity owningMembership;

		private Identity owningRelationship;

		private Identity owningNamespace;

		private string elementId;

		/// <summary>
		/// This default applies only until the setter runs, so assigning null here makes
		/// OwnedRelationship return null afterwards.
		/// </summary>
		private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();

		private Identity owner;

		private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();

		private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();

		private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();

		private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();

		private IEnumerable<string> aliasIds = Enumerable.Empty<string>();

		/// <summary>
		/// DeclaredShortName and ShortName are stored independently, so neither is derived from the
		/// other here.
		/// </summary>
		private string declaredShortName;

		private string declaredName;

		private string shortName;

		/// <summary>
		/// Name does not fall back to DeclaredName. A caller that sets only DeclaredName still gets
		/// null from Name.
		/// </summary>
		private string name;

		private string qualifiedName;

		private bool isImpliedIncluded;

		private bool isLibraryElement;

		/// <summary>
		/// Each property below follows the same shape: the getter returns the backing field, and
		/// the setter overwrites it.
		/// </summary>
		public Identity OwnedMemberParameter
		{
			get
			{
				return ownedMemberParameter;
			}
			set
			{
				ownedMemberParameter = value;
			}
		}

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

		public Identity OwnedMemberFeature
		{
			get
			{
				return ownedMemberFeature;
			}
			set
			{
				ownedMemberFeature = value;
			}
		}

		public Identity OwnedMemberElement
		{
			get
			{
				return ownedMemberElement;
			}
			set
			{
				ownedMemberElement = value;
			}
		}

		/// <summary>
		/// No check ties this string to OwnedMemberElement. Callers that set one must set the other
		/// themselves if both are read later.
		/// </summary>
		public string OwnedMemberElementId
		{
			get
			{
				return ownedMemberElementId;
			}
			set
			{
				ownedMemberElementId = value;
			}
		}

		public string OwnedMemberShortName
		{
			get
			{
				return ownedMemberShortName;
			}
			set
			{
				ownedMemberShortName = value;
			}
		}

		public string OwnedMemberName
		{
			get
			{
				return ownedMemberName;
			}
			set
			{
				ownedMemberName = value;
			}
		}

		public string MemberElementId
		{
			get
			{
				return memberElementId;
			}
			set
			{
				memberElementId = value;
			}
		}

		public Identity MembershipOwningNamespace
		{
			get
			{
				return membershipOwningNamespace;
			}
			set
			{
				membershipOwningNamespace = value;
			}
		}

		public string MemberShortName
		{
			get
			{
				return memberShortName;
			}
			set
			{
				memberShortName = value;
			}
		}

		public Identity MemberElement
		{
			get
			{
				return memberElement;
			}
			set
			{
				memberElement = value;
			}
		}

		public string MemberName
		{
			get
			{
				return memberName;
			}
			set
			{
				memberName = value;
			}
		}

		/// <summary>
		/// The setter accepts any VisibilityKind value without range checking.
		/// </summary>
		public VisibilityKind Visibility
		{
			get
			{
				return visibility;
			}
			set
			{
				visibility = value;
			}
		}

		/// <summary>
		/// The setter stores the caller's sequence reference without copying it. If a lazy query is
		/// stored, it is re-run on every enumeration, and later changes to the source show through.
		/// </summary>
		public IEnumerable<Identity> RelatedElement
		{
			get
			{
				return relatedElement;
			}
			set
			{
				relatedElement = value;
			}
		}

		public IEnumerable<Identity> Target
		{
			get
			{
				return target;
			}
			set
			{
				target = value;
			}
		}

		public IEnumerable<Identity> Source
		{
			get
			{
				return source;
			}
			set
			{
				source = value;
			}
		}

		public Identity OwningRelatedElement
		{
			get
			{
				return owningRelatedElement;
			}
			set
			{
				owningRelatedElement = value;
			}
		}

		public IEnumerable<Identity> OwnedRelatedElement
		{
			get
			{
				return ownedRelatedElement;
			}
			set
			{
				ownedRelatedElement = value;
			}
		}

		/// <summary>
		/// IsImplied is a separate flag from IsImpliedIncluded, and neither one is set from the
		/// other.
		/// </summary>
		public bool IsImplied
		{
			get
			{
				return isImplied;
			}
			set
			{
				isImplied = value;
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
		/// Unlike the Identity sequences, alias ids are plain strings.
		/// </summary>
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
		/// Name, ShortName and QualifiedName are independent fields. Changing Name does not
		/// recompute QualifiedName.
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

		/// <summary>
		/// Nothing in this class reads this flag.
		/// </summary>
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
		/// IsLibraryElement is stored as given and is not inferred from any other property.
		/// </summary>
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
	}
}
