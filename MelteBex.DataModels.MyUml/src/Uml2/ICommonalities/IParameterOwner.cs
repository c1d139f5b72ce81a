/*
 * Exposes an owner's parameters as a read-only sequence. Other members use Private or Ash, but
 * this Implementation attribute carries the code text "ElementsQueries.GetOwnedParameters(this)",
 * which passes the owner itself to that query.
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
	public partial interface IParameterOwner
	{
		/// <summary>
		/// Renaming or moving ElementsQueries.GetOwnedParameters means editing this string too,
		/// because the compiler does not check text inside an attribute argument.
		/// </summary>
		[Implementation(ImplementationType.Code, "ElementsQueries.GetOwnedParameters(this)")]
		[Constraint(UpperBound = uint.MaxValue, IsReadOnly = true)]
		IEnumerable<IMyParameter> OwnedParameters
		{
			get;
		}

	}

}
