/*
 * Gives an analysis case usage its analysis case definition, which is the first definition of that
 * kind or null. Its result expression is found the same way as on the analysis case definition.
 */
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.SysML2;

public class MyAnalysisCaseUsage : MyCaseUsage, MelteBex.DataModels.MySysML2.IMyAnalysisCaseUsage
{
    public MyAnalysisCaseUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    public MelteBex.DataModels.MySysML2.IMyAnalysisCaseDefinition AnalysisCaseDefinition => this.Definition.OfType<IMyAnalysisCaseDefinition>().FirstOrDefault();

    public MelteBex.DataModels.MySysML2.IMyExpression ResultExpression
    {
        get
        {
            // Only the first result expression membership counts. Without one the property is
            // null.
            var owningMembership = this.FeatureMembership.OfType<IMyResultExpressionMembership>().FirstOrDefault();
            if (owningMembership is null)
            {
                return null;
            }
            return owningMembership.OwnedResultExpression;
        }
    }
}
