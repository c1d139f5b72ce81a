/*
 * Describes a constraint usage that is also an invariant. It exposes exactly one derived asserted
 * constraint usage.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

public interface IMyAssertConstraintUsage : IMyConstraintUsage, IMyInvariant
{
    /// <summary>
    /// Gets the AssertedConstraint.
    /// </summary>
    [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
    IMyConstraintUsage AssertedConstraint { get; }
}
