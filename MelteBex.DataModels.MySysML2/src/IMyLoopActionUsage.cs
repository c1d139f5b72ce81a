/*
 * Declares a loop action usage with exactly one derived body action.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyLoopActionUsage : IMyActionUsage
    {
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMyActionUsage BodyAction { get; }
    }
}
