/*
 * A plain data holder for a framed concern membership, implementing IDtoBase with auto-properties
 * and no behaviour. Links to other elements are stored as Identity values or string ids, not as
 * other DTO instances. Collections start as empty sequences and flags start false, so a new
 * instance can be read before it is filled.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    public class DtoFramedConcernMembership : IDtoBase
    {
        public Identity OwnedConstraint { get; set; }
        public Identity ReferencedConstraint { get; set; }
        public Identity OwningType { get; set; }
        public Identity OwnedMemberFeature { get; set; }
        public Identity OwnedMemberElement { get; set; }
        /// <summary>
        /// This id and the OwnedMemberElement Identity are set independently; nothing here keeps
        /// them consistent.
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
        /// Starts as the parameterless default of VisibilityKind until a value is assigned.
        /// </summary>
        public VisibilityKind Visibility { get; set; } = new VisibilityKind();
        /// <summary>
        /// An unset instance enumerates as zero items, so readers need no null check, although a
        /// caller can still assign null.
        /// </summary>
        public IEnumerable<Identity> RelatedElement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Target { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Source { get; set; } = Enumerable.Empty<Identity>();
        public Identity OwningRelatedElement { get; set; }
        public IEnumerable<Identity> OwnedRelatedElement { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// new bool() is false, so the flag stays off until set.
        /// </summary>
        public bool IsImplied { get; set; } = new bool();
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
        public bool IsImpliedIncluded { get; set; } = new bool();
        public bool IsLibraryElement { get; set; } = new bool();

        /// <summary>
        /// Like Visibility, starts as the type's parameterless default.
        /// </summary>
        public RequirementConstraintKind Kind { get; set; } = new RequirementConstraintKind();

        /// <summary>
        /// Has no initializer, unlike the collection properties, so it keeps its type's default
        /// until assigned.
        /// </summary>
        public Identity OwnedConcern { get; set; }

        public Identity ReferencedConcern { get; set; }


    }
}
