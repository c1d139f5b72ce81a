using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

/// <summary>
/// SubjectParameter is required, exactly one usage. ObjectiveRequirement is optional, and
/// ActorParameter may hold any number of part usages. IMyCaseUsage repeats these three with the
/// same bounds.
/// </summary>
public interface IMyCaseDefinition : IMyCalculationDefinition
{
    /// <summary>
    /// Gets the ObjectiveRequirement.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
    IMyRequirementUsage ObjectiveRequirement { get; }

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
