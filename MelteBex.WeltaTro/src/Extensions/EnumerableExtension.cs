using System.Collections.Generic;

namespace MelteBex.WeltaTro.Extensions
{
    public static class EnumerableExtension
    {
        /// <summary>
        /// Execute a forced read-through evaluation on the IEnumerable object, i.e. execute the read-through evaluation
        /// </summary>
        public static void Force<T>(this IEnumerable<T> enumerable)
        {
            // Every MoveNext runs the sequence's deferred work, such as side effects in a select
            // or iterator; the values themselves are discarded.
            var enumerator = enumerable.GetEnumerator();
            try
            {
                while (enumerator.MoveNext()) { };
            }
            finally
            {
                if(enumerator != null)
                    enumerator.Dispose();
            }
        }

        /// <summary>
        /// Yields the value once when it is a T, and nothing for null or any other type, so callers
        /// get an empty sequence instead of null.
        /// </summary>
        public static IEnumerable<T> ToEnumerableOfType<T>(this object value)
            where T : class
        {
            if (value is T structEnumerable) yield return structEnumerable;
        }
    }
}
