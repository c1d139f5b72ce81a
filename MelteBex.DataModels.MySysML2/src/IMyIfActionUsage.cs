/*
 * Declares a conditional action usage with a required condition expression, a required then action
 * and an optional else action, all of them derived and read-only.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyIfActionUsage : IMyActionUsage
    {
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        IMyActionUsage ElseAction { get; }

        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMyActionUsage ThenAction { get; }

        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMyExpression IfArgument { get; }
    }
}
