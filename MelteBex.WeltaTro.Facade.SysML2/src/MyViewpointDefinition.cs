/*
 * Wraps an intermediate object as a viewpoint definition whose stakeholders come from its framed
 * concerns.
 */
using System.Collections.Generic;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using System.Linq;

namespace MelteBex.WeltaTro.Facade.SysML2
{
  public class MyViewpointDefinition : MyRequirementDefinition, IMyViewpointDefinition
  {
    public MyViewpointDefinition(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    /// <summary>
    /// Flattens the stakeholder memberships of every framed concern without deduplication, so a
    /// stakeholder that appears under two concerns is listed twice.
    /// </summary>
    public IEnumerable<IMyPartUsage> ViewpointStakeholder => FramedConcern.SelectMany(concern => concern.FeatureMembership.OfType<IMyStakeholderMembership>()).Select(ms => ms.OwnedStakeholderParameter!);
  }
}
