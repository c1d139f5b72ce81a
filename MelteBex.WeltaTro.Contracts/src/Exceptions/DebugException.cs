/*
 * Counterpart of DebugElementException without an element identifier or meta info. It has a
 * private constructor and two static ThrowInDebug overloads, one with an inner exception; the
 * caller-info attributes supply the member name, file path and line number at the call site.
 */
using System;
using System.Runtime.CompilerServices;

using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Contracts.Exceptions
{
    public class DebugException : Exception
    {
        private DebugException(string message, Exception exception) : base(message, exception) { }

        public static void ThrowInDebug(string message, [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "", [CallerLineNumber] int sourceLineNumber = 0)
        {
        }

        public static void ThrowInDebug(string message, Exception exception, [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "", [CallerLineNumber] int sourceLineNumber = 0)
        {
        }
    }
}
