using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.MySysML2.ModelTyping;
#endif

namespace MelteBex.DataModels.MySysML2.DTO
{   public class DtoResultExpressionMembership : IDtoBase
    {
            public Identity OwningType { get; set; }
            /// <summary>
            /// Sequences default to empty rather than null. Assigning null afterwards is not
            /// prevented.
            /// </summary>
            public IEnumerable<Identity> RelatedElement { get; set; } = Enumerable.Empty<Identity>();
            public Identity OwnedMemberFeature { get; set; }
            public Identity OwnedMemberElement { get; set; }
            /// <summary>
            /// Stored independently of OwnedMemberElement. Changing one leaves the other as it was.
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
            /// An unassigned Visibility is the enum's zero value. IsImplied, IsImpliedIncluded and
            /// IsLibraryElement start false.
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
            public string DeclaredName { get; set; }
            /// <summary>
            /// ShortName and Name are not computed from their Declared counterparts. Each is set on
            /// its own.
            /// </summary>
            public string ShortName { get; set; }
            public string Name { get; set; }
            public string QualifiedName { get; set; }
            public bool IsImpliedIncluded { get; set; }
            public bool IsLibraryElement { get; set; }
            /// <summary>
            /// Starts null like the other single references, so a reader must handle an instance
            /// without a result expression.
            /// </summary>
            public Identity OwnedResultExpression { get; set; }
    }
}
