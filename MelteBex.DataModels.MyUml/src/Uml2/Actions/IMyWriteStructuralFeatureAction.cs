/*
 * Base contract marked Class(true) for structural-feature writes. It adds an optional Value input
 * pin and an optional Result output pin on top of the inherited Object and StructuralFeature.
 */
using MelteBex.DataModels.MyUml.Uml2.Activity;
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
	using System;
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.DataModels.MyUml.MetaData;
	using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

	[Class( true )]
	public partial interface IMyWriteStructuralFeatureAction : Uml2.Actions.IMyStructuralFeatureAction
	{
		/// <summary>
		/// Value and Result both have a lower bound of 0, so either may be left unset.
		/// IMyRemoveStructuralFeatureValueAction inherits both.
		/// </summary>
		[Implementation( ImplementationType.AsProperty, new Object[] { "ActionValue" } )]
		[Constraint( LowerBound = 0, UpperBound = 1 )]
		Uml2.Activity.IMyInputPin Value
		{
			get;
			set;
		}

		[Implementation( ImplementationType.AsProperty, new Object[] { "Result" } )]
		[Constraint( LowerBound = 0, UpperBound = 1 )]
		Uml2.Activity.IMyOutputPin Result
		{
			get;
			set;
		}

	}
}
