using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System.Collections.Generic;
using System;

namespace MelteBex.DataModels.MySysML2
{
	/// <summary>
	/// Contract for a Usage. Every property except IsVariation is marked IsDerived, so it has no
	/// setter and is computed from other model data. IsVariation is the only value a caller can
	/// write here.
	/// </summary>
	public interface IMyUsage : IMyFeature, IMyType, IMyNamespace, IMySysMLElement, IModelObject
	{
    #region Properties
    /// <summary>
    /// Indicates whether a Usage can vary over time.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
    [Implementation(ImplementationType.Attribute, "IsVariable")]
	public bool MayTimeVary { get; }

    /// <summary>
    /// A Usage is a reference usage if and only if its effective name is fully qualified.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
	public bool IsReference { get; }

    /// <summary>
    /// Returns all the variant Usages of this variation Usage.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyUsage> Variant { get; }

    /// <summary>
    /// Gives the VariantMemberships between this Usage and its variants.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyVariantMembership> VariantMembership { get; }

    /// <summary>
    /// Gets the nearest ancestor that is a Definition for this Usage.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
    [Implementation(ImplementationType.CastedAttribute, "OwningType")]
	public IMyDefinition OwningDefinition { get; }

    /// <summary>
    /// Gets the nearest ancestor that is a Usage for this Usage.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
	public IMyUsage OwningUsage { get; }

    /// <summary>
    /// Gets all the Classifiers that are the types given by this Usage.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
    [Implementation(ImplementationType.Attribute, "Type")]
	public IEnumerable<IMyClassifier> Definition { get; }

    /// <summary>
    /// The Usage elements related through ownership for the given Usage.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyUsage> Usage { get; }

    /// <summary>
    /// The Usage elements related through ownership for the given Usage but excluding elements owned via subsetting.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyUsage> DirectedUsage { get; }

    /// <summary>
    /// The Usage elements related through composite ownership for the given Usage. Nested Usages are those owned through Memberships of kind OwningMembership.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyUsage> NestedUsage { get; }

    /// <summary>
    /// The Usage elements related through composite ownership for the given Usage. Nested Usages are those owned through Memberships of kind OwningMembership.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyReferenceUsage> NestedReference { get; }

    /// <summary>
    /// The Usage elements related through composite ownership for the given Usage. Nested Usages are those owned through Memberships of kind OwningMembership.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyAttributeUsage> NestedAttribute { get; }

    /// <summary>
    /// The Usage elements related through composite ownership for the given Usage. Nested Usages are those owned through Memberships of kind OwningMembership.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyEnumerationUsage> NestedEnumeration { get; }

    /// <summary>
    /// The Usage elements related through composite ownership for the given Usage. Nested Usages are those owned through Memberships of kind OwningMembership.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyOccurrenceUsage> NestedOccurrence { get; }

    /// <summary>
    /// The Usage elements related through composite ownership for the given Usage. Nested Usages are those owned through Memberships of kind OwningMembership.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyItemUsage> NestedItem { get; }

    /// <summary>
    /// The Usage elements related through composite ownership for the given Usage. Nested Usages are those owned through Memberships of kind OwningMembership.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyPartUsage> NestedPart { get; }

    /// <summary>
    /// The Usage elements related through composite ownership for the given Usage. Nested Usages are those owned through Memberships of kind OwningMembership.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyPortUsage> NestedPort { get; }

    /// <summary>
    /// The Usage elements related through composite ownership for the given Usage. Nested Usages are those owned through Memberships of kind OwningMembership.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyConnectorAsUsage> NestedConnection { get; }

    /// <summary>
    /// The Usage elements related through composite ownership for the given Usage. Nested Usages are those owned through Memberships of kind OwningMembership.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyFlowUsage> NestedFlow { get; }

    /// <summary>
    /// The Usage elements related through composite ownership for the given Usage. Nested Usages are those owned through Memberships of kind OwningMembership.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyInterfaceUsage> NestedInterface { get; }

    /// <summary>
    /// The Usage elements related through composite ownership for the given Usage. Nested Usages are those owned through Memberships of kind OwningMembership.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyAllocationUsage> NestedAllocation { get; }

    /// <summary>
    /// The Usage elements related through composite ownership for the given Usage. Nested Usages are those owned through Memberships of kind OwningMembership.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyActionUsage> NestedAction { get; }

    /// <summary>
    /// The Usage elements related through composite ownership for the given Usage. Nested Usages are those owned through Memberships of kind OwningMembership.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyStateUsage> NestedState { get; }

    /// <summary>
    /// The Usage elements related through composite ownership for the given Usage. Nested Usages are those owned through Memberships of kind OwningMembership.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyTransitionUsage> NestedTransition { get; }

    /// <summary>
    /// The Usage elements related through composite ownership for the given Usage. Nested Usages are those owned through Memberships of kind OwningMembership.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyCalculationUsage> NestedCalculation { get; }

    /// <summary>
    /// The Usage elements related through composite ownership for the given Usage. Nested Usages are those owned through Memberships of kind OwningMembership.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyConstraintUsage> NestedConstraint { get; }

    /// <summary>
    /// The Usage elements related through composite ownership for the given Usage. Nested Usages are those owned through Memberships of kind OwningMembership.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyRequirementUsage> NestedRequirement { get; }

    /// <summary>
    /// The Usage elements related through composite ownership for the given Usage. Nested Usages are those owned through Memberships of kind OwningMembership.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyConcernUsage> NestedConcern { get; }

    /// <summary>
    /// The Usage elements related through composite ownership for the given Usage. Nested Usages are those owned through Memberships of kind OwningMembership.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyCaseUsage> NestedCase { get; }

    /// <summary>
    /// The Usage elements related through composite ownership for the given Usage. Nested Usages are those owned through Memberships of kind OwningMembership.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyAnalysisCaseUsage> NestedAnalysisCase { get; }

    /// <summary>
    /// The Usage elements related through composite ownership for the given Usage. Nested Usages are those owned through Memberships of kind OwningMembership.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyVerificationCaseUsage> NestedVerificationCase { get; }

    /// <summary>
    /// The Usage elements related through composite ownership for the given Usage. Nested Usages are those owned through Memberships of kind OwningMembership.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyUseCaseUsage> NestedUseCase { get; }

    /// <summary>
    /// The Usage elements related through composite ownership for the given Usage. Nested Usages are those owned through Memberships of kind OwningMembership.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyViewUsage> NestedView { get; }

    /// <summary>
    /// The Usage elements related through composite ownership for the given Usage. Nested Usages are those owned through Memberships of kind OwningMembership.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyViewpointUsage> NestedViewpoint { get; }

    /// <summary>
    /// The Usage elements related through composite ownership for the given Usage. Nested Usages are those owned through Memberships of kind OwningMembership.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyRenderingUsage> NestedRendering { get; }

    /// <summary>
    /// The Usage elements related through composite ownership for the given Usage. Nested Usages are those owned through Memberships of kind OwningMembership.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyMetadataUsage> NestedMetadata { get; }

    /// <summary>
    /// Indicates whether a PartUsage should be treated as a variation. Cannot be true for anything other than a PartUsage.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = 1)]
	public bool IsVariation { get; set; }
    #endregion Properties

    #region Functions
    /// <summary>
    /// The feature to be named, as determined by Usage::namingFeature. If Usage::namingFeature returns null, then returns this Feature.
    /// </summary>
	public IMyFeature NamingFeature();

    /// <summary>
    /// The feature of which this Feature is a direct referential, if this Feature is a Usage with exactly one ReferenceSubsetting Subsetting for its own owned Membership.
    /// </summary>
	public IMyFeature ReferencedFeatureTarget();
    #endregion Functions
	}
}
