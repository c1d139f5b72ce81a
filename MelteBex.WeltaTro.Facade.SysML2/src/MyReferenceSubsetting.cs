/*
 * Views a subsetting as a reference subsetting: the referenced feature is stored as the subsetted
 * feature, and the referencing feature is the owning feature.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using static MelteBex.DataModels.MySysML2.OclExtensions;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.SysML2
{
	public class MyReferenceSubsetting : MySubsetting, IMyReferenceSubsetting
	{
		 public MyReferenceSubsetting(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
		
		public IMyFeature ReferencedFeature
		{
			get
			{
				return SubsettedFeature;
			}
			set
			{
				SubsettedFeature = value;
			}
		}
		public IMyFeature ReferencingFeature
		{
			get
			{
				// Has no setter, since the value comes from whichever feature owns this
				// relationship.
				return OwningFeature;
			}
		}
	}
}
