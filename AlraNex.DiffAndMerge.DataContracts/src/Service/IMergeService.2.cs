/*
 * Declares the merge contract: a rule-driven pre-merge step that reports progress, reapplying
 * rules to a pre-merge context, merging into model data, and applying modified entries.
 */
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
using System;
using System.Collections.Generic;

namespace AlraNex.DiffAndMerge.DataContracts.Service
{
    public interface IMergeService
    {
        void PreMerge(IPreMergeContext context, IMergeRuleService ruleService, IProgress<DiffAndMergeProgress> progress);
        /// <summary>
        /// Callers should keep the returned context, which need not be the instance passed in.
        /// </summary>
        IPreMergeContext ReapplyMergeRules(IPreMergeContext context, IProgress<DiffAndMergeProgress> progress);
        bool Merge(MergeContext context, ModelData modelData, IProgress<DiffAndMergeProgress> progress);
        /// <summary>
        /// refusedEntries is a HashSet, so entries that compare equal are held once.
        /// </summary>
        void MergeModifiedEntries(IPreMergeContext context, IEnumerable<MergeEntry> modifiedEntries, HashSet<MergeEntry> refusedEntries);
    }
}
