/*
 * Orders change view models for display. The constructor turns the requested sort keys into
 * private pairs of a direction and a one-character property code, or uses ascending by the code
 * for "Name" when no keys are given. Compare walks the pairs in order, compares both sides'
 * sortable value sequences item by item and ignoring case, and returns at the first difference.
 * When every pair ties, Guid decides.
 */
using AlraNex.Backend.DataContracts.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlraNex.Backend.DataContracts.Models.ViewModels;

public class ChangeVmSort : IComparer<IChangeVm>
{
    private readonly SortPair[] _sortPairs;

    /// <param name="sortPairs">A collection of property names and direction to sort by.</param>
    public ChangeVmSort(IEnumerable<ImpactedElementsQuery.SortPair> sortPairs)
    {
        // Only null selects the default. An empty sequence yields no pairs, so elements are
        // ordered by Guid alone.
        if (sortPairs == null)
        {
            // default sorting
            _sortPairs =
            [
                new SortPair(Direction.Ascending, ImpactedElementsQueryHelper.GetShortPropertyName("Name"))
            ];

            return;
        }

        _sortPairs = sortPairs
            .Select(SortPair.FromModel)
            .ToArray();
    }

    public int Compare(IChangeVm x, IChangeVm y)
    {
        // A null on either side counts as equal, so nulls are not pushed to either end.
        if (x == null || y == null)
            return 0;

        foreach (var sortPair in _sortPairs)
        {
            // Descending swaps the operands instead of negating the result, which also reverses
            // the length rule below.
            var left = sortPair.Direction == Direction.Ascending ? x : y;
            var right = sortPair.Direction == Direction.Ascending ? y : x;

            using var leftEnumerator = ImpactedElementsQueryHelper.GetSortableElementPropertyValue(left, sortPair.PropertyName).GetEnumerator();
            using var rightEnumerator = ImpactedElementsQueryHelper.GetSortableElementPropertyValue(right, sortPair.PropertyName).GetEnumerator();

            while (true)
            {
                var leftHasNext = leftEnumerator.MoveNext();
                var rightHasNext = rightEnumerator.MoveNext();

                if (leftHasNext && rightHasNext)
                {
                    var result = string.Compare(leftEnumerator.Current, rightEnumerator.Current, StringComparison.OrdinalIgnoreCase);
                    if (result != 0)
                        return result;

                    continue;
                }

                // When one sequence runs out first, the side that still has items sorts first:
                // ascending ["a","b"] against ["a"] gives -1.
                if (leftHasNext || rightHasNext)
                    return leftHasNext ? -1 : 1;

                break;
            }
        }

        // This tie-break keeps distinct entries apart unless their Guids match ignoring case.
        return string.Compare(x.Guid, y.Guid, StringComparison.OrdinalIgnoreCase);
    }

    private class SortPair
    {
        private Direction _direction;
        private char _propertyName;

        public Direction Direction
        {
            get { return _direction; }
            private set { _direction = value; }
        }

        public char PropertyName
        {
            get { return _propertyName; }
            private set { _propertyName = value; }
        }

        public SortPair(
            Direction direction,
            char propertyName)
        {
            Direction = direction;
            PropertyName = propertyName;
        }

        public static SortPair FromModel(ImpactedElementsQuery.SortPair sortPair)
        {
            // Any other value, including "asc" or null, gives descending.
            var direction = sortPair.Direction == "ASC" ? Direction.Ascending : Direction.Descending;
            var propertyName = ImpactedElementsQueryHelper.GetShortPropertyName(sortPair.Key);

            return new SortPair(direction, propertyName);
        }
    }

    private enum Direction
    {
        Ascending,
        Descending
    }
}
