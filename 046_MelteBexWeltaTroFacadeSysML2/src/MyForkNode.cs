using MelteBex.DataModels.MySysML2;
using MelteBex.AlraNex;
using MelteBex.AlraNex.Adapter;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Adapter;
using MelteBex.WeltaTro.Contracts.Converters;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ChangesetTracking;
using MelteBex.WeltaTro.Contracts.DataAccess;
using MelteBex.WeltaTro.Facade.Contract.Services;
using MelteBex.WeltaTro.Contracts.Facade;
using MetaData = MelteBex.DataModels.WeltaTro.MetaData.Proxies;
using MelteBex.DataModels.WeltaTro.MetaData;
using OrSpecialInitialize = MelteBex.ModelTyping.Operations.Or;
using SpecialInitializeThisOperation = MelteBex.ModelTyping.Operations.This;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.WeltaTro.Facade.SysML;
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
