/*
 * Adds two members to the write-feature contract: an IsRemoveDuplicates flag that defaults to
 * false, and a RemoveAt input pin with multiplicity 0 to 1. The bounds therefore allow RemoveAt to
 * be left unset.
 */
using MelteBex.DataModels.MyUml.Uml2.Activity;
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
	using System;
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.DataModels.MyUml.MetaData;
	using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

	public partial interface IMyRemoveStructuralFeatureValueAction : Uml2.Actions.IMyWriteStructuralFeatureAction
	{
		[DefaultValue( false )]
		[Constraint( LowerBound = 1, UpperBound = 1 )]
		Boolean IsRemoveDuplicates
		{
			get;
			set;
		}

		[Implementation( ImplementationType.AsProperty, new Object[] { "ActionRemoveAt" } )]
		[Constraint( LowerBound = 0, UpperBound = 1 )]
		Uml2.Activity.IMyInputPin RemoveAt
		{
			get;
			set;
		}

	}
}
