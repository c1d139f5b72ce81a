#nullable enable

using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

// Generated file!
// Implementation for class 'SuccessionAsUsage'.

namespace MelteBex.WeltaTro.Facade.SysML2
{
	/// <summary>
	/// A <c>SuccessionAsUsage</c> is a <see cref="IMyConnectorAsUsage"/> that is also a <see cref="IMySuccession"/>
	/// </summary>
	public class MySuccessionAsUsage : MyConnectorAsUsage, IMySuccessionAsUsage
	{
		#region Constructors
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="intermediateObject">The intermediate object representing this element in the model</param>
		/// <param name="facade">The weltaTro facade</param>
		public MySuccessionAsUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{
		}
		
		#endregion
		
		#region Properties
		#endregion
		
		#region Methods
		
		#endregion
	}
}
