/*
 * Exception for when the proxy cannot be started, with an optional inner exception carrying the
 * underlying cause.
 */
using System;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy
{
	public class CouldNotStartProxyException : Exception
	{
		public CouldNotStartProxyException(string message, Exception innerException) : base(message, innerException)
		{
		}
		public CouldNotStartProxyException(string message) : base(message)
		{
		}
	}
}
