/*
 * Action contract marked Class(true) that inherits IMyAction and adds two members: a read-only
 * collection of input pins and an optional, settable port. IMySendSignalAction inherits both.
 */
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
	using System;
	using System.Collections.Generic;
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.DataModels.MyUml.MetaData;
	using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

	[Class( true )]
	public partial interface IMyInvocationAction : Uml2.Actions.IMyAction
	{
		/// <summary>
		/// The member has only a getter. Its multiplicity of 0 to UInt32.MaxValue allows an empty
		/// sequence, and callers can enumerate it but cannot replace it.
		/// </summary>
		[Implementation( ImplementationType.AsProperty, new Object[] { "ActionArgument" } )]
		[Constraint( LowerBound = 0, UpperBound = UInt32.MaxValue, IsReadOnly = true )]
		IEnumerable<Uml2.Activity.IMyInputPin> Arguments
		{
			get;
		}

		[Implementation( ImplementationType.AsProperty, new Object[] { "ActionOnPort" } )]
		[Constraint( LowerBound = 0, UpperBound = 1 )]
		Uml2.CompositeStructure.IMyPort OnPort
		{
			get;
			set;
		}

	}
}
