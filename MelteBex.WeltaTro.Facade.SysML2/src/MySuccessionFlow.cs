#nullable enable

using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

// Generated file!
// Implementation for class 'SuccessionFlow'.

namespace MelteBex.WeltaTro.Facade.SysML2
{
	/// <summary>
	/// A <c>SuccessionFlow</c> is a <see cref="IMyFlow"/> between <see cref="IMyFeature"/>s that lets flow-features specify names and types for the transferred items.
	/// </summary>
	public class MySuccessionFlow : MyFlow, IMySuccessionFlow
	{
		#region Constructors
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="intermediateObject">The intermediate object representing this element in the model</param>
		/// <param name="facade">The weltaTro facade</param>
		public MySuccessionFlow(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{
		}
		
		#endregion
		
		#region Properties
		#endregion
		
		#region Methods
		
		#endregion
	}
}
