/*
 * Views an interaction through its features: Step keeps the features that are steps, and Parameter
 * passes the directed features through unchanged.
 */
using System.Collections.Generic;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade;

namespace MelteBex.WeltaTro.Facade.SysML2;


/// <summary>
/// Both properties are derived on each read from inherited collections; this class stores neither.
/// </summary>
public class MyInteraction : MyAssociation, IMyInteraction
{
	///	<inheritdoc/>
	public MyInteraction(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
	{
	}

	///	<inheritdoc/>
	public IEnumerable<IMyStep> Step => this.Feature.SelectByKind<IMyStep>();


	///	<inheritdoc/>
	public IEnumerable<IMyFeature> Parameter => this.DirectedFeature;
}
