/*
 * Describes an action usage, which is both a step and an occurrence usage. Its derived action
 * definitions are behaviors. It also declares queries for its input parameters, for a parameter or
 * argument at an integer position I, and for whether it is a subaction usage.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

public interface IMyActionUsage : IMyStep, IMyOccurrenceUsage
{
    /// <summary>
    /// Gets the ActionDefinition.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 0xFFFFFFFF, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyBehavior> ActionDefinition { get; }

    System.Collections.Generic.IEnumerable<IMyFeature> InputParameters();

    IMyFeature InputParameter(int I);

    IMyExpression Argument(int I);

    bool IsSubactionUsage();
}
