using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.DataModels.MySysML2;

namespace MelteBex.WeltaTro.Facade.SysML2
{
	/// <summary>
	/// Flow end wrapper; it adds nothing to MyFeature beyond the IMyFlowEnd contract, so all of its
	/// behaviour is inherited.
	/// </summary>
	public class MyFlowEnd :MyFeature,
	 
	IMyFlowEnd
	
	
   
	 
	{
		public MyFlowEnd(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{
		}
		

		
	}
}
