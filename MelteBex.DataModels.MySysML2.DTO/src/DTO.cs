/*
 * Declares two data-transfer classes: one for a textual representation element and one for a
 * transition feature membership. Each is a flat set of get/set properties with no behaviour. Links
 * to other elements are stored as Identity values. Every sequence property starts as an empty
 * sequence, so it can be enumerated without a null check. Single Identity, string, bool and enum
 * properties keep their type's default until a caller assigns them.
 */
using System.Text.Json.Serialization;
#pragma warning disable CS8601
namespace MelteBex.DataModels.MySysML2.DTO;
/// <summary>
/// Carries a textual representation: Language and Body hold the text, and RepresentedElement
/// identifies the element it describes.
/// </summary>
public class DtoTextualRepresentation : IDtoBase
{
	public IEnumerable<Identity> AnnotatedElement {get; set;} = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> OwnedAnnotatingRelationship {get; set;} = Enumerable.Empty<Identity>();
	public Identity OwningAnnotatingRelationship {get; set;}
	public IEnumerable<Identity> Annotation {get; set;} = Enumerable.Empty<Identity>();
	public Identity OwningMembership {get; set;}
	public Identity OwningRelationship {get; set;}
	public Identity OwningNamespace {get; set;}
	public string ElementId {get; set;}
	public IEnumerable<Identity> OwnedRelationship {get; set;} = Enumerable.Empty<Identity>();
	public Identity Owner {get; set;}
	public IEnumerable<Identity> OwnedElement {get; set;} = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> Documentation {get; set;} = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> OwnedAnnotation {get; set;} = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> TextualRepresentation {get; set;} = Enumerable.Empty<Identity>();
	/// <summary>
	/// Unlike the other sequence properties, aliases are plain string ids rather than Identity
	/// values.
	/// </summary>
	public IEnumerable<string> AliasIds {get; set;} = Enumerable.Empty<string>();
	public string DeclaredShortName {get; set;}
	public string DeclaredName {get; set;}
	public string ShortName {get; set;}
	public string Name {get; set;}
	public string QualifiedName {get; set;}
	public bool IsImpliedIncluded {get; set;}
	public bool IsLibraryElement {get; set;}
	public string Language {get; set;}
	public Identity RepresentedElement {get; set;}
	/// <summary>
	/// Body starts out unset and is not guarded, so a reader must handle an unassigned value.
	/// </summary>
	public string Body {get; set;}
}
/// <summary>
/// Carries a transition feature membership. Member, ownership and relationship data are repeated
/// here as plain copies, not derived from one another.
/// </summary>
public class DtoTransitionFeatureMembership : IDtoBase
{
	public Identity OwningType {get; set;}
	public Identity OwnedMemberFeature {get; set;}
	public Identity OwnedMemberElement {get; set;}
	/// <summary>
	/// OwnedMemberElementId and OwnedMemberElement are set independently, and nothing keeps them
	/// consistent.
	/// </summary>
	public string OwnedMemberElementId {get; set;}
	public string OwnedMemberShortName {get; set;}
	public string OwnedMemberName {get; set;}
	public string MemberElementId {get; set;}
	public Identity MembershipOwningNamespace {get; set;}
	public string MemberShortName {get; set;}
	public Identity MemberElement {get; set;}
	public string MemberName {get; set;}
	/// <summary>
	/// If never assigned, Visibility holds the enum's zero value.
	/// </summary>
	public VisibilityKind Visibility {get; set;}
	public IEnumerable<Identity> RelatedElement {get; set;} = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> Target {get; set;} = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> Source {get; set;} = Enumerable.Empty<Identity>();
	public Identity OwningRelatedElement {get; set;}
	public IEnumerable<Identity> OwnedRelatedElement {get; set;} = Enumerable.Empty<Identity>();
	public bool IsImplied {get; set;}
	public Identity OwningMembership {get; set;}
	public Identity OwningRelationship {get; set;}
	public Identity OwningNamespace {get; set;}
	public string ElementId {get; set;}
	public IEnumerable<Identity> OwnedRelationship {get; set;} = Enumerable.Empty<Identity>();
	public Identity Owner {get; set;}
	public IEnumerable<Identity> OwnedElement {get; set;} = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> Documentation {get; set;} = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> OwnedAnnotation {get; set;} = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> TextualRepresentation {get; set;} = Enumerable.Empty<Identity>();
	public IEnumerable<string> AliasIds {get; set;} = Enumerable.Empty<string>();
	public string DeclaredShortName {get; set;}
	public string DeclaredName {get; set;}
	public string ShortName {get; set;}
	public string Name {get; set;}
	public string QualifiedName {get; set;}
	public bool IsImpliedIncluded {get; set;}
	public bool IsLibraryElement {get; set;}
	/// <summary>
	/// Kind likewise defaults to the zero value of TransitionFeatureKind until it is set.
	/// </summary>
	public TransitionFeatureKind Kind {get; set;}
	public Identity TransitionFeature {get; set;}
}
