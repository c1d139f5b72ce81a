using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.DataModels.MySysML2
{
  /// <summary>
  /// Abstraction representing Definition of AttributeDefinition, EnumerationDefinition, OccurrenceDefinition, ItemDefinition, PartDefinition, PortDefinition, ConnectionDefinition, InterfaceDefinition, AllocationDefinition, ActionDefinition, StateDefinition, TransitionDefinition, CalculationDefinition, ConstraintDefinition, RequirementDefinition, ConcernDefinition, CaseDefinition, AnalysisCaseDefinition, VerificationCaseDefinition, UseCaseDefinition, ViewDefinition, ViewpointDefinition, RenderingDefinition, MetadataDefinition and FlowDefinition.
  /// </summary>
  public interface IMyDefinition : IMyClassifier, IMyType, IMyNamespace, IMySysMLElement, IModelObject
  {
    /// <summary>
    /// Is variation of the Definition.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 0)]
    bool IsVariation { get; set; }

    /// <summary>
    /// Variant of the VariationDefinitions.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyUsage> Variant { get; }

    /// <summary>
    /// Variant memberships of the VariationDefinitions.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyVariantMembership> VariantMembership { get; }

    /// <summary>
    /// Usage of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyUsage> Usage { get; }

    /// <summary>
    /// Directed usage of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyUsage> DirectedUsage { get; }

    /// <summary>
    /// Owned usage of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyUsage> OwnedUsage { get; }

    /// <summary>
    /// Owned reference of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyReferenceUsage> OwnedReference { get; }

    /// <summary>
    /// Owned attribute of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyAttributeUsage> OwnedAttribute { get; }

    /// <summary>
    /// Owned enumeration of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyEnumerationUsage> OwnedEnumeration { get; }

    /// <summary>
    /// Owned occurrence of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyOccurrenceUsage> OwnedOccurrence { get; }

    /// <summary>
    /// Owned item of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyItemUsage> OwnedItem { get; }

    /// <summary>
    /// Owned part of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyPartUsage> OwnedPart { get; }

    /// <summary>
    /// Owned port of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyPortUsage> OwnedPort { get; }

    /// <summary>
    /// Owned connection of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyConnectorAsUsage> OwnedConnection { get; }

    /// <summary>
    /// Owned flow of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyFlowUsage> OwnedFlow { get; }

    /// <summary>
    /// Owned interface of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyInterfaceUsage> OwnedInterface { get; }

    /// <summary>
    /// Owned allocation of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyAllocationUsage> OwnedAllocation { get; }

    /// <summary>
    /// Owned action of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyActionUsage> OwnedAction { get; }

    /// <summary>
    /// Owned state of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyStateUsage> OwnedState { get; }

    /// <summary>
    /// Owned transition of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyTransitionUsage> OwnedTransition { get; }

    /// <summary>
    /// Owned calculation of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyCalculationUsage> OwnedCalculation { get; }

    /// <summary>
    /// Owned constraint of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyConstraintUsage> OwnedConstraint { get; }

    /// <summary>
    /// Owned requirement of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyRequirementUsage> OwnedRequirement { get; }

    /// <summary>
    /// Owned concern of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyConcernUsage> OwnedConcern { get; }

    /// <summary>
    /// Owned case of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyCaseUsage> OwnedCase { get; }

    /// <summary>
    /// Owned analysis case of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyAnalysisCaseUsage> OwnedAnalysisCase { get; }

    /// <summary>
    /// Owned verification case of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyVerificationCaseUsage> OwnedVerificationCase { get; }

    /// <summary>
    /// Owned use case of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyUseCaseUsage> OwnedUseCase { get; }

    /// <summary>
    /// Owned view of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyViewUsage> OwnedView { get; }

    /// <summary>
    /// Owned viewpoint of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyViewpointUsage> OwnedViewpoint { get; }

    /// <summary>
    /// Owned rendering of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyRenderingUsage> OwnedRendering { get; }

    /// <summary>
    /// Owned metadata of the Definition.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyMetadataUsage> OwnedMetadata { get; }
  }
}
