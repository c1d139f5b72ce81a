using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using static MelteBex.DataModels.MySysML2.OclExtensions;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.SysML2
{
	public class MyRedefinition : MySubsetting, IMyRedefinition
	{
		 public MyRedefinition(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
		
		/// <summary>
		/// Maps onto SubsettingFeature, so setting either property changes the same stored value.
		/// </summary>
		public IMyFeature RedefiningFeature
		{
			get
			{
				return SubsettingFeature;
			}
			set
			{
				SubsettingFeature = value;
			}
		}
		/// <summary>
		/// Maps onto SubsettedFeature and shares its storage.
		/// </summary>
		public IMyFeature RedefinedFeature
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
	}
}
