/*
 * Contract pairing a required classifier with a required output pin. Both are settable and have
 * multiplicity exactly one.
 */
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
	using System;
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.DataModels.MyUml.MetaData;
	using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

	public partial interface IMyReadExtentAction : Uml2.Actions.IMyAction
	{
		/// <summary>
		/// The Implementation argument is Type, not Classifier, which is the same argument used by
		/// IMySendSignalAction.Signal.
		/// </summary>
		[Implementation( ImplementationType.AsProperty, new Object[] { "Type" } )]
		[Constraint( LowerBound = 1, UpperBound = 1 )]
		Uml2.Classes.IMyClassifier Classifier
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
