/*
 * Opaque action contract with two string sequences, Bodies and Languages, each defaulting to an
 * empty string. It also exposes derived, read-only views of its input and output pins.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
	using System;
	using System.Collections.Generic;
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.DataModels.MyUml.MetaData;
	using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

	public partial interface IMyOpaqueAction : Uml2.Actions.IMyAction
	{
		/// <summary>
		/// Bodies and Languages are separate collections with unbounded multiplicity, and the
		/// Customize attribute attaches the names Body and Language to them.
		/// </summary>
		[DefaultValue( "" )]
		[Customize( "Body" )]
		[Constraint( LowerBound = 0, UpperBound = UInt32.MaxValue, IsReadOnly = true )]
		IEnumerable<String> Bodies
		{
			get;
		}

		[DefaultValue( "" )]
		[Customize( "Language" )]
		[Constraint( LowerBound = 0, UpperBound = UInt32.MaxValue, IsReadOnly = true )]
		IEnumerable<String> Languages
		{
			get;
		}

		/// <summary>
		/// Unlike IMyLinkAction.InputValues, the lower bound here is 0, so an empty sequence
		/// satisfies the constraint. The Implementation attribute uses ImplementationType.Other
		/// with the argument Inputs, and OutputValues uses Outputs.
		/// </summary>
		[Implementation( ImplementationType.Other, new Object[] { "Inputs" } )]
		[Constraint( LowerBound = 0, UpperBound = UInt32.MaxValue, IsDerived = true, IsReadOnly = true )]
		IEnumerable<Uml2.Activity.IMyInputPin> InputValues
		{
			get;
		}

		[Implementation( ImplementationType.Other, new Object[] { "Outputs" } )]
		[Constraint( LowerBound = 0, UpperBound = UInt32.MaxValue, IsDerived = true, IsReadOnly = true )]
		IEnumerable<Uml2.Activity.IMyOutputPin> OutputValues
		{
			get;
		}

	}
}
