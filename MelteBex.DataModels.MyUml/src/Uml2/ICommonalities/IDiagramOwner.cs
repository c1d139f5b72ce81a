/*
 * Declares the members shared by types that own diagrams: a read-only, derived sequence of owned
 * diagrams, a flag, and a single slot for a composite diagram. IMyInteractionUse inherits this
 * interface, so every interaction use carries these three members alongside its own.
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
	public partial interface IDiagramOwner
	{
		/// <summary>
		/// Flagged Private, derived and read-only, with upper bound uint.MaxValue, so callers can
		/// enumerate the diagrams but never assign or add to them through this interface.
		/// </summary>
		[Implementation(ImplementationType.Private)]
		[Constraint(UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
		IEnumerable<IMyDiagram> OwnedDiagrams
		{
			get;
		}

		/// <summary>
		/// The flag and CompositeDiagram are separate properties with separate setters, so the
		/// implementer must keep them consistent. The declared default is false, and the Customize
		/// attribute places the flag in the MyUmlExt namespace.
		/// </summary>
		[DefaultValue(false)]
		[Customize(Namespace = "MyUmlExt")]
		[Constraint(UpperBound = 1)]
		bool HasCompositeDiagram
		{
			get;
			set;
		}

		/// <summary>
		/// Holds at most one diagram under the Ash key "CompositeDiagram"; only an upper bound of 1
		/// is declared.
		/// </summary>
		[Implementation(ImplementationType.Ash, "CompositeDiagram")]
		[Constraint(UpperBound = 1)]
		IMyDiagram CompositeDiagram
		{
			get;
			set;
		}

	}

}
