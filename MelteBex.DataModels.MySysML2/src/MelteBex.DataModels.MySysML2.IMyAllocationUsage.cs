/*
 * Describes a connection usage for allocations. The Implementation attribute marks its derived
 * allocation definitions as a subset of the ConnectionDefinition role, so each of them also counts
 * among that role's values.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

public interface IMyAllocationUsage : IMyConnectionUsage
{
    /// <summary>
    /// Gets the AllocationDefinition.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 0xFFFFFFFF, IsDerived = true)]
    [Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.SubsetRole, "ConnectionDefinition")]
    System.Collections.Generic.IEnumerable<IMyAllocationDefinition> AllocationDefinition { get; }
}
