/*
 * Declares an exception type whose two constructors only pass a message, and optionally the
 * exception that caused it, to the base Exception.
 */
using System;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy
{
    public class CouldNotStartProxyException : Exception
    {
        public CouldNotStartProxyException(String message, Exception innerException) : base(message, innerException)
        {
        }

        public CouldNotStartProxyException(String message) : base(message)
        {
        }
    }
}
