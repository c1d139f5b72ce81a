/*
 * Declares a flow usage that combines connector usage, flow and action usage. Its flow definitions
 * are interactions read through the ActionDefinition role.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System.Collections.Generic;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyFlowUsage : IMyConnectorAsUsage, IMyFlow, IMyActionUsage
    {
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        [Implementation(ImplementationType.Role, "ActionDefinition")]
        IEnumerable<IMyInteraction> FlowDefinition { get; }
    }
}
