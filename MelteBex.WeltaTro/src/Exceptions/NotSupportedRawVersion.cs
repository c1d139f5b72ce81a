/*
 * Thrown for an unsupported structure version; the message names it alongside Version.WeltaTro.
 */
using System;

namespace MelteBex.WeltaTro.Exceptions
{
	public class NotSupportedRawVersion : Exception
	{
		public NotSupportedRawVersion(string version)
			: base($"The version {version} of the WeltaTro structure is not supported by this library. Please install a compatible version of WeltaTro {Version.WeltaTro}")
		{ }
	}
}
