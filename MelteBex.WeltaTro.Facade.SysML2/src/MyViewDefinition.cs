/*
 * Wraps an intermediate object as a view definition and derives its filter conditions, rendering,
 * nested views and satisfied viewpoints from its memberships and usages.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MySysML;

namespace MelteBex.WeltaTro.Facade.SysML2
{
  public class MyViewDefinition : MyPartDefinition, IMyViewDefinition
  {
    public MyViewDefinition(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    /// <summary>
    /// Conditions come from owned element filter memberships, and RemoveNull drops the null ones.
    /// </summary>
    public IEnumerable<IMyExpression> ViewCondition => OwnedMembership
        .OfType<IMyElementFilterMembership>()
        .Select(element => element.Condition!).RemoveNull();

    /// <summary>
    /// Only the first view rendering membership counts; the result is null when there is none.
    /// </summary>
    public IMyRenderingUsage? ViewRendering => FeatureMembership.OfType<IMyViewRenderingMembership>().FirstOrDefault()?.ReferencedRendering;

    public IEnumerable<IMyViewUsage> View => Usage.OfType<IMyViewUsage>();

    /// <summary>
    /// Owned viewpoint usages count only when composite.
    /// </summary>
    public IEnumerable<IMyViewpointUsage> SatisfiedViewpoint => OwnedRequirement.OfType<IMyViewpointUsage>().Where(d => d.IsComposite);
  }
}
