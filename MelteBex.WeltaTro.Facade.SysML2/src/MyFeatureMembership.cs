/*
 * Presents a feature membership by casting its owned member element to a feature and its owning
 * namespace to a type. Each property is null when its cast does not fit.
 */
namespace MelteBex.WeltaTro.Facade.SysML2
{
    using MelteBex.DataModels.MySysML2;
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.WeltaTro;
	using MelteBex.WeltaTro.Contracts;
	using MelteBex.WeltaTro.Contracts.Extensions;

	public class MyFeatureMembership : MyOwningMembership, IMyFeatureMembership
	{
        public MyFeatureMembership(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
			: base(intermediateObject, facade)
		{
        }
        public IMyFeature OwnedMemberFeature {
          get {
            return this.OwnedMemberElement as IMyFeature;
          }
        }
        public IMyType OwningType {
          get {
            return this.MembershipOwningNamespace as IMyType;
          }
        }
	}
}
