using MelteBex.DataModels.MySysML2;
#if OTHER_VERSION // namespaces exist nowhere
using MelteBex.AlraNex;
using MelteBex.AlraNex.Adapter;
#endif
using MelteBex.WeltaTro.Contracts;
#if OTHER_VERSION // namespaces exist nowhere
using MelteBex.WeltaTro.Contracts.Adapter;
using MelteBex.WeltaTro.Contracts.Converters;
#endif
using MelteBex.WeltaTro.Contracts.Extensions;
#if OTHER_VERSION // namespaces exist nowhere
using MelteBex.WeltaTro.Contracts.ChangesetTracking;
using MelteBex.WeltaTro.Contracts.DataAccess;
using MelteBex.WeltaTro.Facade.Contract.Services;
using MelteBex.WeltaTro.Contracts.Facade;
using MetaData = MelteBex.DataModels.WeltaTro.MetaData.Proxies;
#endif
using MelteBex.DataModels.WeltaTro.MetaData;
#if OTHER_VERSION // namespaces exist nowhere
using OrSpecialInitialize = MelteBex.ModelTyping.Operations.Or;
using SpecialInitializeThisOperation = MelteBex.ModelTyping.Operations.This;
#endif
using MelteBex.DataModels.WeltaTro.ModelTyping;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.SysML;
#endif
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
