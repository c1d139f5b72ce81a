/*
 * Extends IMyStructuralFeatureAction, which already supplies the Object pin and StructuralFeature.
 * It adds one required, settable Result output pin of multiplicity exactly one.
 */
using MelteBex.DataModels.MyUml.Uml2.Activity;
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
	using System;
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.DataModels.MyUml.MetaData;
	using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

	public partial interface IMyReadStructuralFeatureAction : Uml2.Actions.IMyStructuralFeatureAction
	{
		[Implementation( ImplementationType.AsProperty, new Object[] { "Result" } )]
		[Constraint( LowerBound = 1, UpperBound = 1 )]
		Uml2.Activity.IMyOutputPin Result
		{
			get;
			set;
		}

	}
}
