/*
 * Element exception whose constructor is private, so only code inside the class can create an
 * instance. Its two static ThrowInDebug overloads differ only by an inner exception. Each takes
 * the calling member's name, source file path and line number, which the caller-info attributes
 * fill in at the call site when the caller leaves them out.
 */
using System;
using System.Runtime.CompilerServices;

using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Contracts.Exceptions
{
    public class DebugElementException : BaseElementException
    {
        DebugElementException(Identifier guid, IReadOnlyMetaInfo metaInfo, string message, Exception exception)
            : base(guid, metaInfo, message, exception) { }

        public static void ThrowInDebug(Identifier guid, IReadOnlyMetaInfo metaInfo, string message, [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "", [CallerLineNumber] int sourceLineNumber = 0)
        {
        }

        public static void ThrowInDebug(Identifier guid, IReadOnlyMetaInfo metaInfo, string message, Exception exception, [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "", [CallerLineNumber] int sourceLineNumber = 0)
        {
        }
    }
}
