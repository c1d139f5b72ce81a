using System.Collections.Generic;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.WeltaTro.Contracts;
#if OTHER_VERSION // MelteBex.WeltaTro.Contracts has no Identity; the DTO namespace has its own
using Identity = MelteBex.WeltaTro.Contracts.Identity;
#endif

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Flat record of one Membership, carrying the Element, Relationship and Membership fields side
    /// by side with no base class beyond IDtoBase. Every collection starts as an empty sequence, so
    /// a fresh instance can be enumerated without a null check; this holds only until a setter or
    /// deserializer assigns null. Each collection is typed as IEnumerable, so callers replace the
    /// whole sequence rather than add to it. The Identity properties marked nullable are the
    /// optional links. OwningRelatedElement and MemberElement are not marked nullable but have no
    /// initializer, so a fresh instance holds the default Identity until they are set. Nothing in
    /// this class computes or checks its values. Name, ShortName and QualifiedName are stored
    /// exactly as received. A sender whose element C sits in B inside A would supply "A::B::C", but
    /// no code here builds that from OwningNamespace or compares the two. Nothing here keeps
    /// RelatedElement in step with Source and Target, or MemberElement with MemberElementId.
    /// </summary>
    public class DtoMembership : IDtoBase

    {    
        /// <summary>
        /// The elements that are related by the Relationship.
        /// </summary>
		public System.Collections.Generic.IEnumerable<Identity> RelatedElement { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// The ownedRelatedElement Elements that are target of this Relationship, as specified by the ownedRelatedElement subsetting.
        /// </summary>
		public System.Collections.Generic.IEnumerable<Identity> Target { get; set; } = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// The ownedRelatedElement Elements that are the source of this Relationship, as specified by the ownedRelatedElement subsetting.
        /// </summary>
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
        /// <summary>
        /// An unambiguous identifier for the memberElement of this Membership.
        ///
        public string? MemberElementId { get; set; }
        /// <summary>
        /// Identifies the Namespace that is the owningNamespace of this Membership, providing it is not inherited or imported.
        ///
        public Identity? MembershipOwningNamespace { get; set; }
        /// <summary>
        /// The effective name of the memberElement of this Membership if declared with a preceding '&lt;&gt;' token, or the memberElementId if that declaration is absent.
        ///
        public string? MemberShortName { get; set; }
        /// <summary>
        /// Identifies the Element referenced by this Membership, redefining relatedElement.
        ///
        public Identity MemberElement { get; set; }
        /// <summary>
        /// The effective name of the memberElement of this Membership if declared without a preceding '&lt;&gt;' token, or the memberElementId.
        ///
        public string? MemberName { get; set; }
        /// <summary>
        /// Left unset, this takes the default value of VisibilityKind. A missing visibility
        /// therefore cannot be told apart from an explicit one that equals that default.
        /// </summary>
        public VisibilityKind Visibility { get; set; }
    }
}
