using System;

namespace MelteBex.WeltaTro.Exceptions
{
	/// <summary>
	/// Indicates that model from Enterprise Architect does not validate against the Meta-Model.
	/// This is an anomaly which should not occur but we still encountered a model that is faulty.
	///
	///> For example SysMl2 models allow to have a package inside a block, which does not validate
	///> against the meta model of WeltaTro.
	/// </summary>
	public class MalformedModelException : Exception
	{
		/// <summary>
		/// The message is wrapped in a fixed prefix, so callers should pass only the cause, not a
		/// full sentence.
		/// </summary>
		public MalformedModelException(string message)
            : base($"Due to the following error the attempt to read the model failed: {message}")
		{}
	}
}
