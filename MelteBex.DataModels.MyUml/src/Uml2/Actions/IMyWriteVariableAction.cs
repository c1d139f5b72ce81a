/*
 * Base contract marked Class(true) for variable writes that adds a Value input pin with
 * multiplicity 0 to 1 to the inherited Variable. IMyRemoveVariableValueAction inherits it.
 */
using MelteBex.DataModels.MyUml.Uml2.Activity;
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
	using System;
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.DataModels.MyUml.MetaData;
	using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

	[Class( true )]
	public partial interface IMyWriteVariableAction : Uml2.Actions.IMyVariableAction
	{
		[Implementation( ImplementationType.AsProperty, new Object[] { "ActionValue" } )]
		[Constraint( LowerBound = 0, UpperBound = 1 )]
		Uml2.Activity.IMyInputPin Value
		{
			get;
			set;
		}

	}
}
