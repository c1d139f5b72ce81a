/*
 * Returns the element of a sequence whose selected key is smallest under the given comparer,
 * reading the sequence once.
 */
using System;
using System.Collections.Generic;

namespace MoreLinq
{
    public static class MoreEnumerable
    {
        public static TSource MinBy<TSource, TKey>(
            this IEnumerable<TSource> source,
            Func<TSource, TKey> selector,
            IComparer<TKey> comparer)
        {
            var min = default(TKey);

            using (System.Collections.Generic.IEnumerator<TSource> iterator = source.GetEnumerator())
            {
                TSource current;
                TKey value;
                TSource candidate;

                // An empty sequence has no minimum, so it throws instead of returning a default.
                if (!iterator.MoveNext())
                    throw new InvalidOperationException("Sequence is empty.");

                current = iterator.Current;
                value = selector(current);

                while (iterator.MoveNext())
                {
                    candidate = iterator.Current;
                    // Despite its name, this holds the candidate's key; the running minimum key is
                    // kept in value.
                    min = selector(candidate);

                    // Ties keep the earlier element: with keys 3, 1, 1 the second item is
                    // returned.
                    if (comparer.Compare(min, value) >= 0)
                        continue;

                    current = candidate;
                    value = min;
                }

                return current;
            }
        }
    }
}
