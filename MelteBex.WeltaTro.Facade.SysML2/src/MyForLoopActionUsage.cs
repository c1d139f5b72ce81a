using System.Linq;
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
	/// For-loop action wrapper; it exposes the sequence argument and loop variable on top of the
	/// inherited loop behaviour.
	/// </summary>
	public class MyForLoopActionUsage :MyLoopActionUsage,
	 
	IMyForLoopActionUsage
	
	
   
	 
	{
		public MyForLoopActionUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{
		}
		
		public IMyExpression SeqArgument{
			// The sequence expression is argument 1, as passed to Argument.
			get{ return  this.Argument(1); }
		}

		public IMyReferenceUsage LoopVariable{
			// Only the first owned feature counts; when it is not a reference usage the result is
			// null, even if a later one is.
			get{ return  this.OwnedFeature.IsEmpty() == false && this.OwnedFeature.First() is IMyReferenceUsage ? this.OwnedFeature.First() as IMyReferenceUsage : null; }
		}


		
	}
}
