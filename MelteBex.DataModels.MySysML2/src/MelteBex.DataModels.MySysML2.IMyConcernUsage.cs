/*
 * Describes a requirement usage for concerns. It is typed by at most one derived concern
 * definition, which may be absent.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

public interface IMyConcernUsage : IMyRequirementUsage
{
    /// <summary>
    /// Gets the ConcernDefinition.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
    IMyConcernDefinition ConcernDefinition { get; }
}
