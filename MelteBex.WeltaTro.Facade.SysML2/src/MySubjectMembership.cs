#nullable enable

using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

// Generated file!
// Implementation for class 'SubjectMembership'.

namespace MelteBex.WeltaTro.Facade.SysML2
{
	/// <summary>
	/// A subjectMembership is a <see cref="IMyParameterMembership"/> within the <c>Requirement::subject</c> <see cref="IMyFeature"/> of a <see cref="IMyRequirementConstraintUsage"/>, to identify each actual subject of the satisfaction or verification Requirement.
	/// <para>
	/// Filter: MyProperty('F_F7D85BE44F384A7A83AF76FD16ED5287','F7D85BE44F384A7A83AF76FD16ED5287') = "true".
	/// </para>
	/// </summary>
	public class MySubjectMembership : MyParameterMembership, IMySubjectMembership
	{
		#region Constructors
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="intermediateObject">The intermediate object representing this element in the model</param>
		/// <param name="facade">The weltaTro facade</param>
		public MySubjectMembership(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{
		}
		
		#endregion
		
		#region Properties

		/// <summary>
		/// Actual subject usage owned by the subjectMembership.
		/// <para>
		/// Source: K_E2497DD0E6F84CE29EA7B573ECE5440E
		/// </para>
		/// <para>
		/// Filter: MyProperty('F_9E91E5F411BE49728A27CB01E3993857','9E91E5F411BE49728A27CB01E3993857') = "#12".
		/// </para>
		/// </summary>
		public IMyUsage? OwnedSubjectParameter
		{
			get
			{
				// Null when there is no owned member parameter or when that parameter is not a
				// usage, so callers cannot tell the two cases apart.
				return OwnedMemberParameter as IMyUsage;
			}
		}
		#endregion
		
		#region Methods
		
		#endregion
	}
}
