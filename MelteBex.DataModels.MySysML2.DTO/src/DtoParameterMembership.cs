/*
 * Plain data object with no behaviour: it only stores values, with references to other elements
 * held as Identity values and names and ids as strings, and nothing in it links, validates or
 * derives one property from another.
 */
using System.Collections.Generic;

namespace MelteBex.DataModels.MySysML2.DTO;

/// <summary>
/// Each property is an independent auto-property, so keeping related pairs such as Name and
/// DeclaredName consistent is up to the code that fills the object.
/// </summary>
public class DtoParameterMembership : IDtoBase {
	public Identity OwningType { get; set; }

	public Identity OwnedMemberFeature { get; set; }

	public Identity OwnedMemberElement { get; set; }

	/// <summary>
	/// This string sits beside the Identity-typed OwnedMemberElement, and nothing here keeps the
	/// two in agreement.
	/// </summary>
	public string OwnedMemberElementId { get; set; }

	public string OwnedMemberShortName { get; set; }

	public string OwnedMemberName { get; set; }

	public string MemberElementId { get; set; }

	public Identity MembershipOwningNamespace { get; set; }

	public string MemberShortName { get; set; }

	public Identity MemberElement { get; set; }

	public string MemberName { get; set; }

	public VisibilityKind Visibility { get; set; }

	/// <summary>
	/// The collections start empty rather than null, so a new instance can be enumerated without a
	/// null check, though a setter can still assign null.
	/// </summary>
	public IEnumerable<Identity> RelatedElement { get; set; } = [];

	public IEnumerable<Identity> Target { get; set; } = [];

	public IEnumerable<Identity> Source { get; set; } = [];

	public Identity OwningRelatedElement { get; set; }

	public IEnumerable<Identity> OwnedRelatedElement { get; set; } = [];

	/// <summary>
	/// Both bool properties read false until set.
	/// </summary>
	public bool IsImplied { get; set; }

	public Identity OwningMembership { get; set; }

	public Identity OwningRelationship { get; set; }

	public Identity OwningNamespace { get; set; }

	public string ElementId { get; set; }

	public IEnumerable<Identity> OwnedRelationship { get; set; } = [];

	public Identity Owner { get; set; }

	public IEnumerable<Identity> OwnedElement { get; set; } = [];

	public IEnumerable<Identity> Documentation { get; set; } = [];

	public IEnumerable<Identity> OwnedAnnotation { get; set; } = [];

	public IEnumerable<Identity> TextualRepresentation { get; set; } = [];

	/// <summary>
	/// Unlike the other collections, this one holds plain strings rather than Identity values.
	/// </summary>
	public IEnumerable<string> AliasIds { get; set; } = [];

	public string DeclaredShortName { get; set; }

	public string DeclaredName { get; set; }

	public string ShortName { get; set; }

	public string Name { get; set; }

	public string QualifiedName { get; set; }

	public bool IsImpliedIncluded { get; set; }

	public bool IsLibraryElement { get; set; }

	public Identity OwnedMemberParameter { get; set; }
}
