/*
 * Describes a parameter membership that has exactly one derived actor parameter, which is a part
 * usage. The Implementation attribute marks that property as a subset of the OwnedMemberParameter
 * role.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

public interface IMyActorMembership : IMyParameterMembership
{
    /// <summary>
    /// Gets the OwnedActorParameter.
    /// </summary>
    [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
    [Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.SubsetRole, "OwnedMemberParameter")]
    IMyPartUsage OwnedActorParameter { get; }
}
