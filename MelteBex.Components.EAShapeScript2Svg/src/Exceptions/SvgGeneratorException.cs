/*
 * Built the same way as the other exception type: an ApplicationException subclass whose two
 * constructors forward a message and an optional inner exception to the base.
 */
using System;

namespace MelteBex.Components.EAShapeScript2Svg.Exceptions
{
    public class SvgGeneratorException : ApplicationException
    {
        public SvgGeneratorException(string message) : base(message)
        { }

        public SvgGeneratorException(string message, Exception exception) : base(message, exception)
        { }
    }
}
