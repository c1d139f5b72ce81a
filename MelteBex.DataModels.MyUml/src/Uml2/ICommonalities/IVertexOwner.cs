/*
 * Splits the contents of a vertex container into three read-only sequences: all vertices, plus
 * separate views typed as states and as pseudostates. SubStates and SubPseudoStates are declared
 * derived; SubVertexes is not.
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

namespace MelteBex.DataModels.MyUml.Uml2.ICommonalities
{
	[Class(true)]
	public partial interface IVertexOwner
	{
		/// <summary>
		/// All three members here are Private, read-only and bounded only by uint.MaxValue.
		/// </summary>
		[Implementation(ImplementationType.Private)]
		[Constraint(UpperBound = uint.MaxValue, IsReadOnly = true)]
		IEnumerable<IMyVertex> SubVertexes
		{
			get;
		}

		/// <summary>
		/// Typed IMyState and declared derived, so callers read it rather than fill it.
		/// </summary>
		[Implementation(ImplementationType.Private)]
		[Constraint(UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
		IEnumerable<IMyState> SubStates
		{
			get;
		}

		/// <summary>
		/// Typed IMyPseudostate and derived, the same as SubStates.
		/// </summary>
		[Implementation(ImplementationType.Private)]
		[Constraint(UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
		IEnumerable<IMyPseudostate> SubPseudoStates
		{
			get;
		}

	}

}
