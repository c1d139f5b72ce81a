/*
 * An ApplicationException subclass with no members of its own; both constructors pass a message,
 * and optionally the causing exception, straight to the base class.
 */
using System;

namespace MelteBex.Components.EAShapeScript2Svg.Exceptions
{
    public class CodeDomCreationException : ApplicationException
    {
        public CodeDomCreationException(string message) : base(message)
        { }

        public CodeDomCreationException(string message, Exception exception) : base(message, exception)
        { }
    }
}
