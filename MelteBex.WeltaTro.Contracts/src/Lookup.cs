/*
 * An index of IntermediateReference values kept from both ends: lookup groups references by their
 * Target, and rlookup groups them by their Source. Add writes into both maps, while the removal
 * methods clear the matching entries from both sides. Get and GetReverse return the stored sets
 * themselves, so a caller that changes them changes the index. When a key is missing, they return
 * an immutable empty set instead, and adding to that set through ISet throws
 * NotSupportedException.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.WeltaTro.Contracts
{
    /// <summary>
    /// A symmetrical lookup structure. It is inherently consistent.
    /// </summary>
    public class Lookup
    {
        /// <summary>
        /// Keyed by reference Target. References whose Target is null are never stored here, so
        /// they are also left out of References.
        /// </summary>
        private readonly Dictionary<Identifier, HashSet<IntermediateReference>> lookup = new Dictionary<Identifier, HashSet<IntermediateReference>>();

        // Reverse look-up
        private readonly Dictionary<Identifier, HashSet<IntermediateReference>> rlookup = new Dictionary<Identifier, HashSet<IntermediateReference>>();

        /// <summary>
        /// Obtains the list of all references.
        /// </summary>
        public IEnumerable<IntermediateReference> References => lookup.SelectMany(x => x.Value);

        /// <summary>
        /// Counts the elements in the lookup.
        /// </summary>
        public int Count => rlookup.Count;

        /// <summary>
        /// Bidirectional add.
        /// </summary>
        public void Add(IntermediateReference value)
        {
            // Null values are ignored. A reference with only one end set is indexed on that side
            // alone.
            if (value == null)
            {
                return;
            }

            if (value.Source != null)
            {
                if (!rlookup.ContainsKey(value.Source))
                {
                    rlookup.Add(value.Source, new HashSet<IntermediateReference>());
                }

                // Because these are HashSets, adding an equal reference again makes no change.
                rlookup[value.Source].Add(value);
            }

            if (value.Target != null)
            {
                if (!lookup.ContainsKey(value.Target))
                {
                    lookup.Add(value.Target, new HashSet<IntermediateReference>());
                }

                lookup[value.Target].Add(value);
            }
        }

        public ISet<IntermediateReference> GetReverse(Identifier key)
        {
            if (rlookup.TryGetValue(key, out var list))
            {
                return list;
            }

            return ImmutableHashSet<IntermediateReference>.Empty;
        }

        public ISet<IntermediateReference> Get(Identifier key)
        {
            if (lookup.TryGetValue(key, out var value))
            {
                return value;
            }

            return ImmutableHashSet<IntermediateReference>.Empty;
        }

        /// <summary>
        /// Removes the entries related to a single reference.
        /// To speed things up, please provide references using a known identifier instance of the caller.
        /// </summary>
        public void RemoveSingle(IntermediateReference reference)
        {
            var target = reference.Target;
            var source = reference.Source;
            if (target != null)
            {
                if (lookup.ContainsKey(target))
                {
                    // Emptied sets stay in both maps as keys, so Count still includes sources
                    // whose set is now empty.
                    lookup[target].Remove(reference);
                }
            }

            if (source != null)
            {
                if (rlookup.TryGetValue(source, out var list))
                {
                    // Every reference that shares this Source is visited, and the removed
                    // reference is taken out of each of their Target buckets.
                    foreach (var pair in list)
                    {
                        if (pair.Target != null)
                        {
                            if (lookup.ContainsKey(pair.Target))
                            {
                                lookup[pair.Target].Remove(reference);
                            }
                        }
                    }

                    rlookup[source].Remove(reference);
                }
            }
        }

        /// <summary>
        /// The key is removed both as a target and as a source. For A-&gt;B and B-&gt;C, Remove(B)
        /// returns [A-&gt;B] and drops it from rlookup[A]. It also drops B-&gt;C from lookup[C] and
        /// removes rlookup[B], but B-&gt;C is not part of the returned list.
        /// </summary>
        public List<IntermediateReference> Remove(Identifier key)
        {
            var ret = new List<IntermediateReference>();

            if (lookup.ContainsKey(key))
            {
                // need a copy - it might be modified
                ret = lookup[key].ToList();
                lookup.Remove(key);

                foreach (var item in ret)
                {
                    if (item.Source != null && rlookup.TryGetValue(item.Source, out var sourceSet))
                    {
                        sourceSet.Remove(item);
                    }
                }
            }

            if (rlookup.TryGetValue(key, out var reverse))
            {
                foreach (var pair in reverse)
                {
                    if (pair.Target != null && lookup.ContainsKey(pair.Target))
                    {
                        lookup[pair.Target].Remove(pair);
                    }
                }

                rlookup.Remove(key);
            }

            return ret;
        }

        /// <summary>
        /// Clears the lookup.
        /// </summary>
        public void Clear()
        {
            lookup.Clear();
            rlookup.Clear();
        }
    }
}
