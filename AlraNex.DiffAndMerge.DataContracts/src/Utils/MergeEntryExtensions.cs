/*
 * Helpers over merge data: they mirror reference constraint flags between source and target,
 * resolve the effective merge decision of a MergeEntry and map it to the branch it selects, look
 * up an entry by guid with null for a miss, and build a TinyKeyValueList from a sequence.
 * GetMergeBranch calls GlobalMergeInfo, so both use the same rule for when a user override wins.
 */
using System.Collections.Generic;
using System.Linq;
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.DiffAndMerge.DataContracts.Utils
{
    public static class MergeEntryExtensions
    {
        /// <summary>
        /// Swaps each Source flag with its Target partner and passes all other flags through. Each
        /// test reads the original constraints, not result, so a pair is toggled once per flag it
        /// held. MandatoryTarget alone toggles both bits and yields MandatorySource. With both set,
        /// the bits toggle off and then back on, so both stay set.
        /// </summary>
        public static ReferenceConstraints Reversed(this ReferenceConstraints constraints)
        {
            ReferenceConstraints result = constraints;
            result ^= constraints.HasFlagFast(ReferenceConstraints.MandatoryTarget) ? ReferenceConstraints.MandatorySource | ReferenceConstraints.MandatoryTarget : ReferenceConstraints.None;
            result ^= constraints.HasFlagFast(ReferenceConstraints.MandatorySource) ? ReferenceConstraints.MandatorySource | ReferenceConstraints.MandatoryTarget : ReferenceConstraints.None;
            result ^= constraints.HasFlagFast(ReferenceConstraints.TransitiveCompositionSource) ? ReferenceConstraints.TransitiveCompositionSource | ReferenceConstraints.TransitiveCompositionTarget : ReferenceConstraints.None;
            result ^= constraints.HasFlagFast(ReferenceConstraints.TransitiveCompositionTarget) ? ReferenceConstraints.TransitiveCompositionSource | ReferenceConstraints.TransitiveCompositionTarget : ReferenceConstraints.None;
            result ^= constraints.HasFlagFast(ReferenceConstraints.UniqueSource) ? ReferenceConstraints.UniqueSource | ReferenceConstraints.UniqueTarget : ReferenceConstraints.None;
            result ^= constraints.HasFlagFast(ReferenceConstraints.UniqueTarget) ? ReferenceConstraints.UniqueSource | ReferenceConstraints.UniqueTarget : ReferenceConstraints.None;
            result ^= constraints.HasFlagFast(ReferenceConstraints.UniqueWithinTypeSource) ? ReferenceConstraints.UniqueWithinTypeSource | ReferenceConstraints.UniqueWithinTypeTarget : ReferenceConstraints.None;
            result ^= constraints.HasFlagFast(ReferenceConstraints.UniqueWithinTypeTarget) ? ReferenceConstraints.UniqueWithinTypeSource | ReferenceConstraints.UniqueWithinTypeTarget : ReferenceConstraints.None;
            return result;
        }

        public static MergeState GlobalMergeInfo(this MergeEntry entry)
        {
            // Only the four Use* overrides win. None or any other override value falls back to
            // MergeInfo.
            switch (entry.UserOverride)
            {
                case MergeState.UseA: return MergeState.UseA;
                case MergeState.UseB: return MergeState.UseB;
                case MergeState.UseBase: return MergeState.UseBase;
                case MergeState.UseBoth: return MergeState.UseBoth;
                default: return entry.MergeInfo;
            }
        }
        public static Branch GetMergeBranch(this MergeEntry entry) 
        {
            switch (entry.GlobalMergeInfo())
            {
                case MergeState.UseA: return Branch.A;
                case MergeState.UseB: return Branch.B;
                case MergeState.UseBase: return Branch.Base;
                case MergeState.UseBoth: return Branch.Both;
                // Any other resolved state maps to Branch.None.
                default: return Branch.None;
            }
        }

        public static MergeEntry FindByGuid(this IDictionary<string, MergeEntry> entry, string guid)
        {
            if (entry.TryGetValue(guid, out MergeEntry entryResult))
            {
                return entryResult;
            }

            // A missing guid gives null instead of an exception, so callers must check the result.
            return null;
        }

        public static TinyKeyValueList<TValue> ToTinyKeyValueList<TValue,T>(this IEnumerable<T> items, System.Func<T, Branch> keySelector, System.Func<T,TValue> valueSelector)
        {
            // Materialized once, so the source is enumerated a single time and its count can size
            // the list exactly.
            List<T> list = items.ToList();
            int count = list.Count;

            TinyKeyValueList<TValue> keyValues = new TinyKeyValueList<TValue>(count);

            foreach(T item in list)
            {
                Branch key = keySelector(item);
                TValue value = valueSelector(item);

                // A repeated key overwrites the earlier value and leaves a slot without an item.
                keyValues[key] = value; 
            }

            return keyValues;
        }
    }
}
