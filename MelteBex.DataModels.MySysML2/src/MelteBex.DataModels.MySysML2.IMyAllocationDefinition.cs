/*
 * Describes a connection definition for allocations. It exposes its derived allocation usages as a
 * sequence with a lower bound of zero, so the sequence may be empty.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

public interface IMyAllocationDefinition : IMyConnectionDefinition
{
    /// <summary>
    /// Gets the Allocation.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 0xFFFFFFFF, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyAllocationUsage> Allocation { get; }
}
