/*
 * Action contract marked Class(true) that exposes its input pins as a derived, read-only
 * collection (AsDerivedCollection), which is why there is no setter.
 */
using MelteBex.DataModels.MyUml.Uml2.Activity;
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
	using System;
	using System.Collections.Generic;
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.DataModels.MyUml.MetaData;
	using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

	[Class( true )]
	public partial interface IMyLinkAction : Uml2.Actions.IMyAction
	{
		/// <summary>
		/// The lower bound is 1, so this collection is constrained to hold at least one pin.
		/// </summary>
		[Implementation( ImplementationType.AsDerivedCollection )]
		[Constraint( LowerBound = 1, UpperBound = UInt32.MaxValue, IsDerived = true, IsReadOnly = true )]
		IEnumerable<Uml2.Activity.IMyInputPin> InputValues
		{
			get;
		}

	}
}
