/*
 * Membership that owns a rendering usage and resolves it to the rendering it references.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.SysML2
{
  public class MyViewRenderingMembership : MyFeatureMembership, IMyViewRenderingMembership
  {
    public MyViewRenderingMembership(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    /// <summary>
    /// A referenced feature target is returned only if it is a rendering usage, else null; with no
    /// target the owned rendering itself is returned.
    /// </summary>
    public IMyRenderingUsage? ReferencedRendering => (OwnedRendering as IMyUsage)?.ReferencedFeatureTarget() is { } target ? target as IMyRenderingUsage : OwnedRendering;

    public IMyRenderingUsage? OwnedRendering => OwnedMemberFeature as IMyRenderingUsage;
  }
}
