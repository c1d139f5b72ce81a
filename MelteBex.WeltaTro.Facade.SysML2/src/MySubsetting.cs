#nullable enable

using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

// Generated file!
// Implementation for class 'Subsetting'.

namespace MelteBex.WeltaTro.Facade.SysML2
{
	/// <summary>
	/// A <c>Subsetting</c> is a <see cref="IMySpecialization"/> used to specify a subsetting (<see cref="IMyFeature"/>) relationship between a subsetted feature (the subsettedFeature) and a subsetting feature (the subsettingFeature).
	/// </summary>
	public class MySubsetting : MySpecialization, IMySubsetting
	{
		#region Constructors
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="intermediateObject">The intermediate object representing this element in the model</param>
		/// <param name="facade">The weltaTro facade</param>
		public MySubsetting(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{
		}
		
		#endregion
		
		#region Properties

		/// <summary>
		/// The subsettedFeature of this Subsetting.
		/// <para>
		/// Source: V_9FE3CC379EE54BC19A3954C9DA1EF834.K_BCD3D83E92CC4485AC87DBF96068CAFE
		/// </para>
		/// <para>
		/// Filter: ALL
		/// </para>
		/// </summary>
		public IMyFeature? SubsettedFeature
		{
			get
			{
				// A general element that is not a feature reads as null through the cast.
				return General as IMyFeature;
			}

			set
			{
				// Shares the General slot, so setting the subsetted feature also changes General.
				General = value;
			}
		}

		/// <summary>
		/// The subsettingFeature of this Subsetting.
		/// <para>
		/// Source: V_9FE3CC379EE54BC19A3954C9DA1EF834.K_5605B38A040E48CB8AED6E5B3BDCF772
		/// </para>
		/// <para>
		/// Filter: ALL
		/// </para>
		/// </summary>
		public IMyFeature? SubsettingFeature
		{
			get
			{
				// Null when Specific is missing or is not a feature.
				return Specific as IMyFeature;
			}

			set
			{
				// Writes Specific directly; both properties always reflect one stored value.
				Specific = value;
			}
		}

		/// <summary>
		/// The owning feature of this Subsetting, if any.
		/// </summary>
		public IMyFeature? OwningFeature
		{
			get
			{
				// Null both with no owner and with an owner that is not a feature.
				return OwningType as IMyFeature;
			}
		}
		#endregion
		
		#region Methods
		
		#endregion
	}
}
