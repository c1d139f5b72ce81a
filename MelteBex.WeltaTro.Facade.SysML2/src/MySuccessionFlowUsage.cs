#nullable enable

using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

// Generated file!
// Implementation for class 'SuccessionFlowUsage'.

namespace MelteBex.WeltaTro.Facade.SysML2
{
	/// <summary>
	/// A <c>SuccessionFlowUsage</c> is an <see cref="IMyFlowUsage"/> that is also an <see cref="IMySuccessionFlow"/>.
	/// </summary>
	public class MySuccessionFlowUsage : MyFlowUsage, IMySuccessionFlowUsage
	{
		#region Constructors
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="intermediateObject">The intermediate object representing this element in the model</param>
		/// <param name="facade">The weltaTro facade</param>
		public MySuccessionFlowUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{
		}
		
		#endregion
		
		#region Properties
		#endregion
		
		#region Methods
		
		#endregion
	}
}
