/*
 * Exposes an end feature membership's owned member element as a feature, giving null when the
 * element is not a feature.
 */
namespace MelteBex.WeltaTro.Facade.SysML2
{
    using MelteBex.DataModels.MySysML2;
    using MelteBex.WeltaTro.Contracts;

    public class MyEndFeatureMembership : MyFeatureMembership, IMyEndFeatureMembership
    {
        public MyEndFeatureMembership(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public IMyFeature OwnedMemberFeature
        {
            get
            {
                return this.OwnedMemberElement as IMyFeature;
            }
        }
    }
}
