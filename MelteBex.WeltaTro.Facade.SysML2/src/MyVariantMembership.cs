/*
 * Treats the member owned by this membership as a usage, giving null when the member is absent or
 * is not a usage.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.SysML2
{
    public class MyVariantMembership : MyOwningMembership, IMyVariantMembership
    {
        public MyVariantMembership(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }
		
		public IMyUsage OwnedVariantUsage
		{
			get => OwnedMemberElement as IMyUsage;
		}
	}
}
