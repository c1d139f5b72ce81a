/*
 * Holds one analysis case definition as a flat, mutable record with no behaviour of its own. Links
 * to other elements are stored as Identity values, either singly or as sequences. Names and
 * identifiers are strings, and flags are booleans. Every property has a public getter and setter
 * with no validation, so the object carries only what callers assign. The sequence properties
 * start as empty sequences, so a new instance can be enumerated without null checks until a caller
 * replaces them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using MelteBex.DataModels.WeltaTro;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.WeltaTro.Contracts;
using System.Text.Json;
using Microsoft.Extensions.Logging;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// There is no constructor and there are no methods, so instances are created with the default
    /// parameterless constructor and filled through the setters, for example with an object
    /// initializer.
    /// </summary>
    public class DtoAnalysisCaseDefinition : IDtoBase
    {
        /// <summary>
        /// Single references like this one have no initializer and stay at Identity's default value
        /// until set; only the sequence properties get a starting value.
        /// </summary>
        public Identity ObjectiveRequirement { get; set; }

        public Identity SubjectParameter { get; set; }

        /// <summary>
        /// Enumerable.Empty returns a shared cached empty sequence, so new instances start with the
        /// same empty object rather than their own list. Adding items means assigning a new
        /// sequence, because IEnumerable has no add operation. A caller may still assign null, and
        /// enumerating the property would then fail.
        /// </summary>
        public IEnumerable<Identity> ActorParameter { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// A sequence keeps whatever order and duplicates the assigned collection has; nothing here
        /// sorts it or removes repeated Identity values.
        /// </summary>
        public IEnumerable<Identity> Calculation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Expression { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Result and ResultExpression, the last property, are stored separately, so setting one
        /// leaves the other unchanged.
        /// </summary>
        public Identity Result { get; set; }

        /// <summary>
        /// Boolean flags are false on a new instance, so a reader cannot tell an explicit false
        /// from a value that was never set.
        /// </summary>
        public bool IsModelLevelEvaluable { get; set; }

        /// <summary>
        /// Because the type is IEnumerable, an assigned sequence may be lazy. A LINQ query assigned
        /// here is re-run on each enumeration rather than stored as a snapshot.
        /// </summary>
        public IEnumerable<Identity> Action { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Step { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Parameter { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSubclassification { get; set; } = Enumerable.Empty<Identity>();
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

        public bool IsSufficient { get; set; }

        /// <summary>
        /// OwnedConjugator and IsConjugated are independent; nothing here ties one to the other.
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

        /// <summary>
        /// OwningMembership, OwningRelationship, OwningNamespace and Owner are four separately
        /// settable references, and no code here keeps them consistent.
        /// </summary>
        public Identity OwningMembership { get; set; }

        public Identity OwningRelationship { get; set; }

        public Identity OwningNamespace { get; set; }

        /// <summary>
        /// ElementId is a plain string that is null until set; nothing checks that it is present,
        /// non-empty or unique.
        /// </summary>
        public string ElementId { get; set; }

        public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
        public Identity Owner { get; set; }

        public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// AliasIds is the only sequence of strings rather than Identity values, and it also starts
        /// empty.
        /// </summary>
        public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
        /// <summary>
        /// DeclaredShortName and ShortName, and likewise DeclaredName and Name, are stored
        /// independently. Neither is derived from the other, so each must be assigned explicitly.
        /// </summary>
        public string DeclaredShortName { get; set; }

        public string DeclaredName { get; set; }

        public string ShortName { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// QualifiedName is kept exactly as given and is not rebuilt when Name or OwningNamespace
        /// changes.
        /// </summary>
        public string QualifiedName { get; set; }

        public bool IsImpliedIncluded { get; set; }

        public bool IsLibraryElement { get; set; }

        public bool IsIndividual { get; set; }

        public bool IsVariation { get; set; }

        /// <summary>
        /// These usage collections follow the same pattern: an empty starting value that can only
        /// be replaced as a whole.
        /// </summary>
        public IEnumerable<Identity> Variant { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> VariantMembership { get; set; } = Enumerable.Empty<Identity>();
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
        /// Like Result, this has no initializer and keeps Identity's default value until assigned.
        /// </summary>
        public Identity ResultExpression { get; set; }

    }
}
