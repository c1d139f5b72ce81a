/*
 * Adds a stored negation flag to a boolean expression used as an invariant.
 */
using System;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade;

namespace MelteBex.WeltaTro.Facade.SysML2;


public class MyInvariant : MyBooleanExpression, IMyInvariant
{
	///	<inheritdoc/>
	public MyInvariant(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
	{
	}

	public bool IsNegated
	{
		// An absent IsNegated property reads as false; the setter writes the flag as an invariant
		// string and keeps the updated object that AddOrUpdateProperty returns.
		get => this.IntermediateObject.GetPropertyValue("IsNegated", "System::Boolean", false);
		set => this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty("IsNegated", "System::Boolean", value.ToInvariantString());
	}
}
