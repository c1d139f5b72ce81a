/*
 * Runs a diff on the given context, reporting progress through the IProgress callback; nothing is
 * returned.
 */
using System;


using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.DiffAndMerge.DataContracts.Context;

namespace AlraNex.DiffAndMerge.DataContracts.Service
{
    public interface IDiffService
    {
        void Diff(IDiffContext context, IProgress<DiffAndMergeProgress> progress);
    }
}
