/*
 * Narrows an item usage's occurrence definitions to those that are structures and exposes them as
 * ItemDefinition.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade;

namespace MelteBex.WeltaTro.Facade.SysML2;


/// <summary>
/// The result keeps the order of OccurrenceDefinition and is empty if none of them is a structure.
/// </summary>
public class MyItemUsage : MyOccurrenceUsage, IMyItemUsage
{
	///	<inheritdoc/>
	public MyItemUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
	{
	}

	///	<inheritdoc/>
	public IEnumerable<IMyStructure> ItemDefinition => this.OccurrenceDefinition.OfType<IMyStructure>();
}
