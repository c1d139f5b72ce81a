/*
 * Holds the data of one subject membership as a flat set of settable properties behind IDtoBase,
 * with no logic of its own. Each link to another model element is stored as an Identity value
 * rather than an object reference, so the object can be filled or read without the linked elements
 * being present. Multi-valued links and alias ids start as empty sequences, while single links,
 * strings and flags stay at their type defaults until a caller assigns them.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO;
public class DtoSubjectMembership : IDtoBase
{
    public Identity OwnedMemberParameter { get; set; }
    public Identity OwningType { get; set; }
    public Identity OwnedMemberFeature { get; set; }
    public Identity OwnedMemberElement { get; set; }
    /// <summary>
    /// This id string and the OwnedMemberElement Identity are independent properties, and nothing
    /// in this class keeps them consistent.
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
    /// Enumerable.Empty hands back one shared empty sequence, so callers can enumerate without a
    /// null check unless something assigns null later.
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
    public Identity OwnedSubjectParameter { get; set; }
}
