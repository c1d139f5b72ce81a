/*
 * Base contract marked Class(true) that the read and write structural-feature actions share. It
 * holds two required, settable members: an Object input pin and a StructuralFeature.
 */
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
	using System;
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.DataModels.MyUml.MetaData;
	using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

	[Class( true )]
	public partial interface IMyStructuralFeatureAction : Uml2.Actions.IMyAction
	{
		[Implementation( ImplementationType.AsProperty, new Object[] { "ActionObject" } )]
		[Constraint( LowerBound = 1, UpperBound = 1 )]
		Uml2.Activity.IMyInputPin Object
		{
			get;
			set;
		}

		/// <summary>
		/// StructuralFeature is typed as IMyTypedElement, so any typed element can be assigned. The
		/// Constraint only fixes the count at exactly one.
		/// </summary>
		[Implementation( ImplementationType.AsProperty, new Object[] { "StructuralFeatureActionStructuralFeature" } )]
		[Constraint( LowerBound = 1, UpperBound = 1 )]
		Uml2.Classes.IMyTypedElement StructuralFeature
		{
			get;
			set;
		}

	}
}
