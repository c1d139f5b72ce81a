/*
 * Carries one actor membership as a flat data record in which links to other elements are held as
 * Identity values rather than object references. Every property reads and writes its own backing
 * field with no validation, derivation or syncing between properties. So pairs such as Name and
 * DeclaredName, or MemberElement and MemberElementId, hold whatever was last assigned and can
 * disagree. Collection properties start as empty sequences, while single references and strings
 * start null, so a fresh instance can be enumerated at once but its scalar links need null checks.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
	/// <summary>
	/// No Equals or GetHashCode override is declared and the only base listed is an interface, so
	/// two instances with identical property values still compare unequal under default reference
	/// equality.
	/// </summary>
	public class DtoActorMembership : IDtoBase
	{
		/// <summary>
		/// Like every single Identity field here, this stays null until a caller assigns it,
		/// because it has no initialiser.
		/// </summary>
		private MelteBex.DataModels.MySysML2.DTO.Identity ownedMemberParameter;
		public MelteBex.DataModels.MySysML2.DTO.Identity OwnedMemberParameter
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
		private MelteBex.DataModels.MySysML2.DTO.Identity owningType;
		public MelteBex.DataModels.MySysML2.DTO.Identity OwningType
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
		private MelteBex.DataModels.MySysML2.DTO.Identity ownedMemberFeature;
		public MelteBex.DataModels.MySysML2.DTO.Identity OwnedMemberFeature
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
		/// <summary>
		/// Collection fields are initialised to Enumerable.Empty, so reading one before any
		/// assignment yields zero items instead of throwing. Assigning null stores null, so that
		/// empty default holds only until a setter is called.
		/// </summary>
		private IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> relatedElement = Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
		public IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> RelatedElement
		{
			get
			{
				return relatedElement;
			}
			set
			{
				// The setter keeps the exact sequence it is given and does not copy it. A deferred
				// LINQ query assigned here is re-evaluated on every enumeration, and later changes
				// to a list passed in show through this property.
				relatedElement = value;
			}

		}
		private IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> target = Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
		public IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> Target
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
		private IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> source = Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
		public IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> Source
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
		private MelteBex.DataModels.MySysML2.DTO.Identity ownedMemberElement;
		public MelteBex.DataModels.MySysML2.DTO.Identity OwnedMemberElement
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
		/// This string is stored apart from OwnedMemberElement; setting either one leaves the other
		/// unchanged.
		/// </summary>
		private string ownedMemberElementId;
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
		private string ownedMemberShortName;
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
		private string ownedMemberName;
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
		private MelteBex.DataModels.MySysML2.DTO.Identity owningRelatedElement;
		public MelteBex.DataModels.MySysML2.DTO.Identity OwningRelatedElement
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
		private IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedRelatedElement = Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
		public IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedRelatedElement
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
		/// As with the other bool fields, an unassigned value reads as false.
		/// </summary>
		private bool isImplied;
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
		private MelteBex.DataModels.MySysML2.DTO.Identity owningMembership;
		public MelteBex.DataModels.MySysML2.DTO.Identity OwningMembership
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
		private MelteBex.DataModels.MySysML2.DTO.Identity owningRelationship;
		public MelteBex.DataModels.MySysML2.DTO.Identity OwningRelationship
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
		private MelteBex.DataModels.MySysML2.DTO.Identity owningNamespace;
		public MelteBex.DataModels.MySysML2.DTO.Identity OwningNamespace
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
		/// This string has no initialiser and stays null until assigned; nothing here generates or
		/// checks it.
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
		private IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedRelationship = Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
		public IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedRelationship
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
		private MelteBex.DataModels.MySysML2.DTO.Identity owner;
		public MelteBex.DataModels.MySysML2.DTO.Identity Owner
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
		private IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedElement = Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
		public IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedElement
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
		private IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> documentation = Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
		public IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> Documentation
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
		private IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedAnnotation = Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
		public IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedAnnotation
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
		private IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> textualRepresentation = Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
		public IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> TextualRepresentation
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
		/// Unlike the other collections, these entries are plain strings rather than Identity
		/// values, and they default to an empty sequence.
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
		/// <summary>
		/// DeclaredName, ShortName, Name and QualifiedName are four independent fields. Name is not
		/// computed from DeclaredName, and QualifiedName is not built from Name, so each must be
		/// set on its own.
		/// </summary>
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
		/// <summary>
		/// This flag is independent of IsImplied, and changing one never changes the other.
		/// </summary>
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
		/// This field is separate from OwningNamespace, and the two are not kept equal by any code
		/// here.
		/// </summary>
		private MelteBex.DataModels.MySysML2.DTO.Identity membershipOwningNamespace;
		public MelteBex.DataModels.MySysML2.DTO.Identity MembershipOwningNamespace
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
		private string memberShortName;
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
		private MelteBex.DataModels.MySysML2.DTO.Identity memberElement;
		public MelteBex.DataModels.MySysML2.DTO.Identity MemberElement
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
		/// <summary>
		/// Mirrors the OwnedMemberElement and OwnedMemberElementId pair: the Identity and this
		/// string are set independently.
		/// </summary>
		private string memberElementId;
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
		private string memberName;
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
		/// An unassigned enum field holds the value zero, which is whichever VisibilityKind member
		/// is defined as zero, or an unnamed zero if none is.
		/// </summary>
		private MelteBex.DataModels.MySysML2.VisibilityKind visibility;
		public MelteBex.DataModels.MySysML2.VisibilityKind Visibility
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
		/// This is a separate field from OwnedMemberParameter, so assigning one does not fill the
		/// other.
		/// </summary>
		private MelteBex.DataModels.MySysML2.DTO.Identity ownedActorParameter;
		public MelteBex.DataModels.MySysML2.DTO.Identity OwnedActorParameter
		{
			get
			{
				return ownedActorParameter;
			}
			set
			{
				ownedActorParameter = value;
			}

		}
	}
}
