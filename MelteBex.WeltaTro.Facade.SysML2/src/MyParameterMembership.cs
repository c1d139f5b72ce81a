/*
 * Treats a feature membership as a parameter membership and exposes its owned feature as the
 * parameter.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using static MelteBex.DataModels.MySysML2.OclExtensions;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.SysML2
{
	public class MyParameterMembership : MyFeatureMembership, IMyParameterMembership
	{
		 public MyParameterMembership(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
		
		public IMyFeature OwnedMemberParameter
		{
			get
			{
				return OwnedMemberFeature;
			}
		}
		public FeatureDirectionKind ParameterDirection()
		{
			// The direction is fixed here; no stored value on the intermediate object is read.
			return FeatureDirectionKind.In;
		}
	}
}
