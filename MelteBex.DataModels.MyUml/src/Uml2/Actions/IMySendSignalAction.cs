/*
 * Invocation action contract that adds a required signal and a required target input pin to the
 * inherited Arguments and OnPort.
 */
using MelteBex.DataModels.MyUml.Uml2.Activity;
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
	using System;
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.DataModels.MyUml.MetaData;
	using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

	public partial interface IMySendSignalAction : Uml2.Actions.IMyInvocationAction
	{
		/// <summary>
		/// The Implementation argument is Type, as it is on the Classifier members of the read
		/// actions.
		/// </summary>
		[Implementation( ImplementationType.AsProperty, new Object[] { "Type" } )]
		[Constraint( LowerBound = 1, UpperBound = 1 )]
		Uml2.CommonBehaviors.IMySignal Signal
		{
			get;
			set;
		}

		[Implementation( ImplementationType.AsProperty, new Object[] { "ActionTarget" } )]
		[Constraint( LowerBound = 1, UpperBound = 1 )]
		Uml2.Activity.IMyInputPin Target
		{
			get;
			set;
		}

	}
}
