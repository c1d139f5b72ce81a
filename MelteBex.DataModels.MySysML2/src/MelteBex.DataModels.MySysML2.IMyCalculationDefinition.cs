/*
 * Describes a definition that is both a function and an action definition. It exposes its derived
 * calculation usages as a sequence that may be empty.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

public interface IMyCalculationDefinition : IMyFunction, IMyActionDefinition
{
    /// <summary>
    /// Gets the Calculation.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 0xFFFFFFFF, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyCalculationUsage> Calculation { get; }
}
