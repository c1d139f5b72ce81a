/*
 * Declares the predicate as a function that adds no members, so all its behaviour comes from
 * MyFunction.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using static MelteBex.DataModels.MySysML2.OclExtensions;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.SysML2
{
	public class MyPredicate : MyFunction, IMyPredicate
	{
		 public MyPredicate(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
		
	}
}
