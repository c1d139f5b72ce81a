namespace MelteBex.WeltaTro.Facade.Exceptions
{
	using System;

	/// <summary>
	/// Exception indicating that a 'code generator' has not yet been implemented for a given type.
	/// </summary>
	public class GeneratorNotImplementedException : NotImplementedException
	{
		/// <summary>
		/// initialize an exception instance 
		/// </summary>
		/// <param name="message"></param>
		public GeneratorNotImplementedException(string message) : base(message)
		{
		}
	}
}
