/*
 * Contract for the diff-and-merge pipeline. Its signatures fix the order: Diff yields the
 * IDiffContext that PreMerge needs, and PreMerge yields the context WriteMergedModel writes from.
 * Each step reports through an IProgress, and only LoadModels accepts a cancellation token.
 * PrepareOutputItem builds a session's output configuration item and returns a new base id through
 * its out parameter.
 */
using System;
using System.Threading;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Backend.DataContracts.Interfaces
{
    public interface IDiffAndMergeService
    {
        ModelDataCollection LoadModels(IProgress<DiffAndMergeProgress> progress, CancellationToken cancellationToken = default);

        IDiffContext Diff(IProgress<DiffAndMergeProgress> progressAction);

        IPreMergeContext PreMerge(IDiffContext diffContext, IProgress<DiffAndMergeProgress> progressAction);

        bool WriteMergedModel(IPreMergeContext validatedMergeContext, ModelData model,
            IProgress<DiffAndMergeProgress> progress);

        IConfigurationItem PrepareOutputItem(IAlraNexSession alraNexSession, string outputFile, out ObjectId newBaseId);
    }
}
