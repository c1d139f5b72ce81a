/*
 * Narrows the connection definitions of a connection usage to the ones that are interface
 * definitions.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade;

namespace MelteBex.WeltaTro.Facade.SysML2;


/// <summary>
/// InterfaceDefinition is a filtered view of ConnectionDefinition, so it keeps that sequence's
/// order and is empty when nothing matches.
/// </summary>
public class MyInterfaceUsage : MyConnectionUsage, IMyInterfaceUsage
{
	///	<inheritdoc/>
	public MyInterfaceUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
	{
	}

	///	<inheritdoc/>
	public IEnumerable<IMyInterfaceDefinition> InterfaceDefinition => this.ConnectionDefinition.OfType<IMyInterfaceDefinition>();

}
