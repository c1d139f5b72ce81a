/*
 * Extends IMyCallAction with one required, settable input pin named Object. Its Implementation
 * argument is StartObject rather than ActionObject.
 */
using MelteBex.DataModels.MyUml.Uml2.Activity;
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
	using System;
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.DataModels.MyUml.MetaData;
	using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

	public partial interface IMyStartObjectBehaviorAction : Uml2.Actions.IMyCallAction
	{
		[Implementation( ImplementationType.AsProperty, new Object[] { "StartObject" } )]
		[Constraint( LowerBound = 1, UpperBound = 1 )]
		Uml2.Activity.IMyInputPin Object
		{
			get;
			set;
		}

	}
}
