/*
 * Describes an expression that is also an action usage. It is typed by at most one function, and
 * it reports whether it is evaluable at model level, given a sequence of visited features.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

public interface IMyCalculationUsage : IMyExpression, IMyActionUsage
{
    /// <summary>
    /// Gets the CalculationDefinition.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
    IMyFunction CalculationDefinition { get; }

    bool ModelLevelEvaluable(
        System.Collections.Generic.IEnumerable<IMyFeature> Visited);
}
