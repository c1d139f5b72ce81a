/*
 * Gives an instantiation expression fixed results: Argument is always an empty array and
 * InstantiatedType is always null, while Class is the expression's Type when that is a class and
 * null otherwise.
 */
using System;
using System.Collections.Generic;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade;

namespace MelteBex.WeltaTro.Facade.SysML2;


/// <summary>
/// Subclasses such as the invocation expression inherit the empty Argument, so any loop over it
/// sees no elements.
/// </summary>
public class MyInstantiationExpression : MyExpression, IMyInstantiationExpression
{
	///	<inheritdoc/>
	public MyInstantiationExpression(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
	{
	}

	///	<inheritdoc/>
	public IEnumerable<IMyExpression> Argument => System.Array.Empty<IMyExpression>();


	///	<inheritdoc/>
	public IMyClass Class => this.Type as IMyClass;


	///	<inheritdoc/>
	public IMyType InstantiatedType => null;
}
