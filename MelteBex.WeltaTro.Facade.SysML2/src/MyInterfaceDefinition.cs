/*
 * Narrows a connection definition's ends to the ones that are port usages, dropping any end of
 * another type.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade;

namespace MelteBex.WeltaTro.Facade.SysML2;


/// <summary>
/// OfType both filters and casts, so InterfaceEnd is empty when no connection end is a port usage.
/// </summary>
public class MyInterfaceDefinition : MyConnectionDefinition, IMyInterfaceDefinition
{
	///	<inheritdoc/>
	public MyInterfaceDefinition(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
	{
	}

	///	<inheritdoc/>
	public IEnumerable<IMyPortUsage> InterfaceEnd => this.ConnectionEnd.OfType<IMyPortUsage>();
}
