using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

/// <summary>
/// PayloadParameter is the only member here with lower bound 1. ReceiverArgument and
/// PayloadArgument may be absent, so readers must allow for a missing value.
/// </summary>
public interface IMyAcceptActionUsage : IMyActionUsage
{
    /// <summary>
    /// Gets the ReceiverArgument.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
    IMyExpression ReceiverArgument { get; }

    /// <summary>
    /// Gets the PayloadParameter.
    /// </summary>
    [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
    IMyReferenceUsage PayloadParameter { get; }

    /// <summary>
    /// Gets the PayloadArgument.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
    IMyExpression PayloadArgument { get; }

    bool IsTriggerAction();
}
