/*
 * Holds a subsetting relationship as a plain property bag behind IDtoBase, with every link to
 * another element stored as an Identity. Apart from the common element and relationship
 * properties, it adds General and Specific plus SubsettedFeature, SubsettingFeature and
 * OwningFeature. No property is derived from another, so the code that fills the object decides
 * all of their values.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO;
public class DtoSubsetting : IDtoBase
{
    public Identity OwningType { get; set; }
    /// <summary>
    /// General and Specific are separate from SubsettedFeature and SubsettingFeature, and this
    /// class does not tie them together, so each must be set on its own.
    /// </summary>
    public Identity General { get; set; }
    public Identity Specific { get; set; }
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
    /// <summary>
    /// AliasIds holds plain strings, unlike the other collections here, which hold Identity values.
    /// </summary>
    public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
    public string DeclaredShortName { get; set; }
    public string DeclaredName { get; set; }
    public string ShortName { get; set; }
    public string Name { get; set; }
    public string QualifiedName { get; set; }
    public bool IsImpliedIncluded { get; set; }
    public bool IsLibraryElement { get; set; }
    public Identity SubsettedFeature { get; set; }
    public Identity SubsettingFeature { get; set; }
    public Identity OwningFeature { get; set; }
}
