/*
 * Presents a connection usage as a typed view over an intermediate object, deriving its definition
 * lists by narrowing one chain. Definition is filtered to IMyClass and ordered as
 * OccurrenceDefinition, which feeds ItemDefinition, then ConnectionDefinition and PartDefinition.
 * Flags are read with a default and written back into the intermediate object.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


namespace MelteBex.WeltaTro.Facade.SysML2
{
	public class MyConnectionUsage : MyConnectorAsUsage, IMyConnectionUsage
	{
		public MyConnectionUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
			: base(intermediateObject, facade)
		{
		}

		/// <summary>
		/// Adaption of Usage.connectionDefinition to bring it into alignment with its parents of all applicable types.
		/// </summary>
		public IEnumerable<IMyAssociationStructure> ConnectionDefinition => this.ItemDefinition.OfType<IMyAssociationStructure>();

		/// <summary>
		/// Adaption of Usage.ItemDefinition to bring it into alignment with its parents all applicable types.
		/// </summary>
		public IEnumerable<IMyStructure> ItemDefinition => this.OccurrenceDefinition.SelectByKind<IMyStructure>();

		public IEnumerable<IMyPartDefinition> PartDefinition => this.ItemDefinition.SelectByKind<IMyPartDefinition>();

		public IEnumerable<IMyClass> OccurrenceDefinition => this.Definition.OfType<IMyClass>().Order();

		/// <summary>
		/// Returns the first individual occurrence definition in OccurrenceDefinition order, or
		/// null when there is none; the same filter runs twice, once to test for emptiness and once
		/// to take the first.
		/// </summary>
		public IMyOccurrenceDefinition IndividualDefinition => this.OccurrenceDefinition.SelectByKind<IMyOccurrenceDefinition>().Where(definition => definition.IsIndividual).IsEmpty() ? null : this.OccurrenceDefinition.SelectByKind<IMyOccurrenceDefinition>()
			.Where(definition => definition.IsIndividual).First();

		/// <summary>
		/// The setter reassigns IntermediateObject with what AddOrUpdateProperty returns; an unset
		/// value reads as false.
		/// </summary>
		public Boolean IsIndividual { get { return (Boolean)this.IntermediateObject.GetPropertyValue("IsIndividual", "xmi.value", false); } set { this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty("IsIndividual", "xmi.value", value.ToInvariantString()); } }

		/// <summary>
		/// Stored under the "Portion" key; an unset value reads as the enum's default.
		/// </summary>
		public PortionKind PortionKind { get { return this.IntermediateObject.GetPropertyValue<PortionKind>("Portion", "xmi.value", default(PortionKind)); } set { this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty("Portion", "xmi.value", ((Enum)value).ToInvariantString()); } }
	}
}
