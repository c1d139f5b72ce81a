/*
 * Holds the state of one package as a flat record of names, flags, ids and Identity references,
 * with membership and import links kept as sequences of Identity values rather than as object
 * graphs. Each property is a plain get/set over its own field, with no validation and no link
 * between properties. Collections start as empty sequences and other fields at their type
 * defaults. Because Member, OwnedMember, OwnedMembership and ImportedMembership are separate
 * fields, nothing here keeps them consistent with one another, and whoever fills the object must
 * supply each list.
 */
namespace MelteBex.DataModels.MySysML2.DTO
{
/// <summary>
/// Like DtoOwningMembership, it declares no constructor, so a fresh instance has null strings,
/// false flags and empty collections until populated.
/// </summary>
public class DtoPackage : IDtoBase
{
private Identity owningMembership;
private Identity owningRelationship;
private Identity owningNamespace;
private string elementId;
private Identity owner;
private string declaredShortName;
private string declaredName;
private string shortName;
private string name;
private string qualifiedName;
private bool isImpliedIncluded;
private bool isLibraryElement;
/// <summary>
/// membership is a separate list from ownedMembership and importedMembership; it is not computed as
/// their union, so a caller that adds to one must update the others itself if they are to agree.
/// </summary>
private System.Collections.Generic.IEnumerable<Identity> membership = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> Membership
		{
			get
			{
				return this.membership;
			}
			set
			{
				// Stores the given reference without copying or a null check; assigning null makes
				// Membership return null instead of an empty sequence, and a foreach over it would
				// then throw.
				this.membership = value;
			}
		}
private System.Collections.Generic.IEnumerable<Identity> ownedImport = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> OwnedImport
		{
			get
			{
				return this.ownedImport;
			}
			set
			{
				this.ownedImport = value;
			}
		}
private System.Collections.Generic.IEnumerable<Identity> member = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> Member
		{
			get
			{
				return this.member;
			}
			set
			{
				this.member = value;
			}
		}
private System.Collections.Generic.IEnumerable<Identity> ownedMember = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> OwnedMember
		{
			get
			{
				return this.ownedMember;
			}
			set
			{
				this.ownedMember = value;
			}
		}
private System.Collections.Generic.IEnumerable<Identity> ownedMembership = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> OwnedMembership
		{
			get
			{
				return this.ownedMembership;
			}
			set
			{
				this.ownedMembership = value;
			}
		}
private System.Collections.Generic.IEnumerable<Identity> importedMembership = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> ImportedMembership
		{
			get
			{
				return this.importedMembership;
			}
			set
			{
				this.importedMembership = value;
			}
		}

		/// <summary>
		/// OwningMembership, OwningRelationship, OwningNamespace and Owner are four independent
		/// fields, and none is derived from another, so each must be set on its own.
		/// </summary>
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

		/// <summary>
		/// QualifiedName is stored rather than built from Name and the owning namespace, so a
		/// change to Name leaves this value as it was.
		/// </summary>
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
/// FilterCondition follows the same empty-by-default pattern as the other sequences, so an unset
/// package reads as having no filter conditions instead of throwing on enumeration.
/// </summary>
private System.Collections.Generic.IEnumerable<Identity> filterCondition = System.Linq.Enumerable.Empty<Identity>();

		public System.Collections.Generic.IEnumerable<Identity> FilterCondition
		{
			get
			{
				return this.filterCondition;
			}
			set
			{
				this.filterCondition = value;
			}
		}
	}
}
