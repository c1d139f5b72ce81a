/*
 * Exception subclass that adds nothing beyond passing its message to the base Exception.
 */
using System;

namespace AlraNex.Backend.DataContracts.Exceptions

{
    public class CancelledWriteException : Exception
    {
        public CancelledWriteException(string message)
            : base(message) { }
    }
}
