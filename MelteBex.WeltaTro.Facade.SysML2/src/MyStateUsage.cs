#nullable enable

using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

// Generated file!
// Implementation for class 'StateUsage'.

namespace MelteBex.WeltaTro.Facade.SysML2
{
	/// <summary>
	/// A <c>StateUsage</c> is an <see cref="IMyOccurrenceUsage"/> that is also an <see cref="IMyActionUsage"/> whose Behavior is described by a <see cref="IMyStateDefinition"/>.
	/// <para>
	/// Filter: MyProperty('F_90C6A7AB87A741D3B739B9639E782321','90C6A7AB87A741D3B739B9639E782321') = "true".
	/// </para>
	/// </summary>
	public class MyStateUsage : MyActionUsage, IMyStateUsage
	{
		#region Constructors
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="intermediateObject">The intermediate object representing this element in the model</param>
		/// <param name="facade">The weltaTro facade</param>
		public MyStateUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{
		}
		
		#endregion
		
		#region Properties

		/// <summary>
		/// The <c>StateDefinitions</c> that describe <c>this.Behavior</c>
		/// <para>
		/// Source: V_340F3F3284C2425D81754A5FAFDA36D2.D_9A0A34455D554327AEFFF69C3267957F
		/// </para>
		/// <para>
		/// Filter: MyProperty('F_69829A490B274026A41C01E190D75182','69829A490B274026A41C01E190D75182') = "#12".
		/// </para>
		/// </summary>
		public IEnumerable<IMyBehavior> StateDefinition
		{
			get
			{
				// The property is typed as behaviors, but only definitions that are state
				// definitions pass; an empty Definition gives an empty sequence.
				return Definition.OfType<IMyStateDefinition>();
			}
		}

		/// <summary>
		/// The member <see cref="MyActionUsage"/> of this <see cref="MyStateUsage"/> that has its <see cref="MyStateSubactionMembership.Kind"/> property equal to <c>SubactionKind::entry</c> or none if there is no such member.
		/// <para>
		/// Source: V_D7AC2B005CD64AFC9528DA5863CE39D9.K_EA3BF40F4FED48D59A0201A55E88350E:K_ADEC04819CE641F6BF414421A908F34B - Behavior::entryAction
		/// </para>
		/// <para>
		/// Filter: MyProperty('F_0F0A119B5D714BC28E4ABE4EE74F6957','0F0A119B5D714BC28E4ABE4EE74F6957') = "#13".
		/// </para>
		/// </summary>
		public IMyActionUsage? EntryAction
		{
			get
			{
				// Searches only memberships owned by this usage, not its definition's; the first
				// entry membership with an action usage wins, otherwise null.
				return OwnedMembership.OfType<IMyStateSubactionMembership>().Where(_ => _.Kind == StateSubactionKind.Entry).Select(_ => _.Action).OfType<IMyActionUsage>().FirstOrDefault();
			}
		}

		/// <summary>
		/// The member <see cref="MyActionUsage"/> of this <see cref="MyStateUsage"/> that has its <see cref="MyStateSubactionMembership.Kind"/> property equal to <c>SubactionKind::do</c> or none if there is no such member.
		/// <para>
		/// Source: V_D7AC2B005CD64AFC9528DA5863CE39D9.K_EA3BF40F4FED48D59A0201A55E88350E:K_38ED371648204A4EA9A496ADCA7E54C6 - Behavior::doAction
		/// </para>
		/// <para>
		/// Filter: MyProperty('F_AA08F0AAD2A94C588516AB8DED444CAF','AA08F0AAD2A94C588516AB8DED444CAF') = "#14".
		/// </para>
		/// </summary>
		public IMyActionUsage? DoAction
		{
			get
			{
				// "@do" escapes the C# keyword. The first do membership carrying an action usage
				// is returned, or null if there is none.
				return OwnedMembership.OfType<IMyStateSubactionMembership>().Where(_ => _.Kind == StateSubactionKind.Do).Select(_ => _.Action).OfType<IMyActionUsage>().FirstOrDefault();
			}
		}

		/// <summary>
		/// The member <see cref="MyActionUsage"/> of this <see cref="MyStateUsage"/> that has its <see cref="MyStateSubactionMembership.Kind"/> property equal to <c>SubactionKind::exit</c> or none if there is no such member.
		/// <para>
		/// Source: V_D7AC2B005CD64AFC9528DA5863CE39D9.K_EA3BF40F4FED48D59A0201A55E88350E:K_9D3821F4994248E9941BC045CD4D3A74 - Behavior::exitAction
		/// </para>
		/// <para>
		/// Filter: MyProperty('F_A8C985AFD38248F89A1D69337EB61344','A8C985AFD38248F89A1D69337EB61344') = "#15".
		/// </para>
		/// </summary>
		public IMyActionUsage? ExitAction
		{
			get
			{
				// First exit membership with an action usage, or null; duplicates beyond the first
				// are ignored.
				return OwnedMembership.OfType<IMyStateSubactionMembership>().Where(_ => _.Kind == StateSubactionKind.Exit).Select(_ => _.Action).OfType<IMyActionUsage>().FirstOrDefault();
			}
		}

		/// <summary>
		/// Indicates whether nested StateUsages of this StateUsage that are directly nested in its definingStateDefinition (if any) or in this StateUsage (if it is composite) and are not declared as entry, do or exit Actions are substates that happen "in parallel" with each other or "in sequence".
		/// </summary>
		public bool IsParallel
		{
			get
			{
				// Absent in the store means false, i.e. sequential.
				return IntermediateObject.GetPropertyValue<bool>("IsParallel", "bool", false);
			}

			set
			{
				// The store returns a new object that must replace IntermediateObject; the bool is
				// written in invariant form.
				IntermediateObject = IntermediateObject.AddOrUpdateProperty("IsParallel", "bool", value.ToInvariantString());
			}
		}
		#endregion
		
		#region Methods
		
			/// <summary>
			/// The StateUsages that this StateUsage transitions to as substates.
			/// <para>
			/// filter: V_0EFC6EC59A264F99BFEC4CEDE2459F19
			/// </para>
			/// </summary>
			/// <param name="IsParallel">An indication whether the nested StateUsages of the owner of this StateUsage are substates that happen "in paralel" with each other or "in sequence".</param>
			/// <returns>IsSubstateUsage</returns>
			public bool IsSubstateUsage(bool IsParallel)
			{
				// Only a composite usage can be a substate here; a non-composite one, or one
				// whose IsComposite is null, is not.
				if (IsComposite == true)
				{
					// With no owning type there is nothing to compare parallelism against, so the
					// result falls to false.
					if (OwningType != null)
					{
						// The owner matches when it is a state definition whose IsParallel equals
						// the argument; otherwise the state-usage case is tried next.
						if (!(OwningType is IMyStateDefinition && (OwningType as IMyStateDefinition)!.IsParallel == IsParallel))
						{
							// Neither kind of owner with equal IsParallel, for example an owner of
							// another type, means this is not a substate.
							if (!(OwningType is IMyStateUsage && (OwningType as IMyStateUsage)!.IsParallel == IsParallel))
							{
								return false;
							}
						}
						// Even with a matching owner, a usage held through a state subaction
						// membership is an entry, do or exit action rather than a substate.
						return !(OwningFeatureMembership is IMyStateSubactionMembership);
					} 
				}
				return false;
			}
		#endregion
	}
}
