/*
 * Declares a use case usage that is also a perform action usage and names exactly one included use
 * case.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyIncludeUseCaseUsage : IMyUseCaseUsage, IMyPerformActionUsage
    {
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMyUseCaseUsage UseCaseIncluded { get; }
    }
}
