/*
 * Gives each OCL operation a LINQ-backed extension method, so derived properties can be written in
 * OCL terms.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2
{
    /// <summary>
    /// OCL collection and type operations used by the derived SysML properties. Positions are
    /// one-based, as in OCL.
    /// </summary>
    public static class OclExtensions
    {
        public static bool IsEmpty<T>(this IEnumerable<T> source) => !source.Any();

        public static bool NotEmpty<T>(this IEnumerable<T> source) => source.Any();

        public static int Size<T>(this IEnumerable<T> source) => source.Count();

        /// <summary>
        /// At(1) is the first element; At(0) becomes ElementAt(-1), which throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static T At<T>(this IEnumerable<T> source, int index) => source.ElementAt(index - 1);

        /// <summary>
        /// Compares with object.Equals, so a null item matches the first null element.
        /// </summary>
        public static int IndexOf<T>(this IEnumerable<T> source, T item)
        {
            var i = 1;
            foreach (var x in source)
            {
                if (Equals(x, item))
                    return i;
                i++;
            }
            // 0 means not found, which never clashes with a position because positions start at 1.
            return 0;
        }

        /// <summary>
        /// SubSequence(2, 4) on [a, b, c, d, e] skips 1 and takes 3, giving b, c, d; an upper below
        /// lower gives an empty sequence.
        /// </summary>
        public static IEnumerable<T> SubSequence<T>(this IEnumerable<T> source, int lower, int upper) => source.Skip(lower - 1).Take(upper - lower + 1);

        /// <summary>
        /// Drops later duplicates by default equality.
        /// </summary>
        public static IEnumerable<T> AsOrderedSet<T>(this IEnumerable<T> source) => source.Distinct();

        public static IEnumerable<T> Reject<T>(this IEnumerable<T> source, Func<T, bool> predicate) => source.Where(x => !predicate(x));

        public static bool Exists<T>(this IEnumerable<T> source, Func<T, bool> predicate) => source.Any(predicate);

        /// <summary>
        /// ForAll is true on an empty sequence, while Exists is false there.
        /// </summary>
        public static bool ForAll<T>(this IEnumerable<T> source, Func<T, bool> predicate) => source.All(predicate);

        public static bool Includes<T>(this IEnumerable<T> source, T item) => source.Contains(item);

        /// <summary>
        /// Appends even when the item is already present.
        /// </summary>
        public static IEnumerable<T> Including<T>(this IEnumerable<T> source, T item) => source.Append(item);

        /// <summary>
        /// Removes every occurrence of each given item; items is searched once per source element.
        /// </summary>
        public static IEnumerable<T> Excluding<T>(this IEnumerable<T> source, IEnumerable<T> items) => source.Where(x => !items.Contains(x));

        public static IEnumerable<T> SelectByKind<T>(this IEnumerable source) => source.OfType<T>();

        public static IEnumerable<T> SelectAsKind<T>(this IEnumerable<IEnumerable<object>> source) => source.SelectMany(x => x).OfType<T>();

        public static bool OclIsKindOf<T>(this object source) => source is T;

        /// <summary>
        /// Returns default (null for reference types) instead of throwing when the object is not a
        /// T.
        /// </summary>
        public static T OclAsType<T>(this object source) => source is T t ? t : default;

        public static TResult Map<T, TResult>(this T source, Func<T, TResult> map) => map(source);
    }
}
