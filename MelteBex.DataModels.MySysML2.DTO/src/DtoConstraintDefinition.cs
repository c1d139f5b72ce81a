using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    // https://github.com/Systems-Modeling/SysML-v2-API-Services/blob/main/docs/schemas.md#constraintdefinition


    public class DtoConstraintDefinition : IDtoBase
    {
		

	/// <summary>
	/// Holds one constraint definition as flags, strings and Identity references, with no behaviour
	/// of its own. Every bool, this one included, defaults to false, so a flag that is never set
	/// reads as false.
	/// </summary>
	public bool IsIndividual { get; set; }

        

	public bool IsVariation { get; set; }

        

	/// <summary>
	/// Every Identity list starts as Enumerable.Empty, so a new instance can be enumerated without
	/// a null check. This holds only until a setter assigns null. The empty default is a shared
	/// read-only instance, so replace the list rather than casting it to add items.
	/// </summary>
	public IEnumerable<Identity> Variant { get; set; } = Enumerable.Empty<Identity>();

        

	/// <summary>
	/// The setters take any IEnumerable, so a lazy LINQ query assigned here runs again on every
	/// enumeration. Materialise it first if its source may change or is costly to read.
	/// </summary>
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
	/// Indicates whether the assertion of the constraint definition's structured 
	/// constraint alone is sufficient to guarantee the enforcement of the constraint
	/// </summary>
	public bool IsSufficient { get; set; }

        

	/// <summary>
	/// Single references have no default and stay null until assigned, unlike the lists. Readers
	/// must check them for null.
	/// </summary>
	public Identity OwnedConjugator { get; set; }

        

	public bool IsConjugated { get; set; }

        

	public IEnumerable<Identity> InheritedFeature { get; set; } = Enumerable.Empty<Identity>();

        

	/// <summary>
	/// The multiplicity of a type feature.
	/// </summary>
	public Identity Multiplicity { get; set; }

        

	public IEnumerable<Identity> UnioningType { get; set; } = Enumerable.Empty<Identity>();

        

	/// <summary>
	/// Feature is the intersection of the set of instances identified by the intersectingTypes.
	/// </summary>
	public IEnumerable<Identity> OwnedIntersecting { get; set; } = Enumerable.Empty<Identity>();

        

	/// <summary>
	/// Feature is the intersection of the set of instances identified by the intersectingTypes.
	/// </summary>
	public IEnumerable<Identity> IntersectingType { get; set; } = Enumerable.Empty<Identity>();

        

	/// <summary>
	/// Feature is the union of the set of instances identified by the unioningTypes.
	/// </summary>
	public IEnumerable<Identity> OwnedUnioning { get; set; } = Enumerable.Empty<Identity>();

        

	/// <summary>
	/// Feature is the disjoining of the set of instances identified by the disjoiningTypes.
	/// </summary>
	public IEnumerable<Identity> OwnedDisjoining { get; set; } = Enumerable.Empty<Identity>();

        

	public IEnumerable<Identity> FeatureMembership { get; set; } = Enumerable.Empty<Identity>();

        

	/// <summary>
	/// Feature is the set of instances difference between the sets of instances identified by the differencingType and the types identified by the differenceType.
	/// </summary>
	public IEnumerable<Identity> DifferencingType { get; set; } = Enumerable.Empty<Identity>();

        

	/// <summary>
	/// Feature is the set of instances difference between the sets of instances identified by the differencingType and the types identified by the differenceType.
	/// </summary>
	public IEnumerable<Identity> OwnedDifferencing { get; set; } = Enumerable.Empty<Identity>();

        

	public IEnumerable<Identity> DirectedFeature { get; set; } = Enumerable.Empty<Identity>();

        

	/// <summary>
	/// Membership relationships of which this relationship is an owning related element.
	/// </summary>
	public IEnumerable<Identity> Membership { get; set; } = Enumerable.Empty<Identity>();

        

	/// <summary>
	/// Import relationships owned by this namespace.
	/// </summary>
	public IEnumerable<Identity> OwnedImport { get; set; } = Enumerable.Empty<Identity>();

        

	/// <summary>
	/// All members of the namespace.
	/// </summary>
	public IEnumerable<Identity> Member { get; set; } = Enumerable.Empty<Identity>();

        

	/// <summary>
	/// The part of the members that this namespace owns as memberships.
	/// </summary>
	public IEnumerable<Identity> OwnedMember { get; set; } = Enumerable.Empty<Identity>();

        

	/// <summary>
	/// The relationships in the namespace that are ownedRelationships.
	/// </summary>
	public IEnumerable<Identity> OwnedMembership { get; set; } = Enumerable.Empty<Identity>();

        

	/// <summary>
	/// Membership that is imported via import statements.
	/// </summary>
	public IEnumerable<Identity> ImportedMembership { get; set; } = Enumerable.Empty<Identity>();

        

	/// <summary>
	/// The owning membership of which this element is an owned member.
	/// </summary>
	public Identity OwningMembership { get; set; }

        

	/// <summary>
	/// OwningRelationship, OwningNamespace, OwningMembership and Owner are independent fields.
	/// Setting one leaves the others unchanged and null if never assigned.
	/// </summary>
	public Identity OwningRelationship { get; set; }

        

	public Identity OwningNamespace { get; set; }

        

	/// <summary>
	/// ElementId has no default and no check here. An instance can exist with a null identifier
	/// until one is assigned.
	/// </summary>
	public string ElementId { get; set; }

        

	public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();

        

	public Identity Owner { get; set; }

        

	/// <summary>
	/// OwnedElement is not derived from OwnedRelationship here. Both lists start empty and are
	/// filled separately.
	/// </summary>
	public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();

        

	public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();

        

	public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();

        

	public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();

        

	/// <summary>
	/// Unlike the other lists, this one holds plain strings rather than Identity references. It
	/// still starts empty.
	/// </summary>
	public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();

        

	/// <summary>
	/// Declared and derived names are separate auto-properties. Nothing here keeps Name in step
	/// with DeclaredName, or ShortName with DeclaredShortName, so each must be set on its own.
	/// </summary>
	public string DeclaredShortName { get; set; }

        

	public string DeclaredName { get; set; }

        

	public string ShortName { get; set; }

        

	public string Name { get; set; }

        

	/// <summary>
	/// QualifiedName is stored as given. It is not rebuilt from Name or the owning namespace, so it
	/// can disagree with them.
	/// </summary>
	public string QualifiedName { get; set; }

        

	public bool IsImpliedIncluded { get; set; }

        

	public bool IsLibraryElement { get; set; }

        

	public IEnumerable<Identity> Expression { get; set; } = Enumerable.Empty<Identity>();

        

	/// <summary>
	/// Result holds one reference while Expression holds a list. Result stays null until set, even
	/// when Expression has items.
	/// </summary>
	public Identity Result { get; set; }

        

	public bool IsModelLevelEvaluable { get; set; }

        

	public IEnumerable<Identity> Step { get; set; } = Enumerable.Empty<Identity>();

        

	public IEnumerable<Identity> Parameter { get; set; } = Enumerable.Empty<Identity>();
    }
}
