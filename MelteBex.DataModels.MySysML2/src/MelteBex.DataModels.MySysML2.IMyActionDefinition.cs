/*
 * Describes an action definition, which is both a behavior and an occurrence definition. It
 * exposes its derived action usages as a sequence whose lower bound is zero, so the sequence may
 * be empty.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

public interface IMyActionDefinition : IMyBehavior, IMyOccurrenceDefinition
{
    /// <summary>
    /// Gets the Action.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 0xFFFFFFFF, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyActionUsage> Action { get; }
}
