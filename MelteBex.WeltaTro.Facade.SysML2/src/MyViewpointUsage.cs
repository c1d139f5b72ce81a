/*
 * Wraps an intermediate object as a viewpoint usage, building on the requirement usage base; it
 * finds its viewpoint definition among the inherited definitions and gathers stakeholders from the
 * framed concerns' memberships.
 */
using System.Collections.Generic;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MySysML;
using System.Linq;

namespace MelteBex.WeltaTro.Facade.SysML2
{
  public class MyViewpointUsage : MyRequirementUsage, IMyViewpointUsage
  {
    public MyViewpointUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    /// <summary>
    /// Null when no definition is a viewpoint definition; if several are, only the first in
    /// Definition's order is returned.
    /// </summary>
    public IMyViewpointDefinition? ViewpointDefinition => Definition.OfType<IMyViewpointDefinition>().FirstOrDefault();

    /// <summary>
    /// Collects stakeholder memberships across all framed concerns, keeping concern order, and
    /// drops null stakeholder parameters.
    /// </summary>
    public IEnumerable<IMyPartUsage> ViewpointStakeholder => FramedConcern.SelectMany(concern => concern.FeatureMembership).OfType<IMyStakeholderMembership>().Select(ms => ms.OwnedStakeholderParameter!).RemoveNull();
  }
}
