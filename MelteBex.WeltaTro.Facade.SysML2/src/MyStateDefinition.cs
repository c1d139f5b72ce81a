#nullable enable

using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

// Generated file!
// Implementation for class 'StateDefinition'.

namespace MelteBex.WeltaTro.Facade.SysML2
{
	/// <summary>
	/// A <c>StateDefinition</c> is a <see cref="IMyOccurrenceDefinition"/> that is also a <see cref="IMyBehavior"/> as well as a <see cref="IMyClassifier"/> whose behavior connects a set of <see cref="IMyStateSubactionMembership"/>s in relationships representing possible sequences of actions over time based on the states of the StateDefinition.
	/// <para>
	/// Filter: MyProperty('F_8BCE528B5C2D4CD8BF22FA3E01E77D79','8BCE528B5C2D4CD8BF22FA3E01E77D79') = "true".
	/// </para>
	/// </summary>
	public class MyStateDefinition : MyActionDefinition, IMyStateDefinition
	{
		#region Constructors
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="intermediateObject">The intermediate object representing this element in the model</param>
		/// <param name="facade">The weltaTro facade</param>
		public MyStateDefinition(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{
		}
		
		#endregion
		
		#region Properties

		/// <summary>
		/// The member <see cref="MyActionUsage"/> of this <see cref="MyStateDefinition"/> that has its <see cref="MyStateSubactionMembership.Kind"/> property equal to <c>SubactionKind::entry</c> or none if there is no such member.
		/// <para>
		/// Source: K_EA3BF40F4FED48D59A0201A55E88350E:K_ADEC04819CE641F6BF414421A908F34B - Behavior::entryAction
		/// </para>
		/// <para>
		/// Filter: MyProperty('F_2015FDC1B3314880A795BB74EFC1C35E','2015FDC1B3314880A795BB74EFC1C35E') = "#3".
		/// </para>
		/// </summary>
		public IMyActionUsage? EntryAction
		{
			get
			{
				// Only owned memberships are searched, so an entry action reached through
				// inheritance is not found here. Memberships whose Action is null or not an action
				// usage are skipped, and if several are marked entry the first in membership order
				// wins; none gives null.
				return OwnedMembership.OfType<IMyStateSubactionMembership>().Where(_ => _.Kind == StateSubactionKind.Entry).Select(_ => _.Action).OfType<IMyActionUsage>().FirstOrDefault();
			}
		}

		/// <summary>
		/// The member <see cref="MyActionUsage"/> of this <see cref="MyStateDefinition"/> that has its <see cref="MyStateSubactionMembership.Kind"/> property equal to <c>SubactionKind::do</c> or none if there is no such member.
		/// <para>
		/// Source: K_EA3BF40F4FED48D59A0201A55E88350E:K_38ED371648204A4EA9A496ADCA7E54C6 - Behavior::doAction
		/// </para>
		/// <para>
		/// Filter: MyProperty('F_B87B15E751DE451B871740A53000C365','B87B15E751DE451B871740A53000C365') = "#4".
		/// </para>
		/// </summary>
		public IMyActionUsage? DoAction
		{
			get
			{
				// Same lookup as EntryAction but for the do kind; "@do" is needed because do is a
				// C# keyword. No match, or a membership without an action usage, yields null.
				return OwnedMembership.OfType<IMyStateSubactionMembership>().Where(_ => _.Kind == StateSubactionKind.Do).Select(_ => _.Action).OfType<IMyActionUsage>().FirstOrDefault();
			}
		}

		/// <summary>
		/// The member <see cref="MyActionUsage"/> of this <see cref="MyStateDefinition"/> that has its <see cref="MyStateSubactionMembership.Kind"/> property equal to <c>SubactionKind::exit</c> or none if there is no such member.
		/// <para>
		/// Source: K_EA3BF40F4FED48D59A0201A55E88350E:K_9D3821F4994248E9941BC045CD4D3A74 - Behavior::exitAction
		/// </para>
		/// <para>
		/// Filter: MyProperty('F_77CE6802E9BF4F4E9C17BD76BC79C7A7','77CE6802E9BF4F4E9C17BD76BC79C7A7') = "#5".
		/// </para>
		/// </summary>
		public IMyActionUsage? ExitAction
		{
			get
			{
				// Same lookup for the exit kind. Several exit memberships resolve to the first in
				// OwnedMembership order, and an empty list gives null.
				return OwnedMembership.OfType<IMyStateSubactionMembership>().Where(_ => _.Kind == StateSubactionKind.Exit).Select(_ => _.Action).OfType<IMyActionUsage>().FirstOrDefault();
			}
		}

		/// <summary>
		/// The <c>StateUsages</c> among the actions of this StateDefinition.
		/// <para>
		/// Source: V_340F3F3284C2425D81754A5FAFDA36D2.D_AC4CEF6D9BAC4D11BCF8B8757F699047
		/// </para>
		/// <para>
		/// Filter: MyProperty('F_BCAAB5E2FB9B4B6DB53FB75406478CC5','BCAAB5E2FB9B4B6DB53FB75406478CC5') = "#7".
		/// </para>
		/// </summary>
		public IEnumerable<IMyStateUsage> State
		{
			get
			{
				// Filters the inherited Action collection lazily; each enumeration re-reads
				// Action, so results follow later model changes.
				return Action.OfType<IMyStateUsage>();
			}
		}

		/// <summary>
		/// Indicates whether the directly nested StateUsages of this StateDefinition are substates that happen "in parallel" with each other or "in sequence".
		/// </summary>
		public bool IsParallel
		{
			get
			{
				// A stored model without an IsParallel entry reads as false, that is, sequential
				// substates.
				return IntermediateObject.GetPropertyValue<bool>("IsParallel", "bool", false);
			}

			set
			{
				// The store hands back an updated object, so IntermediateObject must be reassigned
				// or the change is lost. The value is written as an invariant string so reading it
				// back does not depend on the current culture.
				IntermediateObject = IntermediateObject.AddOrUpdateProperty("IsParallel", "bool", value.ToInvariantString());
			}
		}
		#endregion
		
		#region Methods
		
		#endregion
	}
}
