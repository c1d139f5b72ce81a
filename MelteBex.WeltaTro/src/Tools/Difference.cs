/*
 * Holds the result of a diff as a dictionary from Identifier to DiffGenerator.DiffEntry and lets
 * callers prune it. One Remove overload filters whole entries. The other filters the property and
 * tag differences inside each entry, clears state flags that become empty, and drops entries left
 * with no state. The count properties are recomputed from the current dictionary on each read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.WeltaTro.Tools
{
    public class Difference
    {
        private IDictionary<Identifier, DiffGenerator.DiffEntry> entries = new Dictionary<Identifier, DiffGenerator.DiffEntry>();

        public bool Any { get { return Entries.Any(); } }
        public int Count { get { return Entries.Values.Count; } }
        /// <summary>
        /// Entries whose PropertyDifferences is null add nothing, so one entry with three property
        /// differences and one with none give 3.
        /// </summary>
        public int CountOfDifferentProperties { get { return Entries.Values.Where(x => x.PropertyDifferences != null).Sum(x => x.PropertyDifferences.Count); } }
        public int CountOfDifferentTags { get { return Entries.Values.Where(x => x.TagDifferences != null).Sum(x => x.TagDifferences.Count); } }
        
        /// <summary>
        /// The difference entries. A dictionary from identifier to difference entry.
        /// </summary>
        public IDictionary<Identifier, DiffGenerator.DiffEntry> Entries { get => entries; private set => entries = value; }

        /// <summary>
        /// Removes difference entries based on a selector.
        /// </summary>
        /// <returns>returns true if some entries are removed, false otherwise</returns>
        public bool Remove(Func<DiffGenerator.DiffEntry, bool> entrySelector)
        {
            var oldEntriesCount = this.Entries.Count;
            // Builds a new dictionary of the kept entries rather than deleting in place, so a
            // reference taken earlier from Entries keeps the old contents; comparing counts tells
            // whether anything matched.
            this.Entries = Entries.Where(x => !entrySelector(x.Value)).ToDictionary(x => x.Key, x => x.Value);
            return oldEntriesCount != this.Entries.Count;
        }

        /// <summary>
        /// Removes property difference- and tag difference entries based on a selector.
        /// </summary>
        /// <returns>returns true if property- or tag differences are removed, false otherwise</returns>
        public bool Remove(Func<DiffGenerator.DiffEntry, DiffGenerator.PropDiffEntry, bool> propertySelector, Func<DiffGenerator.DiffEntry, DiffGenerator.PropDiffEntry, bool> tagSelector)
        {
            bool anyRemoved = false;
            foreach (var entry in this.Entries.Values)
            {
                // A null selector skips that kind of difference, so either kind can be filtered
                // alone.
                if (tagSelector != null)
                {
                    if (entry.TagDifferences!=null)
                    {
                        var newTagDiffs = entry.TagDifferences.Where(x => !tagSelector(entry, x)).ToList();
                        if (entry.TagDifferences.Count != newTagDiffs.Count)
                        {
                            entry.TagDifferences = newTagDiffs;
                            anyRemoved = true;
                        }
                        // Also runs when nothing was removed, so an already empty list becomes
                        // null too; the XOR toggles the TagsChanged bit in DiffState.
                        if (entry.TagDifferences.Count == 0)
                        {
                            entry.TagDifferences = null;
                            entry.DiffState = entry.DiffState ^ DiffGenerator.DiffState.TagsChanged;
                        }
                    }
                    
                }

                if (propertySelector != null)
                    if (entry.PropertyDifferences!=null)
                    {
                        var newPropertyDiffs = entry.PropertyDifferences.Where(x => !propertySelector(entry, x)).ToList();
                        if (entry.PropertyDifferences.Count != newPropertyDiffs.Count)
                        {
                            entry.PropertyDifferences = newPropertyDiffs;
                            anyRemoved = true;
                        }
                        if (entry.PropertyDifferences.Count == 0)
                        {
                            entry.PropertyDifferences = null;
                            entry.DiffState = entry.DiffState ^ DiffGenerator.DiffState.PropsChanged;
                        }
                    }
            }
            // An entry whose state was exactly TagsChanged|PropsChanged and that lost all tags and
            // properties drops to 0 and is removed here, without affecting anyRemoved.
            this.Entries = this.entries.Where(x => x.Value.DiffState != 0).ToDictionary(x => x.Key, x => x.Value);
            return anyRemoved;
        }

        public override string ToString()
        {
            return ToString(null);
        }

        /// <summary>
        /// Each entry formats itself with objectInfo, which the parameterless overload passes as
        /// null.
        /// </summary>
        public string ToString(Func<IIntermediateObject, string> objectInfo)
        {
            return String.Join("\n\r", this.Entries.Values.Select(x => x.ToString(objectInfo)));
        }
    }
}
