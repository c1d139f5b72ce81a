/*
 * Mirrors IMyRemoveStructuralFeatureValueAction for variables. On top of IMyWriteVariableAction it
 * adds an IsRemoveDuplicates flag defaulting to false and a RemoveAt input pin whose lower bound
 * is 0.
 */
using MelteBex.DataModels.MyUml.Uml2.Activity;
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
	using System;
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.DataModels.MyUml.MetaData;
	using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

	public partial interface IMyRemoveVariableValueAction : Uml2.Actions.IMyWriteVariableAction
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
