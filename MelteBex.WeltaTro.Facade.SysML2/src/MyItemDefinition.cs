/*
 * Wraps an intermediate object as an item definition, adding no members and taking all behaviour
 * from the occurrence-definition base class.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade;

namespace MelteBex.WeltaTro.Facade.SysML2;


public class MyItemDefinition : MyOccurrenceDefinition, IMyItemDefinition
{
	///	<inheritdoc/>
	public MyItemDefinition(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
	{
	}
}
