/*
 * Contract holding a required value specification and a required output pin named Result. Both are
 * settable with multiplicity exactly one.
 */
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
	using System;
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.DataModels.MyUml.MetaData;
	using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

	public partial interface IMyValueSpecificationAction : Uml2.Actions.IMyAction
	{
		/// <summary>
		/// Value is an IMyValueSpecification, not a pin. This differs from the Value members of the
		/// write actions, which are optional input pins.
		/// </summary>
		[Implementation( ImplementationType.AsProperty, new Object[] { "ActionValueSpecification" } )]
		[Constraint( LowerBound = 1, UpperBound = 1 )]
		Uml2.CommonBehaviors.IMyValueSpecification Value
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
