using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.DataModels.MySysML2;

namespace MelteBex.WeltaTro.Facade.SysML2
{
	/// <summary>
	/// Fork node wrapper; it adds nothing to MyControlNode beyond the IMyForkNode contract, so all
	/// of its behaviour is inherited.
	/// </summary>
	public class MyForkNode :MyControlNode,
	 
	IMyForkNode
	
	
   
	 
	{
		public MyForkNode(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{
		}
		
		

		
	}
}
