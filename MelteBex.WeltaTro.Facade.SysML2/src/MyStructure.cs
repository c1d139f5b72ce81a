#nullable enable

using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

// Generated file!
// Implementation for class 'Structure'.

namespace MelteBex.WeltaTro.Facade.SysML2
{
	/// <summary>
	/// A <c>Structure</c> is a <see cref="IMyClass"/> used to specify a composite structure.
	/// </summary>
	public class MyStructure : MyClass, IMyStructure
	{
		#region Constructors
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="intermediateObject">The intermediate object representing this element in the model</param>
		/// <param name="facade">The weltaTro facade</param>
		public MyStructure(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{
		}
		
		#endregion
		
		#region Properties
		#endregion
		
		#region Methods
		
		#endregion
	}
}
