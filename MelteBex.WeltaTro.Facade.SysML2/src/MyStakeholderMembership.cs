/*
 * Exposes a parameter membership's owned parameter as a stakeholder part usage.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.SysML2
{
	public class MyStakeholderMembership : MyParameterMembership, IMyStakeholderMembership
	{        
        public MyStakeholderMembership(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

	    /// <summary>
	    /// Null when the owned parameter is not a part usage, and RequirementUsage's RemoveNull
	    /// then leaves it out.
	    /// </summary>
	    public IMyPartUsage OwnedStakeholderParameter => OwnedMemberParameter as IMyPartUsage;
	}
}
