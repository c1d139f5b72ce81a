/*
 * Gives an analysis case definition its result expression. That expression is taken from the first
 * result expression membership among its feature memberships.
 */
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.SysML2;

public class MyAnalysisCaseDefinition : MyCaseDefinition, MelteBex.DataModels.MySysML2.IMyAnalysisCaseDefinition
{
    public MyAnalysisCaseDefinition(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    public MelteBex.DataModels.MySysML2.IMyExpression ResultExpression
    {
        get
        {
            // Without such a membership the result is null. Any later result expression
            // memberships are ignored.
            var owningMembership = this.FeatureMembership.OfType<IMyResultExpressionMembership>().FirstOrDefault();
            if (owningMembership is null)
            {
                return null;
            }
            return owningMembership.OwnedResultExpression;
        }
    }
}
