/*
 * Gives an assignment action usage its target argument and its value expression through the
 * inherited Argument lookup, taking the first and second owned inputs.
 */
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.SysML2;

public class MyAssignmentActionUsage : MyActionUsage, MelteBex.DataModels.MySysML2.IMyAssignmentActionUsage
{
    public MyAssignmentActionUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    public MelteBex.DataModels.MySysML2.IMyExpression TargetArgument => this.Argument(1);

    /// <summary>
    /// Referent is the first feature among the members of owned memberships that are not feature
    /// memberships.
    /// </summary>
    public IMyFeature Referent => this.OwnedMembership.Reject(membership => membership.OclIsKindOf<IMyFeatureMembership>()).Select(membership => membership.MemberElement).SelectByKind<IMyFeature>().FirstOrDefault();

    public MelteBex.DataModels.MySysML2.IMyExpression ValueExpression => this.Argument(2);
}
