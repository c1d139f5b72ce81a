using System.Collections.Generic;
using System.Linq;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.DataModels.Foundation.KerML.Expressions;
#endif

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Plain carrier with no checks. Any property may hold any value, including null, and related
    /// fields are not kept consistent with one another.
    /// </summary>
    public class DtoViewRenderingMembership : IDtoBase
    {
        public Identity OwningType { get; set; }
        public Identity OwnedMemberFeature { get; set; }
        public Identity OwnedMemberElement { get; set; }
        /// <summary>
        /// These string ids sit beside Identity references and are not kept in step with them.
        /// </summary>
        public string OwnedMemberElementId { get; set; }
        public string OwnedMemberShortName { get; set; }
        public string OwnedMemberName { get; set; }
        public string MemberElementId { get; set; }
        public Identity MembershipOwningNamespace { get; set; }
        public string MemberShortName { get; set; }
        public Identity MemberElement { get; set; }
        public string MemberName { get; set; }
        /// <summary>
        /// If unset, this holds the enum's zero value rather than a chosen visibility.
        /// </summary>
        public VisibilityKind Visibility { get; set; }
        /// <summary>
        /// Collection properties start as empty sequences, so a new instance can be enumerated
        /// without null checks. A caller can still assign null, and nothing here prevents it.
        /// </summary>
        public IEnumerable<Identity> RelatedElement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Target { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Source { get; set; } = Enumerable.Empty<Identity>();
        public Identity OwningRelatedElement { get; set; }
        public IEnumerable<Identity> OwnedRelatedElement { get; set; } = Enumerable.Empty<Identity>();
        public bool IsImplied { get; set; }
        public Identity OwningMembership { get; set; }
        public Identity OwningRelationship { get; set; }
        public Identity OwningNamespace { get; set; }
        public string ElementId { get; set; }
        public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
        public Identity Owner { get; set; }
        public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
        public string DeclaredShortName { get; set; }
        public string DeclaredName { get; set; }
        public string ShortName { get; set; }
        public string Name { get; set; }
        public string QualifiedName { get; set; }
        public bool IsImpliedIncluded { get; set; }
        public bool IsLibraryElement { get; set; }
        public Identity OwnedRendering { get; set; }
        public Identity ReferencedRendering { get; set; }
    }
}
