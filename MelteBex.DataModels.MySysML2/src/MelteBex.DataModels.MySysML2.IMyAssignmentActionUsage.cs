using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

/// <summary>
/// Referent is required, exactly one feature. TargetArgument and ValueExpression are each optional,
/// so an instance may lack either while still naming its referent.
/// </summary>
public interface IMyAssignmentActionUsage : IMyActionUsage
{
    /// <summary>
    /// Gets the TargetArgument.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
    IMyExpression TargetArgument { get; }

    /// <summary>
    /// Gets the ValueExpression.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
    IMyExpression ValueExpression { get; }

    /// <summary>
    /// Gets the Referent.
    /// </summary>
    [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
    IMyFeature Referent { get; }
}
