/*
 * Exposes a function's expressions, result and evaluability by filtering inherited member
 * collections and reading one stored flag. Expression keeps the owned members that are
 * expressions. Result takes the first non-null parameter owned by a return-parameter membership,
 * or null if there is none. IsModelLevelEvaluable reads false when nothing is stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade;
using MelteBex.WeltaTro.Facade.MySysML;

namespace MelteBex.WeltaTro.Facade.SysML2;


/// <summary>
/// IsModelLevelEvaluable has no setter here, so the flag is read-only through this class.
/// </summary>
public class MyFunction : MyBehavior, IMyFunction
{
	///	<inheritdoc/>
	public MyFunction(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
	{
	}

	///	<inheritdoc/>
	public IEnumerable<IMyExpression> Expression => this.OwnedMember.OfType<IMyExpression>();


	///	<inheritdoc/>
	public IMyFeature Result => this.FeatureMembership.OfType<IMyReturnParameterMembership>().Select(r => r.OwnedMemberParameter).RemoveNull().FirstOrDefault();


	///	<inheritdoc/>
	public bool IsModelLevelEvaluable => this.IntermediateObject.GetPropertyValue("IsModelLevelEvaluable", "System::Boolean", false);
}
