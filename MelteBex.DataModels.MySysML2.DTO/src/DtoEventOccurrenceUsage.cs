/*
 * Holds a flat snapshot of one event occurrence usage as plain data. Each link to another model
 * element is stored as an Identity value or a sequence of them, and names and ids are stored as
 * strings. Every member is an auto-property with a public getter and setter and no logic, so no
 * member reads another and the order in which they are set does not matter. Sequence properties
 * start as empty sequences, so a new instance can be enumerated without null checks, while single
 * links, strings, flags and enums start at their type defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.WeltaTro.Adapter.SysML2;

// ReSharper disable CheckNamespace
// ReSharper disable UnusedMemberHierarchy.Global
namespace MelteBex.DataModels.MySysML2.DTO
{

	/// <summary>
	/// No constructor is declared, so the property initializers below run on construction and any
	/// object initializer or setter overwrites them afterwards. Any member IDtoBase requires is met
	/// implicitly by these public properties, since no explicit interface implementation appears.
	/// </summary>
	public class DtoEventOccurrenceUsage : IDtoBase
	{
				
		/// <summary>
		/// The empty default only covers construction: a setter can still store null here, so code
		/// that receives instances built elsewhere cannot assume non-null sequences.
		/// Enumerable.Empty returns one shared instance per element type, which is harmless because
		/// IEnumerable exposes no way to change it.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Identity> OccurrenceDefinition { get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Unlike the sequence properties, single Identity links have no initializer, so they hold
		/// default(Identity) until assigned.
		/// </summary>
		public Identity IndividualDefinition { get; set; }
		/// <summary>
		/// Every bool flag in this class starts false and is stored exactly as set, with no check
		/// against any other property.
		/// </summary>
		public bool IsIndividual { get; set; }
		/// <summary>
		/// Enum-typed properties such as this one and Direction have no initializer, so an unset
		/// instance holds the enum's zero value. Set them explicitly wherever a specific value
		/// matters.
		/// </summary>
		public PortionKind PortionKind { get; set; }
		public bool MayTimeVary { get; set; }
		/// <summary>
		/// These properties accept any IEnumerable, including lazy LINQ queries. A lazy query runs
		/// again on every enumeration, so if its source may change or is costly to read,
		/// materialize it with ToList or ToArray before assigning.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Identity> Variant { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> VariantMembership { get; set; } = Enumerable.Empty<Identity>();
		public Identity OwningDefinition { get; set; }
		public Identity OwningUsage { get; set; }
		/// <summary>
		/// Nothing here removes duplicates or enforces an order, so a sequence keeps exactly the
		/// elements and order it was given.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Identity> Definition { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Usage { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> DirectedUsage { get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// The Nested sequences are separate properties with no link between them. Adding an
		/// Identity to one of them does not add it to NestedUsage or to any other list, so a
		/// producer that needs them to agree must fill each one itself.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Identity> NestedUsage { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> NestedReference { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> NestedAttribute { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> NestedEnumeration { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> NestedOccurrence { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> NestedItem { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> NestedPart { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> NestedPort { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> NestedConnection { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> NestedFlow { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> NestedInterface { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> NestedAllocation { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> NestedAction { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> NestedState { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> NestedTransition { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> NestedCalculation { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> NestedConstraint { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> NestedRequirement { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> NestedConcern { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> NestedCase { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> NestedAnalysisCase { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> NestedVerificationCase { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> NestedUseCase { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> NestedView { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> NestedViewpoint { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> NestedRendering { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> NestedMetadata { get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Like the other flags, IsVariation is stored independently and does not constrain Variant
		/// or VariantMembership.
		/// </summary>
		public bool IsVariation { get; set; }
		public Identity OwningType { get; set; }
		/// <summary>
		/// IsUnique and IsOrdered are plain data. They do not cause any sequence in this class to
		/// be de-duplicated or sorted.
		/// </summary>
		public bool IsUnique { get; set; }
		public bool IsOrdered { get; set; }
		/// <summary>
		/// Type and OwnedTyping are independent sequences, so filling one leaves the other empty
		/// unless it is also assigned.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Identity> Type { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedRedefinition { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedSubsetting { get; set; } = Enumerable.Empty<Identity>();
		public Identity OwningFeatureMembership { get; set; }
		public bool IsComposite { get; set; }
		public bool IsEnd { get; set; }
		public Identity EndOwningType { get; set; }
		public System.Collections.Generic.IEnumerable<Identity> OwnedTyping { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> FeaturingType { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedTypeFeaturing { get; set; } = Enumerable.Empty<Identity>();
		public bool IsDerived { get; set; }
		public System.Collections.Generic.IEnumerable<Identity> ChainingFeature { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureInverting { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureChaining { get; set; } = Enumerable.Empty<Identity>();
		public bool IsPortion { get; set; }
		public bool IsVariable { get; set; }
		public bool IsConstant { get; set; }
		/// <summary>
		/// This reference and OwnedCrossSubsetting are single Identity values, whereas
		/// OwnedSubsetting above is a sequence. A consumer must read each property by its own
		/// declared shape.
		/// </summary>
		public Identity OwnedReferenceSubsetting { get; set; }
		public Identity FeatureTarget { get; set; }
		public Identity CrossFeature { get; set; }
		/// <summary>
		/// Direction starts at FeatureDirectionKind's zero value, with the same caveat as
		/// PortionKind.
		/// </summary>
		public FeatureDirectionKind Direction { get; set; }
		public Identity OwnedCrossSubsetting { get; set; }
		public System.Collections.Generic.IEnumerable<Identity> OwnedSpecialization { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureMembership { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Feature { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedFeature { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Input { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Output { get; set; } = Enumerable.Empty<Identity>();
		public bool IsAbstract { get; set; }
		public System.Collections.Generic.IEnumerable<Identity> InheritedMembership { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> EndFeature { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedEndFeature { get; set; } = Enumerable.Empty<Identity>();
		public bool IsSufficient { get; set; }
		public Identity OwnedConjugator { get; set; }
		public bool IsConjugated { get; set; }
		public System.Collections.Generic.IEnumerable<Identity> InheritedFeature { get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Multiplicity holds a single Identity, not a sequence, so an unset instance has
		/// default(Identity) rather than an empty collection.
		/// </summary>
		public Identity Multiplicity { get; set; }
		public System.Collections.Generic.IEnumerable<Identity> UnioningType { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedIntersecting { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> IntersectingType { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedUnioning { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedDisjoining { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> FeatureMembership { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> DifferencingType { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedDifferencing { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> DirectedFeature { get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Membership, Member and the Owned and Imported variants below are stored separately. None
		/// of them is computed from another when read.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Identity> Membership { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedImport { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Member { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedMember { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedMembership { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> ImportedMembership { get; set; } = Enumerable.Empty<Identity>();
		public Identity OwningMembership { get; set; }
		public Identity OwningRelationship { get; set; }
		public Identity OwningNamespace { get; set; }
		/// <summary>
		/// ElementId is a plain string rather than an Identity and starts null. Nothing here checks
		/// that it is present or unique.
		/// </summary>
		public string ElementId { get; set; }
		public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
		public Identity Owner { get; set; }
		public System.Collections.Generic.IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Unlike the other sequences, AliasIds holds strings rather than Identity values. It also
		/// defaults to an empty sequence.
		/// </summary>
		public System.Collections.Generic.IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
		/// <summary>
		/// The name strings are stored independently: setting DeclaredName or DeclaredShortName
		/// does not update Name, ShortName or QualifiedName. Each one starts null until it is
		/// assigned.
		/// </summary>
		public string DeclaredShortName { get; set; }
		public string DeclaredName { get; set; }
		public string ShortName { get; set; }
		public string Name { get; set; }
		public string QualifiedName { get; set; }
		public bool IsImpliedIncluded { get; set; }
		public bool IsLibraryElement { get; set; }
		/// <summary>
		/// EventOccurrence is a single Identity link with no initializer, so it holds
		/// default(Identity) until set.
		/// </summary>
		public Identity EventOccurrence { get; set; }
		/// <summary>
		/// Like IsComposite and IsDerived, this flag is stored as given, and no member of this
		/// class reads it.
		/// </summary>
		public bool IsReference { get; set; }
	}
}
