/*
 * Exception that carries only a message, without the identifier and meta info of
 * BaseElementException.
 */
using System;

namespace MelteBex.WeltaTro.Contracts.Exceptions
{
    public class DuplicateGuidException : Exception
    {
        public DuplicateGuidException(string message)
        : base(message) { }
    }
}
