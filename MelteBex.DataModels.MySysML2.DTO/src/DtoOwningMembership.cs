/*
 * Holds the state of one owning membership as a flat record of names, flags, ids and Identity
 * references to related elements, so model data can be passed around without live object links.
 * Every property is a plain get/set pair over its own backing field, with no validation, no
 * derived values and no link between properties. Scalar fields start at their type defaults, while
 * each collection field starts as an empty sequence. Nothing here ties paired values together, so
 * a caller that sets MemberElement must also set MemberElementId, MemberName and MemberShortName
 * itself if those are to agree.
 */
namespace MelteBex.DataModels.MySysML2.DTO
{
/// <summary>
/// The class declares no constructor, so a new instance has every string field null, every bool
/// false and every collection empty until a caller assigns them.
/// </summary>
public class DtoOwningMembership : IDtoBase
{
/// <summary>
/// The member* and ownedMember* fields are stored independently; setting ownedMemberElement, for
/// example, leaves ownedMemberElementId unchanged, so the two can disagree unless a caller writes
/// both.
/// </summary>
private string memberElementId;
private Identity membershipOwningNamespace;
private string memberShortName;
private Identity memberElement;
private string memberName;
private VisibilityKind visibility;
private Identity owningRelatedElement;
/// <summary>
/// isImplied defaults to false, and a reader cannot tell that default apart from an explicit false
/// set by whoever filled the object.
/// </summary>
private bool isImplied;
private Identity owningMembership;
private Identity owningRelationship;
private Identity owningNamespace;
private string elementId;
private Identity owner;
private string declaredShortName;
/// <summary>
/// declaredName, name and qualifiedName are separate fields: Name is not computed from
/// DeclaredName, and QualifiedName is not built from the owner chain, so each must be filled in by
/// whoever populates the object.
/// </summary>
private string declaredName;
private string shortName;
private string name;
private string qualifiedName;
private bool isImpliedIncluded;
private bool isLibraryElement;
private Identity ownedMemberElement;
private string ownedMemberElementId;
private string ownedMemberShortName;
private string ownedMemberName;

		public string MemberElementId
		{
			get
			{
				return this.memberElementId;
			}
			set
			{
				this.memberElementId = value;
			}
		}

		public Identity MembershipOwningNamespace
		{
			get
			{
				return this.membershipOwningNamespace;
			}
			set
			{
				this.membershipOwningNamespace = value;
			}
		}

		public string MemberShortName
		{
			get
			{
				return this.memberShortName;
			}
			set
			{
				this.memberShortName = value;
			}
		}

		public Identity MemberElement
		{
			get
			{
				return this.memberElement;
			}
			set
			{
				this.memberElement = value;
			}
		}

		public string MemberName
		{
			get
			{
				return this.memberName;
			}
			set
			{
				this.memberName = value;
			}
		}

		/// <summary>
		/// No default is assigned here, so an instance that was never populated holds the default
		/// value of VisibilityKind.
		/// </summary>
		public VisibilityKind Visibility
		{
			get
			{
				return this.visibility;
			}
			set
			{
				this.visibility = value;
			}
		}
/// <summary>
/// Each collection field starts as Enumerable.Empty rather than null, so an unset list can be
/// enumerated at once; the setter stores whatever it is given, including null, so that guarantee
/// lasts only until a caller assigns.
/// </summary>
private System.Collections.Generic.IEnumerable<Identity> relatedElement = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> RelatedElement
		{
			get
			{
				return this.relatedElement;
			}
			set
			{
				// Keeps the caller's sequence reference rather than copying it, so a lazily built
				// query is re-run on each enumeration and later changes to a list passed in show
				// through here.
				this.relatedElement = value;
			}
		}
private System.Collections.Generic.IEnumerable<Identity> target = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> Target
		{
			get
			{
				return this.target;
			}
			set
			{
				this.target = value;
			}
		}
private System.Collections.Generic.IEnumerable<Identity> source = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> Source
		{
			get
			{
				return this.source;
			}
			set
			{
				this.source = value;
			}
		}

		public Identity OwningRelatedElement
		{
			get
			{
				return this.owningRelatedElement;
			}
			set
			{
				this.owningRelatedElement = value;
			}
		}
private System.Collections.Generic.IEnumerable<Identity> ownedRelatedElement = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> OwnedRelatedElement
		{
			get
			{
				return this.ownedRelatedElement;
			}
			set
			{
				this.ownedRelatedElement = value;
			}
		}

		public bool IsImplied
		{
			get
			{
				return this.isImplied;
			}
			set
			{
				this.isImplied = value;
			}
		}

		public Identity OwningMembership
		{
			get
			{
				return this.owningMembership;
			}
			set
			{
				this.owningMembership = value;
			}
		}

		public Identity OwningRelationship
		{
			get
			{
				return this.owningRelationship;
			}
			set
			{
				this.owningRelationship = value;
			}
		}

		public Identity OwningNamespace
		{
			get
			{
				return this.owningNamespace;
			}
			set
			{
				this.owningNamespace = value;
			}
		}

		public string ElementId
		{
			get
			{
				return this.elementId;
			}
			set
			{
				this.elementId = value;
			}
		}
private System.Collections.Generic.IEnumerable<Identity> ownedRelationship = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship
		{
			get
			{
				return this.ownedRelationship;
			}
			set
			{
				this.ownedRelationship = value;
			}
		}

		public Identity Owner
		{
			get
			{
				return this.owner;
			}
			set
			{
				this.owner = value;
			}
		}
private System.Collections.Generic.IEnumerable<Identity> ownedElement = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> OwnedElement
		{
			get
			{
				return this.ownedElement;
			}
			set
			{
				this.ownedElement = value;
			}
		}
private System.Collections.Generic.IEnumerable<Identity> documentation = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> Documentation
		{
			get
			{
				return this.documentation;
			}
			set
			{
				this.documentation = value;
			}
		}
private System.Collections.Generic.IEnumerable<Identity> ownedAnnotation = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation
		{
			get
			{
				return this.ownedAnnotation;
			}
			set
			{
				this.ownedAnnotation = value;
			}
		}
private System.Collections.Generic.IEnumerable<Identity> textualRepresentation = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation
		{
			get
			{
				return this.textualRepresentation;
			}
			set
			{
				this.textualRepresentation = value;
			}
		}
/// <summary>
/// Unlike the other collections, alias ids are held as plain strings rather than Identity values.
/// </summary>
private System.Collections.Generic.IEnumerable<string> aliasIds = System.Linq.Enumerable.Empty<string>();

		public System.Collections.Generic.IEnumerable<string> AliasIds
		{
			get
			{
				return this.aliasIds;
			}
			set
			{
				this.aliasIds = value;
			}
		}

		public string DeclaredShortName
		{
			get
			{
				return this.declaredShortName;
			}
			set
			{
				this.declaredShortName = value;
			}
		}

		public string DeclaredName
		{
			get
			{
				return this.declaredName;
			}
			set
			{
				this.declaredName = value;
			}
		}

		public string ShortName
		{
			get
			{
				return this.shortName;
			}
			set
			{
				this.shortName = value;
			}
		}

		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		public string QualifiedName
		{
			get
			{
				return this.qualifiedName;
			}
			set
			{
				this.qualifiedName = value;
			}
		}

		public bool IsImpliedIncluded
		{
			get
			{
				return this.isImpliedIncluded;
			}
			set
			{
				this.isImpliedIncluded = value;
			}
		}

		public bool IsLibraryElement
		{
			get
			{
				return this.isLibraryElement;
			}
			set
			{
				this.isLibraryElement = value;
			}
		}

		/// <summary>
		/// The ownedMember* group has the same shape as the member* group above, but neither group
		/// falls back to the other, so a reader that needs the owned member must read these four
		/// properties directly.
		/// </summary>
		public Identity OwnedMemberElement
		{
			get
			{
				return this.ownedMemberElement;
			}
			set
			{
				this.ownedMemberElement = value;
			}
		}

		public string OwnedMemberElementId
		{
			get
			{
				return this.ownedMemberElementId;
			}
			set
			{
				this.ownedMemberElementId = value;
			}
		}

		public string OwnedMemberShortName
		{
			get
			{
				return this.ownedMemberShortName;
			}
			set
			{
				this.ownedMemberShortName = value;
			}
		}

		public string OwnedMemberName
		{
			get
			{
				return this.ownedMemberName;
			}
			set
			{
				this.ownedMemberName = value;
			}
		}
	}
}
