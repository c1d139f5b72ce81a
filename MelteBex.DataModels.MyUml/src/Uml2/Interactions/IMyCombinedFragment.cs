/*
 * Declares a fragment that applies an operator to one or more operands. Each IMyInteractionOperand
 * is itself an IMyInteractionFragment that holds further fragments, so combined fragments can nest
 * to any depth.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.MyUml.Uml2.InformationFlows;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.DataModels.MyUml.Uml2.Components;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

namespace MelteBex.DataModels.MyUml.Uml2.Interactions
{
	public partial interface IMyCombinedFragment : IMyInteractionFragment
	{
		/// <summary>
		/// The declared default is the string "Seq", which names the member with implicit value 9.
		/// default(InteractionOperatorKind) is Alt (value 0), so the C# zero value and the declared
		/// default differ.
		/// </summary>
		[DefaultValue("Seq")]
		[Constraint(LowerBound = 1, UpperBound = 1)]
		InteractionOperatorKind InteractionOperator
		{
			get;
			set;
		}

		/// <summary>
		/// Lower bound 1, derived and read-only, so a complete combined fragment has at least one
		/// operand.
		/// </summary>
		[Implementation(ImplementationType.Private)]
		[Constraint(LowerBound = 1, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
		IEnumerable<IMyInteractionOperand> Operands
		{
			get;
		}

	}

	/// <summary>
	/// Values are implicit, from Alt = 0 to Consider = 11, so inserting or reordering members
	/// shifts every later number.
	/// </summary>
	public enum InteractionOperatorKind
	{
		Alt,
		Opt,
		Break,
		Par,
		Loop,
		Critical,
		Neg,
		Assert,
		Strict,
		Seq,
		Ignore,
		Consider
	}

}
