/*
 * Base contract marked Class(true) for the variable actions that adds one required, settable
 * Variable. IMyReadVariableAction inherits it directly, and IMyRemoveVariableValueAction inherits
 * it through IMyWriteVariableAction.
 */
using MelteBex.DataModels.MyUml.Uml2.Activity;
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
	using System;
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.DataModels.MyUml.MetaData;
	using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

	[Class( true )]
	public partial interface IMyVariableAction : Uml2.Actions.IMyAction
	{
		[Implementation( ImplementationType.AsProperty, new Object[] { "Variable_Action_Variable" } )]
		[Constraint( LowerBound = 1, UpperBound = 1 )]
		Uml2.Activity.IMyVariable Variable
		{
			get;
			set;
		}

	}
}
