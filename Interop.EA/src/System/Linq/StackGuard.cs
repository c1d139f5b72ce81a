/*
 * Runs the runtime's execution-stack check and reports the outcome as a boolean, returning false
 * instead of letting the exception propagate.
 */
using System.Runtime.CompilerServices;

namespace System.Linq
{
    internal static class StackGuard
    {
        public static bool TryEnsureSufficientExecutionStack()
        {
            try
            {
                RuntimeHelpers.EnsureSufficientExecutionStack();
            }
            catch
            {
                // Any exception from the check yields false, so callers can stop deep recursion
                // without their own try/catch.
                return false;
            }

            return true;
        }
    }
}
