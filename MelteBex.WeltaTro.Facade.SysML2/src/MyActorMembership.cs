/*
 * Narrows an actor membership's owned member parameter to a part usage. The as-cast gives null
 * when that parameter is absent or is not a part usage.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.SysML2;

public class MyActorMembership : MyParameterMembership, MelteBex.DataModels.MySysML2.IMyActorMembership
{
    public MyActorMembership(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    public MelteBex.DataModels.MySysML2.IMyPartUsage OwnedActorParameter => this.OwnedMemberParameter as IMyPartUsage;
}
