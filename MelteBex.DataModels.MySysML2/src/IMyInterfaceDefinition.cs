/*
 * Declares a connection definition whose ends are port usages, read through the ConnectionEnd
 * role, with no fixed upper limit on their number.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System.Collections.Generic;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyInterfaceDefinition : IMyConnectionDefinition
    {
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        [Implementation(ImplementationType.Role, "ConnectionEnd")]
        IEnumerable<IMyPortUsage> InterfaceEnd { get; }
    }
}
