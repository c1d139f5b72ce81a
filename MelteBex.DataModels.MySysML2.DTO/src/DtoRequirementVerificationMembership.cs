using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.MySysML2.ModelTyping;
#endif

namespace MelteBex.DataModels.MySysML2.DTO
{   public class DtoRequirementVerificationMembership : IDtoBase
    {
            /// <summary>
            /// Single Identity references and strings start null. Only the collections get a
            /// default.
            /// </summary>
            public Identity OwnedConstraint { get; set; }
            public Identity ReferencedConstraint { get; set; }
            public Identity OwningType { get; set; }
            /// <summary>
            /// Collection members start as empty sequences, not null, so a freshly built instance
            /// can be enumerated without checks. A caller can still assign null later.
            /// </summary>
            public IEnumerable<Identity> RelatedElement { get; set; } = Enumerable.Empty<Identity>();
            public Identity OwnedMemberFeature { get; set; }
            public Identity OwnedMemberElement { get; set; }
            /// <summary>
            /// Plain auto-property: nothing keeps this id in step with OwnedMemberElement, so
            /// whoever fills the object must set both.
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
            /// Left unset, Visibility and Kind hold their enum's zero value.
            /// </summary>
            public VisibilityKind Visibility { get; set; }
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
            /// <summary>
            /// DeclaredName and Name are separate stored values. Neither is derived from the other
            /// here.
            /// </summary>
            public string DeclaredName { get; set; }
            public string ShortName { get; set; }
            public string Name { get; set; }
            public string QualifiedName { get; set; }
            public bool IsImpliedIncluded { get; set; }
            public bool IsLibraryElement { get; set; }
            public Identity OwnedRequirement { get; set; }
            public RequirementConstraintKind Kind { get; set; }
            public Identity VerifiedRequirement { get; set; }
    }
}
