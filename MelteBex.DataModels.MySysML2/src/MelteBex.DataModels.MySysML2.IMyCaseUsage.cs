using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

/// <summary>
/// Mirrors the objective, subject and actor members of IMyCaseDefinition with the same bounds, and
/// adds CaseDefinition, at most one. SubjectParameter is the only required member.
/// </summary>
public interface IMyCaseUsage : IMyCalculationUsage
{
    /// <summary>
    /// Gets the ObjectiveRequirement.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
    IMyRequirementUsage ObjectiveRequirement { get; }

    /// <summary>
    /// Gets the CaseDefinition.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
    IMyCaseDefinition CaseDefinition { get; }

    /// <summary>
    /// Gets the SubjectParameter.
    /// </summary>
    [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
    IMyUsage SubjectParameter { get; }

    /// <summary>
    /// Gets the ActorParameter.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 0xFFFFFFFF, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyPartUsage> ActorParameter { get; }
}
