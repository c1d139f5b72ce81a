/*
 * Holds a flat, settable record of a viewpoint definition with no methods or logic of its own. It
 * mixes strings, booleans, single Identity references and many sequences of Identity references.
 * Every sequence property starts as an empty sequence. Every string and single Identity property
 * starts as null, and every bool starts as false, so a freshly constructed instance reads as
 * nothing set. Code that fills it replaces whole properties through the setters. Code that reads
 * it can enumerate a sequence property without a null check only while nothing has assigned null
 * to that property.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO;
/// <summary>
/// Implements IDtoBase but adds nothing beyond auto-properties, so every rule about what the values
/// must hold lives in the code that fills and reads an instance.
/// </summary>
public class DtoViewpointDefinition : IDtoBase
{
    /// <summary>
    /// Stored exactly as assigned, with no format or uniqueness check, and it stays null until set.
    /// </summary>
    public string ReqId { get; set; }
    
    /// <summary>
    /// Unlike most of the sequence properties, this one holds plain strings rather than Identity
    /// values. Enumerable.Empty returns a shared empty instance, so an unset instance yields zero
    /// items instead of null.
    /// </summary>
    public IEnumerable<string> Text { get; set; } = Enumerable.Empty<string>();
    
    /// <summary>
    /// A single reference rather than a sequence, so it has no empty default and stays null until
    /// assigned; readers must check for null before using it.
    /// </summary>
    public Identity SubjectParameter { get; set; }
    
    /// <summary>
    /// Typed as IEnumerable, so callers cannot add items in place and must assign a whole new
    /// sequence. If a lazy LINQ query is assigned, it is re-run each time the property is
    /// enumerated.
    /// </summary>
    public IEnumerable<Identity> ActorParameter { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> StakeholderParameter { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> AssumedConstraint { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> RequiredConstraint { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> FramedConcern { get; set; } = Enumerable.Empty<Identity>();
    
    /// <summary>
    /// Like every bool here, this defaults to false and is not derived from any other property.
    /// </summary>
    public bool IsIndividual { get; set; }
    
    public bool IsVariation { get; set; }
    
    public IEnumerable<Identity> Variant { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> VariantMembership { get; set; } = Enumerable.Empty<Identity>();
    
    /// <summary>
    /// Usage, DirectedUsage and the Owned* lists below are independent properties. Nothing in this
    /// class makes one a subset of another or keeps them in sync.
    /// </summary>
    public IEnumerable<Identity> Usage { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> DirectedUsage { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedUsage { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedReference { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedAttribute { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedEnumeration { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedOccurrence { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedItem { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedPart { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedPort { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedConnection { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedFlow { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedInterface { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedAllocation { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedAction { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedState { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedTransition { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedCalculation { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedConstraint { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedRequirement { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedConcern { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedCase { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedAnalysisCase { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedVerificationCase { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedUseCase { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedView { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedViewpoint { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedRendering { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedMetadata { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedSubclassification { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedSpecialization { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedFeatureMembership { get; set; } = Enumerable.Empty<Identity>();
    
    /// <summary>
    /// Feature and OwnedFeature, like the other owned and unowned pairs, are set and read
    /// separately; no code here computes one from the other.
    /// </summary>
    public IEnumerable<Identity> Feature { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedFeature { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> Input { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> Output { get; set; } = Enumerable.Empty<Identity>();
    
    /// <summary>
    /// Not checked against any other flag or list when assigned.
    /// </summary>
    public bool IsAbstract { get; set; }
    
    public IEnumerable<Identity> InheritedMembership { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> EndFeature { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedEndFeature { get; set; } = Enumerable.Empty<Identity>();
    
    public bool IsSufficient { get; set; }
    
    /// <summary>
    /// OwnedConjugator and IsConjugated are independent. Setting one does not change the other, so
    /// the filling code decides whether they agree.
    /// </summary>
    public Identity OwnedConjugator { get; set; }
    
    public bool IsConjugated { get; set; }
    
    public IEnumerable<Identity> InheritedFeature { get; set; } = Enumerable.Empty<Identity>();
    
    /// <summary>
    /// Single reference that stays null until assigned, unlike the sequence properties around it.
    /// </summary>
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
    
    /// <summary>
    /// OwningMembership, OwningRelationship, OwningNamespace and Owner below are each a single
    /// reference that defaults to null. None of them is derived from the others here.
    /// </summary>
    public Identity OwningMembership { get; set; }
    
    public Identity OwningRelationship { get; set; }
    
    public Identity OwningNamespace { get; set; }
    
    /// <summary>
    /// Plain string with no generation or validation in this class, and null until assigned.
    /// </summary>
    public string ElementId { get; set; }
    
    public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
    
    public Identity Owner { get; set; }
    
    public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
    
    /// <summary>
    /// Holds strings rather than Identity references and defaults to an empty sequence.
    /// </summary>
    public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
    
    public string DeclaredShortName { get; set; }
    
    /// <summary>
    /// DeclaredName, ShortName and Name are all plain settable values. Name is not computed from
    /// DeclaredName here, so each must be filled explicitly.
    /// </summary>
    public string DeclaredName { get; set; }
    
    public string ShortName { get; set; }
    
    public string Name { get; set; }
    
    /// <summary>
    /// Not built from Name or any owner chain in this class; it holds whatever string is assigned,
    /// or null.
    /// </summary>
    public string QualifiedName { get; set; }
    
    public bool IsImpliedIncluded { get; set; }
    
    public bool IsLibraryElement { get; set; }
    
    public IEnumerable<Identity> Expression { get; set; } = Enumerable.Empty<Identity>();
    
    /// <summary>
    /// A single reference that defaults to null, while Expression above defaults to an empty
    /// sequence.
    /// </summary>
    public Identity Result { get; set; }
    
    public bool IsModelLevelEvaluable { get; set; }
    
    public IEnumerable<Identity> Step { get; set; } = Enumerable.Empty<Identity>();
    
    public IEnumerable<Identity> Parameter { get; set; } = Enumerable.Empty<Identity>();
    
    /// <summary>
    /// Defaults to an empty sequence like the other lists. It is not linked to
    /// StakeholderParameter, so both are filled separately.
    /// </summary>
    public IEnumerable<Identity> ViewpointStakeholder { get; set; } = Enumerable.Empty<Identity>();
}
