using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.ModelTyping;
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
