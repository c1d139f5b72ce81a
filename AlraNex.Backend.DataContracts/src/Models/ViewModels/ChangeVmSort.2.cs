/*
 * Orders change view models by a list of sort keys, each turned into a direction and a
 * one-character property key once in the constructor. When no list is given, the order is
 * ascending by "Name". Compare walks the keys in order and compares each key's sequence of string
 * values without regard to case. The first difference decides, and Guid breaks any remaining tie.
 */
using System.Collections.Generic;
using System.Linq;
using AlraNex.Backend.DataContracts.Utils;

namespace AlraNex.Backend.DataContracts.Models.ViewModels
{
    /// <summary>
    /// Comparer to sort ChangeVm
    /// </summary>
    public class ChangeVmSort : IComparer<IChangeVm>
    {
        private enum OrderingDirection
        {
            Ascending,
            Descending

        }

        private class OrderingPair
        {
            public OrderingPair(OrderingDirection orderingDirection, char key)
            {
                OrderingDirection = orderingDirection;
                Key = key;
            }

            public static OrderingPair Create(ImpactedElementsQuery.SortPair sortPair)
            {
                // Only the exact, case-sensitive string "ASC" means ascending, so "asc", null or
                // any other text sorts descending.
                OrderingDirection direction = sortPair.Direction == "ASC" ? OrderingDirection.Ascending : OrderingDirection.Descending;
                char key = ImpactedElementsQueryHelper.GetShortPropertyName(sortPair.Key);
                return new OrderingPair(direction, key);
            }

            public OrderingDirection OrderingDirection { get; private set; }
            public char Key { get; private set; }
        }

        private readonly OrderingPair[] _sortPairs;

        /// <summary>
        /// Creates a comparer for impact analysis element sorting
        /// </summary>
        public ChangeVmSort(IEnumerable<ImpactedElementsQuery.SortPair> sortPairs)
        {
            // A null list falls back to ascending by Name, while an empty non-null list yields no
            // pairs, so Compare goes straight to the Guid tie-break.
            if (sortPairs == null)
            {
                _sortPairs = new[]
                {
                    new OrderingPair(OrderingDirection.Ascending, ImpactedElementsQueryHelper.GetShortPropertyName("Name"))
                };
                return;
            }
            _sortPairs = sortPairs.Select(OrderingPair.Create).ToArray();
        }

        public int Compare(IChangeVm x, IChangeVm y)
        {
            // A null on either side compares equal to anything, so nulls get no fixed place before
            // or after other items.
            if (x == null || y == null) return 0;
            foreach (var sortPair in _sortPairs)
            {
#pragma warning disable S907
                IChangeVm a, b;
#pragma warning restore S907
                // Descending order comes from swapping the operands rather than negating the
                // result, so the value-count rule below is reversed as well.
                if (sortPair.OrderingDirection == OrderingDirection.Ascending)
                {
                    a = x;
                    b = y;
                } 
                else
                {
                    a = y;
                    b = x;
                }
                var xValues = ImpactedElementsQueryHelper.GetSortableElementPropertyValue(a, sortPair.Key);
                var yValues = ImpactedElementsQueryHelper.GetSortableElementPropertyValue(b, sortPair.Key);
#pragma warning disable S3267
                using var xValueEnumerator = xValues.GetEnumerator();
                using var yValueEnumerator = yValues.GetEnumerator();
                bool xValueAvailable;
                bool yValueAvailable;
                while (true)
                {
                    // Both enumerators advance together, so values are paired by position and the
                    // first unequal pair settles the comparison.
                    xValueAvailable = xValueEnumerator.MoveNext();
                    yValueAvailable = yValueEnumerator.MoveNext();
                    if (!xValueAvailable || !yValueAvailable) break;
                    var compareResult = string.Compare(xValueEnumerator.Current,
                                    yValueEnumerator.Current,
#pragma warning restore S3267
                                    System.StringComparison.OrdinalIgnoreCase);
                    if (compareResult == 0) continue; //object are equal concerning this value
                    return compareResult; //one object has the greater value, we don't have to compare more
                }
                // If all shared values match but one sequence is longer, that side sorts first: a
                // ["x","y"] against b ["x"] returns -1.
                if (xValueAvailable || yValueAvailable) //check if we have an unequal count of enumerated items
                {
                    return xValueAvailable ? -1 : 1;
                }
            }

            // The Guid tie-break ignores every sort direction, so items equal on all keys always
            // end in ascending Guid order, case-insensitive.
            return string.Compare(x.Guid,
                y.Guid,
                System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
