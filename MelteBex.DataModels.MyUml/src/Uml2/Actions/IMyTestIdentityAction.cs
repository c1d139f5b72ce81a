/*
 * Contract with two required input pins, First and Second, and one required output pin, Result.
 * All three are settable and have multiplicity exactly one.
 */
using MelteBex.DataModels.MyUml.Uml2.Activity;
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
	using System;
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.DataModels.MyUml.MetaData;
	using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

	public partial interface IMyTestIdentityAction : Uml2.Actions.IMyAction
	{
		/// <summary>
		/// First and Second carry distinct Implementation arguments (ActionFirst and ActionSecond),
		/// so they are two separate single-valued properties rather than one collection.
		/// </summary>
		[Implementation( ImplementationType.AsProperty, new Object[] { "ActionFirst" } )]
		[Constraint( LowerBound = 1, UpperBound = 1 )]
		Uml2.Activity.IMyInputPin First
		{
			get;
			set;
		}

		[Implementation( ImplementationType.AsProperty, new Object[] { "ActionSecond" } )]
		[Constraint( LowerBound = 1, UpperBound = 1 )]
		Uml2.Activity.IMyInputPin Second
		{
			get;
			set;
		}

		[Implementation( ImplementationType.AsProperty, new Object[] { "Result" } )]
		[Constraint( LowerBound = 1, UpperBound = 1 )]
		Uml2.Activity.IMyOutputPin Result
		{
			get;
			set;
		}

	}
}
