/*
 * Holds meta tags as two parallel lists, with keys kept in ordinal order and every access done
 * under _lock. Tags can be added, updated or removed, and ToMetaInfo then snapshots them into the
 * sorted array that MetaInfo's binary search needs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Contracts
{
    /// <summary>
    /// Utility class for building meta information
    /// </summary>
    public sealed class MetaInfoBuilder : IReadOnlyMetaInfo
    {
        /// <summary>
        /// Entry i of buildTimeValues belongs to entry i of buildTimeKeys. Every insert and removal
        /// changes both lists at the same index.
        /// </summary>
        readonly List<string> buildTimeKeys;
        readonly List<string> buildTimeValues;

        /// <summary>
        /// Returns a copy, so callers can enumerate it while other threads modify the builder.
        /// </summary>
        public IEnumerable<string> Keys
        {
            get
            {
                lock (_lock)
                {
                    return buildTimeKeys.ToList();
                }
            }
        }

        public MetaInfoBuilder()
        {
            buildTimeKeys = new List<string>();
            buildTimeValues = new List<string>();
        }

        /// <summary>
        /// Note: This can only be used in conjunction with <see cref="MetaInfo" />
        /// since it uses an array of sorted Key-Value-Pairs
        /// </summary>
        public MetaInfoBuilder(KeyValuePair<string, string>[] initialValues)
        {
            buildTimeKeys = new List<string>(initialValues.Length);
            buildTimeValues = new List<string>(initialValues.Length);
            // Each pair goes through AddOrUpdateInfoTag, so the input need not be sorted, and for
            // duplicate keys the last value wins.
            foreach (var kvp in initialValues)
            {
                AddOrUpdateInfoTag(kvp.Key, kvp.Value);
            }
        }

        /// <summary>
        /// Creates or updates a meta tag
        /// </summary>
        public void AddOrUpdateInfoTag(string tagName, string value)
        {
            lock (_lock)
            {
                // A miss returns the complement of the insert position. With keys [a, c],
                // searching b yields ~1 = -2, and ~index gives 1 again.
                var index = buildTimeKeys.BinarySearch(tagName, StringComparer.Ordinal);
                if (index >= 0)
                {
                    buildTimeValues[index] = value;
                    return;
                }
                
                // The ordinal order matches MetaInfo's string.CompareOrdinal search, so the array
                // made later is sorted the way MetaInfo expects.
                buildTimeKeys.Insert(~index, tagName.FromStringPool());
                buildTimeValues.Insert(~index, value);
            }
        }

        /// <summary>
        /// Removes a meta tag with key <paramref name="tagName"/>
        /// </summary>
        public void Remove(string tagName)
        {
            lock (_lock)
            {
                var index = buildTimeKeys.BinarySearch(tagName, StringComparer.Ordinal);
                if (index >= 0)
                {
                    buildTimeKeys.RemoveAt(index);
                    buildTimeValues.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// Returns a meta information tag
        /// </summary>
        public string GetInfoTag(string tagName)
        {
            lock (_lock)
            {
                var index = buildTimeKeys.BinarySearch(tagName, StringComparer.Ordinal);
                // An absent key and a key stored with a null value both return null.
                return index >= 0 ? buildTimeValues[index] : null;
            }
        }

        public MetaInfo ToMetaInfo()
        {
            KeyValuePair<string, string>[] initialValues;
            lock (_lock)
            {
                // The array is a fresh copy made under the lock, so later builder changes do not
                // affect the returned MetaInfo.
                initialValues = new KeyValuePair<string, string>[buildTimeKeys.Count];
                for (var i = 0; i < buildTimeKeys.Count; i++)
                {
                    initialValues[i] = new KeyValuePair<string, string>(buildTimeKeys[i], buildTimeValues[i]);
                }
            }

            return new MetaInfo(initialValues);
        }

        public override string ToString()
        {
            lock (_lock)
            {
                return "Building MetaInfo: " + string.Join(", ", buildTimeKeys.Zip(buildTimeValues, (x, y) => $"{x}[{y}]"));
            }
        }

        /// <summary>
        /// Although declared last, this field initializer runs before any constructor body, so the
        /// constructor's calls to AddOrUpdateInfoTag can already lock.
        /// </summary>
        private readonly object _lock = new object();
    }
}
