/*
 * Holds one use case definition as a flat set of settable properties with no behaviour. References
 * to other model elements are carried as Identity values, either single or as sequences; flags are
 * bool values; names and the element id are strings. Sequence properties start as empty sequences,
 * so a new object can be enumerated without null checks. Single Identity references keep the
 * default value of Identity until assigned, strings start as null and flags start as false.
 * Callers fill the properties after construction, and nothing here checks that related properties
 * agree with each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Generiertes Data Transfer Object für UseCaseDefinition.
    /// Kapselt die Properties als Identity, Arrays und Strings, ohne Methoden.
    /// </summary>
    public class DtoUseCaseDefinition : IDtoBase
    {
        /// <summary>
        /// Single references are plain auto-properties without initialisers, so they keep the
        /// default value of Identity until a caller assigns them.
        /// </summary>
        public Identity ObjectiveRequirement { get; set; }
        public Identity SubjectParameter { get; set; }
        /// <summary>
        /// Every sequence property starts as Enumerable.Empty, a shared empty instance, so reading
        /// a new object yields zero items instead of throwing. The setter still accepts null, and
        /// assigning null removes that guarantee for this property. An assigned sequence may be a
        /// deferred LINQ query, which runs again each time it is enumerated.
        /// </summary>
        public IEnumerable<Identity> ActorParameter { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Calculation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Expression { get; set; } = Enumerable.Empty<Identity>();
        public Identity Result { get; set; }
        /// <summary>
        /// Flags have no initialiser, so each one is false until set.
        /// </summary>
        public bool IsModelLevelEvaluable { get; set; }
        public IEnumerable<Identity> Action { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Step { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Parameter { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Owned and non-owned variants of a relation, such as OwnedSpecialization and
        /// OwnedSubclassification, are separate properties. Filling one does not fill the other, so
        /// a caller must set each list it needs.
        /// </summary>
        public IEnumerable<Identity> OwnedSubclassification { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSpecialization { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureMembership { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Feature and OwnedFeature are independent sequences. Adding an item to OwnedFeature does
        /// not make it appear in Feature.
        /// </summary>
        public IEnumerable<Identity> Feature { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeature { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Input { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Output { get; set; } = Enumerable.Empty<Identity>();
        public bool IsAbstract { get; set; }
        public IEnumerable<Identity> InheritedMembership { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> EndFeature { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedEndFeature { get; set; } = Enumerable.Empty<Identity>();
        public bool IsSufficient { get; set; }
        /// <summary>
        /// OwnedConjugator and IsConjugated are set separately, and nothing here keeps the flag in
        /// step with the reference.
        /// </summary>
        public Identity OwnedConjugator { get; set; }
        public bool IsConjugated { get; set; }
        public IEnumerable<Identity> InheritedFeature { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Multiplicity is a single reference, not a sequence, so it has no empty default.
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
        /// <summary>
        /// Membership, OwnedMembership, ImportedMembership and InheritedMembership are each stored
        /// as given. None is computed from the others.
        /// </summary>
        public IEnumerable<Identity> Membership { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedImport { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Member { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMember { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMembership { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ImportedMembership { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// The owning references are set separately, and nothing here checks that they point to a
        /// consistent owner chain.
        /// </summary>
        public Identity OwningMembership { get; set; }
        public Identity OwningRelationship { get; set; }
        public Identity OwningNamespace { get; set; }
        /// <summary>
        /// The element id is a plain string rather than an Identity, so it stays null until set.
        /// </summary>
        public string ElementId { get; set; }
        public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
        public Identity Owner { get; set; }
        public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Alias ids are strings, not Identity values, and start as an empty sequence.
        /// </summary>
        public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
        /// <summary>
        /// Each of the name strings is stored independently. None of them is derived from another,
        /// and all of them stay null until set.
        /// </summary>
        public string DeclaredShortName { get; set; }
        public string DeclaredName { get; set; }
        public string ShortName { get; set; }
        public string Name { get; set; }
        public string QualifiedName { get; set; }
        /// <summary>
        /// These four flags follow the same rule as the earlier ones: each one is false unless a
        /// caller sets it.
        /// </summary>
        public bool IsImpliedIncluded { get; set; }
        public bool IsLibraryElement { get; set; }
        public bool IsIndividual { get; set; }
        public bool IsVariation { get; set; }
        public IEnumerable<Identity> Variant { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> VariantMembership { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Usage, DirectedUsage and OwnedUsage are separate lists. The typed lists that follow,
        /// such as OwnedPart and OwnedAction, are also stored on their own rather than filtered out
        /// of OwnedUsage.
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
        /// <summary>
        /// IncludedUseCase follows the same pattern as the other sequences: it starts empty and
        /// holds only what a caller assigns.
        /// </summary>
        public IEnumerable<Identity> IncludedUseCase { get; set; } = Enumerable.Empty<Identity>();
    }
}
