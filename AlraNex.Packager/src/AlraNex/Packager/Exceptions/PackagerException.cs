using System;

namespace AlraNex.Packager.Exceptions
{
    /// <summary>
    /// Basic exception class for the service
    /// </summary>
    public class PackagerException : Exception
    {
        /// <summary>
        /// Internal constructors: only this assembly can throw it, though any caller can catch it.
        /// </summary>
        internal PackagerException() { }
        internal PackagerException(string message) : base(message) { }
        internal PackagerException(string message, Exception innerException) : base(message, innerException) { }
    }
}
