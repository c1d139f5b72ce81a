#nullable enable

using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

// Generated file!
// Implementation for class 'StateSubactionMembership'.

namespace MelteBex.WeltaTro.Facade.SysML2
{
	/// <summary>
	/// A <c>StateSubactionMembership</c> is a <see cref="IMyFeatureMembership"/> between a <see cref="IMyStateDefinition"/> and an owned <see cref="IMyActionUsage"/> in that <see cref="IMyStateDefinition"/> according to its <see cref="Kind"/> property.
	/// <para>
	/// Filter: MyProperty('F_3B21FB595A0947E886058C13EA47F763','3B21FB595A0947E886058C13EA47F763') = "true".
	/// </para>
	/// </summary>
	public class MyStateSubactionMembership : MyFeatureMembership, IMyStateSubactionMembership
	{
		#region Constructors
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="intermediateObject">The intermediate object representing this element in the model</param>
		/// <param name="facade">The weltaTro facade</param>
		public MyStateSubactionMembership(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{
		}
		
		#endregion
		
		#region Properties

		/// <summary>
		/// state subaction usage
		/// <para>
		/// Source: K_0EC836A959E34FC599EEE19969FBA46C
		/// </para>
		/// <para>
		/// Filter: MyProperty('F_69C9794CC4F54A438BC455A6745258A8','69C9794CC4F54A438BC455A6745258A8') = "#10".
		/// </para>
		/// </summary>
		public IMyActionUsage? Action
		{
			get
			{
				// Null when the owned member feature is missing or is not an action usage; callers
				// filtering by Kind must allow for that.
				return OwnedMemberFeature as IMyActionUsage;
			}
		}
		
		/// <summary>
		/// Kind of state subaction relationship
		/// <para>
		/// Source: K_7CAAD17666474D319F01BC6A52E0C08A
		/// </para>
		/// <para>
		/// Filter: MyProperty('F_C344CD37E858440B8A4FB1F75916273B','C344CD37E858440B8A4FB1F75916273B') = "#11".
		/// </para>
		/// </summary>
		public StateSubactionKind Kind
		{
			get
			{
				// A missing Kind reads as the enum default, so an unset membership is
				// indistinguishable from one explicitly set to the first StateSubactionKind
				// member.
				return IntermediateObject.GetPropertyValue<StateSubactionKind>("Kind", "StateSubactionKind", default(StateSubactionKind));
			}

			set
			{
				// Reassignment is required because AddOrUpdateProperty returns the updated object;
				// the invariant string keeps the stored form culture-independent.
				IntermediateObject = IntermediateObject.AddOrUpdateProperty("Kind", "StateSubactionKind", value.ToInvariantString());
			}
		}
		#endregion
		
		#region Methods
		
		#endregion
	}
}
