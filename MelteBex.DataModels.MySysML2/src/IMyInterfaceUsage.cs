/*
 * Declares a connection usage whose definitions are narrowed to interface definitions, read
 * through the ConnectionDefinition role. It may have none or many.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System.Collections.Generic;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyInterfaceUsage : IMyConnectionUsage
    {
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        [Implementation(ImplementationType.Role, "ConnectionDefinition")]
        IEnumerable<IMyInterfaceDefinition> InterfaceDefinition { get; }
    }
}
