/*
 * Declares the merge service. PreMerge takes a rule service and progress, and PreMergeContext
 * exposes a pre-merge context. ReapplyMergeRules returns one, and Merge takes a MergeContext,
 * which is built from such a context, together with model data.
 */
using System;
using System.Collections.Generic;


using MelteBex.DataModels.WeltaTro.MetaData;

using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.DiffAndMerge.DataContracts.Context;

namespace AlraNex.DiffAndMerge.DataContracts.Service
{
    public interface IMergeService
    {
        IPreMergeContext PreMergeContext { get; }

        void PreMerge(IMergeRuleService ruleService, IProgress<DiffAndMergeProgress> progress);

        IPreMergeContext ReapplyMergeRules(IProgress<DiffAndMergeProgress> progress);

        /// <summary>
        /// Requires the concrete MergeContext, which is built from an IPreMergeContext.
        /// </summary>
        bool Merge(MergeContext context, ModelData modelData, IProgress<DiffAndMergeProgress> progress);

        /// <summary>
        /// refusedEntries is a HashSet the caller supplies, so a MergeEntry equal to one already in
        /// it is held only once.
        /// </summary>
        void MergeModifiedEntries(IEnumerable<MergeEntry> modifiedEntries, HashSet<MergeEntry> refusedEntries);
    }
}
