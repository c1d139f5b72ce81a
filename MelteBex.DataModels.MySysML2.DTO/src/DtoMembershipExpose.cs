using System.Collections.Generic;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.WeltaTro.Contracts;
#if OTHER_VERSION // MelteBex.WeltaTro.Contracts has no Identity; the DTO namespace has its own
using Identity = MelteBex.WeltaTro.Contracts.Identity;
#endif

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Exposure of a Membership, with Import fields first and then the same Element and
    /// Relationship fields that DtoMembership declares. Those shared fields are written out again
    /// here rather than inherited, so renaming or retyping one in either class needs the same
    /// change in the other to keep the two shapes alike. Collections start empty and are replaced
    /// whole, not appended to. ImportedMembership, ImportedElement and OwningRelatedElement are not
    /// marked nullable and have no initializer, so they hold the default Identity until set.
    /// ImportOwningNamespace and the other nullable links are optional. IsImportAll, IsRecursive,
    /// IsImplied, IsImpliedIncluded and IsLibraryElement all start false, so a record that omits
    /// them reads as a plain, non-recursive, explicit import. The class stores these flags without
    /// acting on them, and it does not check that Target holds ImportedMembership or that Source
    /// matches ImportOwningNamespace.
    /// </summary>
    public class DtoMembershipExpose : IDtoBase

    {    

        /// <summary>
        /// The Membership being exposed by this Import with a visibility determined by its membershipOwningNamespace.
        ///
        public Identity ImportedMembership { get; set; }
        /// <summary>
        /// Without an explicit value this is the default of VisibilityKind. The ImportedMembership
        /// comment says its visibility comes from membershipOwningNamespace, but no code here reads
        /// that or links it to this property.
        /// </summary>
        public VisibilityKind Visibility { get; set; }
        /// <summary>
        /// Whether (true) or not (false) this Import should import all visible (public or private if isImpliedIncluded) Memberships of the importedNamespace (if isNamespaceImport = true) or all such Memberships that are also of the importedType (if isNamespaceImport = false).
        ///
        public bool IsImportAll { get; set; }
        /// <summary>
        /// Identifies the Namespace that owns this Element, providing it is not inherited or imported.
        ///
        public Identity? ImportOwningNamespace { get; set; }
        /// <summary>
        /// Whether (true) or not (false) this Import should apply recursively to owned members of the members to which this Import would apply.
        ///
        public bool IsRecursive { get; set; }
        /// <summary>
        /// The importedNamespace (if isNamespaceImport = true) or the membership.memberElement where membership is the importedType (if isNamespaceImport = false).
        ///
        public Identity ImportedElement { get; set; }
        /// <summary>
        /// The elements that are related by the Relationship.
        /// </summary>
		public System.Collections.Generic.IEnumerable<Identity> RelatedElement { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// The Memberships referenced by this NamespaceImport, redefining target.
        ///
        public System.Collections.Generic.IEnumerable<Identity> Target { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// The Namespace whose Memberships are directly imported by this NamespaceImport, redefining source.
        ///
        public System.Collections.Generic.IEnumerable<Identity> Source { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// The Element for which this Relationship directly specifies a related Element of some kind.
        /// </summary>
		public Identity OwningRelatedElement { get; set; }
        /// <summary>
        /// The Elements owned by this Relationship.
        /// </summary>
		public System.Collections.Generic.IEnumerable<Identity> OwnedRelatedElement { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Whether this Relationship is implied because the isImplied of a Relationship with a kind specified by an isImplied metadata Usage requiring it to be the case has the value true
        /// </summary>
		public bool IsImplied { get; set; }
        /// <summary>
        /// Identifies the Membership relationship (if any) that owns this Relationship.
        /// </summary>
		public Identity? OwningMembership { get; set; }
        /// <summary>
        /// Identifies the Relationship (if any) that owns this Relationship.
        /// </summary>
		public Identity? OwningRelationship { get; set; }
        /// <summary>
        /// Identifies the Namespace that owns this Element.
        /// </summary>
		public Identity? OwningNamespace { get; set; }
        /// <summary>
        /// An unambiguous identifier for the Element.
        ///
        public string? ElementId { get; set; }
        /// <summary>
        /// The Relationships owned by this Element.
        /// </summary>
		public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Identifies the owner of an owned Element.
        /// </summary>
		public Identity? Owner { get; set; }
        /// <summary>
        /// The Elements owned by this Element.
        /// </summary>
		public System.Collections.Generic.IEnumerable<Identity> OwnedElement { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// The Documentation relationships for this Element.
        /// </summary>
		public System.Collections.Generic.IEnumerable<Identity> Documentation { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// The Annotations owned by this Element.
        /// </summary>
		public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// The Representations of this Element in text notations
        /// </summary>
		public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Identifiers for the Aliases of this Element.
        ///
        public System.Collections.Generic.IEnumerable<string> AliasIds { get; set; } = System.Linq.Enumerable.Empty<string>();
        /// <summary>
        /// The name of this Element as explicitly declared with a preceding '&lt;&gt;' token, or the Element ID if that declaration is absent.
        ///
        public string? DeclaredShortName { get; set; }
        /// <summary>
        /// The name of this Element as explicitly declared without a preceding '&lt;&gt;' token, or the Element ID if that declaration is absent.
        ///
        public string? DeclaredName { get; set; }
        /// <summary>
        /// The effective name of this Element as used by definitions of alias and qualified names, possibly including a leading '&lt;&gt;'.
        ///
        public string? ShortName { get; set; }
        /// <summary>
        /// The effective name of this Element, as presented many notations, possibly computed from context, if the Element has no declaredName, or taken from the declaredName otherwise.
        ///
        public string? Name { get; set; }
        /// <summary>
        /// The fully qualified name of this Element, computed as a '::' separated list of the names of the Elements in the sequence of owningNamespaces starting with the most global and ending with the owning Namespace that declares the Element.
        ///
        public string? QualifiedName { get; set; }
        /// <summary>
        /// Whether this Membership is created implicitly as part of the importing of a Membership by an ImportAll Element owned by the same owningNamespace.
        ///
        public bool IsImpliedIncluded { get; set; }
        /// <summary>
        /// Whether this Element is part of the x-source library model that forms the semantic foundation for the domain under standardization.
        ///
        public bool IsLibraryElement { get; set; }
    }
}
