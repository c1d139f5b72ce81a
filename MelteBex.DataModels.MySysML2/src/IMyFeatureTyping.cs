/*
 * Declares a specialization that gives a feature its type: the typed feature fills the Specific
 * role and the type fills the General role. Of the two, only the typed feature can be set through
 * this interface.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyFeatureTyping : IMySpecialization
    {
        [Constraint(LowerBound = 1, UpperBound = 1)]
        [Implementation(ImplementationType.Role, "Specific")]
        IMyFeature TypedFeature { get; set; }

        [Constraint(LowerBound = 1, UpperBound = 1)]
        [Implementation(ImplementationType.Role, "General")]
        IMyType Type { get; }

        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        [Implementation(ImplementationType.RoleOfType, "TypedFeature")]
        IMyFeature OwningFeature { get; }
    }
}
