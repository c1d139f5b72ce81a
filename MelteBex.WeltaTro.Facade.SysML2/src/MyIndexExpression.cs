/*
 * Stores the operator text of an index expression as a string property on the intermediate object.
 */
using System;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade;

namespace MelteBex.WeltaTro.Facade.SysML2;


public class MyIndexExpression : MyOperatorExpression, IMyIndexExpression
{
	///	<inheritdoc/>
	public MyIndexExpression(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
	{
	}

	///	<inheritdoc/>
	public string Operator
	{
		// Returns null when no Operator value is stored.
		get => this.IntermediateObject.GetPropertyValue("Operator", "System::String", null);
		// The setter converts the value with ToInvariantString and replaces IntermediateObject
		// with the object returned by AddOrUpdateProperty.
		set => this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty("Operator", "System::String", value.ToInvariantString());
	}
}
