/*
 * Holds the state of one occurrence definition as a flat set of settable auto-properties with no
 * behaviour of its own. References to other model elements are stored as Identity values rather
 * than object links: IEnumerable<Identity> for many-valued references and a bare Identity for
 * single ones. Names and ids are plain strings and flags are bools. Nothing here validates, orders
 * or cross-checks the values, so whatever code fills an instance is responsible for their
 * consistency, and readers get back exactly what was set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Frozen;
using System.Collections.Immutable;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using Enum = System.Enum;
using MelteBex.DataModels.MySysML2;

namespace MelteBex.DataModels.MySysML2.DTO
{
	/// <summary>
	/// A new instance starts with every collection empty, every bool false, every string null and
	/// every single Identity at the default value of its type.
	/// </summary>
	public class DtoOccurrenceDefinition : IDtoBase
	{
		/// <summary>
		/// Enumerable.Empty returns a cached empty sequence, so these initializers share one
		/// instance instead of allocating per property. The setters accept any IEnumerable,
		/// including null, which replaces the empty default. A deferred LINQ query assigned here
		/// runs again each time it is enumerated, so materialise it first if it must stay stable.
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
		public IEnumerable<Identity> OwnedSubclassification { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedSpecialization { get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// FeatureMembership, InheritedFeature, OwnedFeature and similar properties are independent
		/// lists. Nothing here derives one from another or keeps them in step, so a change to one
		/// is not reflected in the others.
		/// </summary>
		public IEnumerable<Identity> OwnedFeatureMembership { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Feature { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedFeature { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Input { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Output { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> InheritedMembership { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> EndFeature { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedEndFeature { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> InheritedFeature { get; set; } = Enumerable.Empty<Identity>();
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
		/// Unlike the collections around it, this single reference has no initializer. It holds the
		/// default value of Identity until a caller assigns one.
		/// </summary>
		public Identity OwningRelationship {get; set;}
		public IEnumerable<Identity> OwnedRelationship {get; set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedElement {get; set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Documentation {get; set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedAnnotation {get; set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> TextualRepresentation {get; set;} = Enumerable.Empty<Identity>();
		/// <summary>
		/// Aliases are kept as raw strings rather than Identity values, so they are not resolved to
		/// other elements by this class.
		/// </summary>
		public IEnumerable<string> AliasIds {get; set;} = Enumerable.Empty<string>();

		/// <summary>
		/// The explicit false initializers match the language default for bool. Each flag reads
		/// false until a caller sets it.
		/// </summary>
		public bool IsVariation { get; set; } = false;
		public bool IsAbstract { get; set; } = false;
		public bool IsSufficient { get; set; } = false;
		/// <summary>
		/// OwnedConjugator and IsConjugated are separate properties. Setting one does not change
		/// the other, so callers must keep them consistent themselves.
		/// </summary>
		public Identity OwnedConjugator { get; set; }
		public bool IsConjugated { get; set; } = false;
		/// <summary>
		/// Multiplicity, OwningNamespace, OwningMembership and Owner are single references with no
		/// initializer. Like OwningRelationship, each holds the default Identity value until
		/// assigned.
		/// </summary>
		public Identity Multiplicity { get; set; }
		public Identity OwningNamespace { get; set; }
		public Identity OwningMembership { get; set; }
		public Identity Owner { get; set; }
		/// <summary>
		/// Strings have no initializer, so each one is null until set. Code reading them should
		/// expect null on a fresh instance.
		/// </summary>
		public string ElementId { get; set; }
		public string DeclaredShortName { get; set; }
		/// <summary>
		/// Name, ShortName and QualifiedName are stored values, not computed ones. Assigning
		/// DeclaredName or DeclaredShortName does not update them, and a QualifiedName is never
		/// rebuilt when the owner changes.
		/// </summary>
		public string DeclaredName { get; set; }
		public string ShortName { get; set; }
		public string Name { get; set; }
		public string QualifiedName { get; set; }
		/// <summary>
		/// The last three flags follow the same rule as the others above: plain stored bools that
		/// read false until set, with no logic tying them to any other property.
		/// </summary>
		public bool IsImpliedIncluded { get; set; } = false;
		public bool IsLibraryElement { get; set; } = false;
		public bool IsIndividual { get; set; } = false;
	}
}
