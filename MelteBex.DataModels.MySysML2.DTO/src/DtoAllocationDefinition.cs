/*
 * Holds the data of one allocation definition element as a flat transfer object. Every member is a
 * settable auto-property with no logic. Links to other elements are stored as Identity values, not
 * object references. Multi-valued links are IEnumerable<Identity> and start as empty sequences, so
 * a new instance can be enumerated without null checks. Single-valued links, strings and flags
 * start at their type defaults. No member reads or calls another, so the properties can be filled
 * in any order.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Implements IDtoBase and adds no validation. A caller may assign null to a sequence property,
    /// which replaces the empty default. Code that enumerates that property must then handle null
    /// itself.
    /// </summary>
    public class DtoAllocationDefinition : IDtoBase
    {
        /// <summary>
        /// Enumerable.Empty&lt;Identity&gt;() gives a sequence with zero items. Every
        /// IEnumerable&lt;Identity&gt; property below uses the same initializer, so on a new
        /// instance ConnectionEnd.Count() is 0, and so is each of the others.
        /// </summary>
        public IEnumerable<Identity> ConnectionEnd { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Plain flag with no initializer, so it is false until set. The same holds for IsImplied,
        /// IsAbstract, IsConjugated and the other bool properties.
        /// </summary>
        public bool IsSufficient { get; set; }
        public IEnumerable<Identity> RelatedType { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Single-valued link with no initializer, so it holds Identity's default value until
        /// assigned. The setter replaces the whole sequence, so a lazy query assigned here is
        /// re-run each time the property is enumerated.
        /// </summary>
        public Identity SourceType { get; set; }
        public IEnumerable<Identity> TargetType { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> AssociationEnd { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSubclassification { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> RelatedElement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Target { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Source { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Holds the owning side as one Identity, while OwnedRelatedElement on the next lines holds
        /// the owned side as a sequence. Nothing in this class keeps the two consistent with each
        /// other.
        /// </summary>
        public Identity OwningRelatedElement { get; set; }
        public IEnumerable<Identity> OwnedRelatedElement { get; set; } = Enumerable.Empty<Identity>();
        public bool IsImplied { get; set; }
        public IEnumerable<Identity> OwnedSpecialization { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureMembership { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Feature { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeature { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Input { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Output { get; set; } = Enumerable.Empty<Identity>();
        public bool IsAbstract { get; set; }
        public IEnumerable<Identity> InheritedMembership { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> EndFeature { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedEndFeature { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// OwnedConjugator and IsConjugated are independent properties. Setting one does not change
        /// the other, so a caller that needs them to agree must set both.
        /// </summary>
        public Identity OwnedConjugator { get; set; }
        public bool IsConjugated { get; set; }
        public IEnumerable<Identity> InheritedFeature { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Multiplicity is a single Identity rather than a sequence, like Owner and OwningNamespace
        /// further down.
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
        public Identity OwningMembership { get; set; }
        public Identity OwningRelationship { get; set; }
        public Identity OwningNamespace { get; set; }
        /// <summary>
        /// The element's own identifier is a plain string rather than an Identity. It has no
        /// initializer, so it is null until assigned.
        /// </summary>
        public string ElementId { get; set; }
        public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
        public Identity Owner { get; set; }
        public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// AliasIds is the only sequence of strings rather than Identity values, and it defaults to
        /// Enumerable.Empty&lt;string&gt;().
        /// </summary>
        public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
        public string DeclaredShortName { get; set; }
        /// <summary>
        /// DeclaredName, Name, ShortName, DeclaredShortName and QualifiedName are separate stored
        /// strings. None is computed from another. Setting DeclaredName leaves Name and
        /// QualifiedName unchanged, so each must be assigned on its own.
        /// </summary>
        public string DeclaredName { get; set; }
        public string ShortName { get; set; }
        public string Name { get; set; }
        public string QualifiedName { get; set; }
        public bool IsImpliedIncluded { get; set; }
        public bool IsLibraryElement { get; set; }
        public bool IsIndividual { get; set; }
        public bool IsVariation { get; set; }
        /// <summary>
        /// Variant and VariantMembership are stored separately from IsVariation. A false flag does
        /// not force these sequences to be empty.
        /// </summary>
        public IEnumerable<Identity> Variant { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> VariantMembership { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Usage { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedUsage { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// OwnedUsage and the OwnedX sequences that follow are each set independently. An Identity
        /// placed in OwnedPart is not added to OwnedUsage by this class.
        /// </summary>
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
        /// <summary>
        /// Allocation is the last property and uses the same empty-sequence default as the other
        /// Identity collections.
        /// </summary>
        public IEnumerable<Identity> Allocation { get; set; } = Enumerable.Empty<Identity>();
    }
}
