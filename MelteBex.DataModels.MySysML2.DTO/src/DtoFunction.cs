/*
 * Carries the state of a function model element as plain settable properties: links to other
 * elements are stored as Identity values rather than object references, next to boolean flags and
 * naming strings. Every collection property starts as an empty sequence, so a consumer can
 * enumerate it without a null check even when a producer never assigns it. Nothing in the class
 * checks or relates properties to each other; Feature and OwnedFeature, for example, are set
 * independently, so any consistency between them is up to whoever fills the object.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO;

/// <summary>
/// Implements IDtoBase but adds no behaviour of its own, only storage.
/// </summary>
public class DtoFunction: IDtoBase
{
    /// <summary>
    /// The empty default covers only properties that are never assigned; the public setter still
    /// accepts null, so a consumer can meet null after an explicit assignment.
    /// </summary>
    public IEnumerable<Identity> Step { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Parameter { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedSubclassification { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedSpecialization { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedFeatureMembership { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Feature { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedFeature { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Input { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Output { get; set; } = Enumerable.Empty<Identity>();
    /// <summary>
    /// Boolean flags such as IsAbstract, IsSufficient and IsConjugated default to false, so an
    /// unset flag looks the same as an explicit false.
    /// </summary>
    public bool IsAbstract { get; set; }
    public IEnumerable<Identity> InheritedMembership { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> EndFeature { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedEndFeature { get; set; } = Enumerable.Empty<Identity>();
    public bool IsSufficient { get; set; }
    /// <summary>
    /// Single-valued references like OwnedConjugator and Multiplicity have no initializer and hold
    /// the default of Identity until set.
    /// </summary>
    public Identity OwnedConjugator { get; set; }
    public bool IsConjugated { get; set; }
    public IEnumerable<Identity> InheritedFeature { get; set; } = Enumerable.Empty<Identity>();
    public Identity Multiplicity { get; set; }
    public IEnumerable<Identity> UnioningType { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedIntersecting { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> IntersectingType { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedUnioning { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedDisjoining { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> FeatureMembership { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> DifferencingType { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedDifferencing { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> DirectedFeature { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Membership { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedImport { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Member { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedMember { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedMembership { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> ImportedMembership { get; set; } = Enumerable.Empty<Identity>();
    public Identity OwningMembership { get; set; }
    public Identity OwningRelationship { get; set; }
    public Identity OwningNamespace { get; set; }
    /// <summary>
    /// ElementId has no initializer and stays null until a producer assigns it.
    /// </summary>
    public string ElementId { get; set; }
    public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
    public Identity Owner { get; set; }
    public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
    /// <summary>
    /// Unlike the other collections, AliasIds holds plain strings rather than Identity references.
    /// </summary>
    public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
    /// <summary>
    /// The declared and plain name variants are stored separately; no code here derives Name or
    /// ShortName from their declared counterparts.
    /// </summary>
    public string DeclaredShortName { get; set; }
    public string DeclaredName { get; set; }
    public string ShortName { get; set; }
    public string Name { get; set; }
    public string QualifiedName { get; set; }
    public bool IsImpliedIncluded { get; set; }
    public bool IsLibraryElement { get; set; }
    public IEnumerable<Identity> Expression { get; set; } = Enumerable.Empty<Identity>();
    /// <summary>
    /// Result is a single reference with no initializer, whereas Expression above may hold any
    /// number of entries.
    /// </summary>
    public Identity Result { get; set; }
    public bool IsModelLevelEvaluable { get; set; }
}
