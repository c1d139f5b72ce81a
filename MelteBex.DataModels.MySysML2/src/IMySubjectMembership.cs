/*
 * Describes a parameter membership whose single required subject parameter is a usage, marked to
 * be reached through OwnedMemberParameter.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMySubjectMembership : IMyParameterMembership
    {
		[Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
		[Implementation(ImplementationType.Navigation, "OwnedMemberParameter")]
        IMyUsage OwnedSubjectParameter { get; }
    }
}
