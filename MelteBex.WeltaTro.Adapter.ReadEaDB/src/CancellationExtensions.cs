/*
 * Passes through the items of a sequence lazily and stops quietly, without throwing, once
 * cancellation is requested; the token is checked before each item is yielded.
 */
using System.Collections.Generic;
using System.Threading;

internal static class CancellationExtensions
{
    internal static IEnumerable<T> WithCancellation<T>(this IEnumerable<T> enumerable, CancellationToken cancellationToken)
    {
        foreach (var enumObject in enumerable)
        {
            if (cancellationToken.IsCancellationRequested) break;

            yield return enumObject;
        }
    }
}
