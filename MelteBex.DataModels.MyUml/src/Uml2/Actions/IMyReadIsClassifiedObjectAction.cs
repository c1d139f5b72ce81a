/*
 * Contract with four required, settable members, each of multiplicity exactly one: a classifier,
 * an input pin named Object, an output pin named Result, and an IsDirect flag.
 */
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
	using System;
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.DataModels.MyUml.MetaData;
	using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

	public partial interface IMyReadIsClassifiedObjectAction : Uml2.Actions.IMyAction
	{
		/// <summary>
		/// IsDirect defaults to false. As a non-nullable Boolean it always holds a value, which
		/// matches its lower bound of 1.
		/// </summary>
		[DefaultValue( false )]
		[Constraint( LowerBound = 1, UpperBound = 1 )]
		Boolean IsDirect
		{
			get;
			set;
		}

		[Implementation( ImplementationType.AsProperty, new Object[] { "Type" } )]
		[Constraint( LowerBound = 1, UpperBound = 1 )]
		Uml2.Classes.IMyClassifier Classifier
		{
			get;
			set;
		}

		/// <summary>
		/// The Implementation argument ActionObject is shared with
		/// IMyStructuralFeatureAction.Object.
		/// </summary>
		[Implementation( ImplementationType.AsProperty, new Object[] { "ActionObject" } )]
		[Constraint( LowerBound = 1, UpperBound = 1 )]
		Uml2.Activity.IMyInputPin Object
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
