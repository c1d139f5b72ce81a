/*
 * Describes a class that acts as a behavior. Its steps are marked as a subset of the Feature role,
 * and its parameters as a subset of the DirectedFeature role, so each parameter is also a directed
 * feature. Either sequence may be empty.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

public interface IMyBehavior : IMyClass
{
    /// <summary>
    /// Gets the Step.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 0xFFFFFFFF, IsDerived = true)]
    [Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.SubsetRole, "Feature")]
    System.Collections.Generic.IEnumerable<IMyStep> Step { get; }

    /// <summary>
    /// Gets the Parameter.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 0xFFFFFFFF, IsDerived = true)]
    [Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.SubsetRole, "DirectedFeature")]
    System.Collections.Generic.IEnumerable<IMyFeature> Parameter { get; }
}
