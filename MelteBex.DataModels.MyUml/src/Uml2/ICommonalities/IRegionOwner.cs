/*
 * Declares one member for types that hold regions: SubRegions, a read-only sequence of IMyRegion
 * flagged Private and derived, with upper bound uint.MaxValue.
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
	public partial interface IRegionOwner
	{
		/// <summary>
		/// Marked derived and read-only with only a getter, so callers can enumerate the regions
		/// but never assign them through this interface.
		/// </summary>
		[Implementation(ImplementationType.Private)]
		[Constraint(UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
		IEnumerable<IMyRegion> SubRegions
		{
			get;
		}

	}

}
