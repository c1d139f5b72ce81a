/*
 * Declares an interaction fragment placed on exactly one lifeline that also lists the general
 * orderings referring to it. IMyExecutionOccurrenceSpecification extends it, and
 * IMyGeneralOrdering's Before and After are typed to it.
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
	public partial interface IMyOccurrenceSpecification : IMyInteractionFragment
	{
		/// <summary>
		/// Bounds 1..1 under the Ash key "Covered", the same key and type that IMyStateInvariant
		/// uses for its own Covered.
		/// </summary>
		[Implementation(ImplementationType.Ash, "Covered")]
		[Constraint(LowerBound = 1, UpperBound = 1)]
		IMyLifeline Covered
		{
			get;
			set;
		}

		/// <summary>
		/// Read-only IMyGeneralOrdering values under the key "ToBefore".
		/// </summary>
		[Implementation(ImplementationType.Ash, "ToBefore")]
		[Constraint(UpperBound = uint.MaxValue, IsReadOnly = true)]
		IEnumerable<IMyGeneralOrdering> ToBefores
		{
			get;
		}

		/// <summary>
		/// Counterpart of ToBefores under the key "ToAfter"; neither sequence has a setter.
		/// </summary>
		[Implementation(ImplementationType.Ash, "ToAfter")]
		[Constraint(UpperBound = uint.MaxValue, IsReadOnly = true)]
		IEnumerable<IMyGeneralOrdering> ToAfters
		{
			get;
		}

	}

}
