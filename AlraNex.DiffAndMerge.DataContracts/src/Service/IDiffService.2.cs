using System;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.DiffAndMerge.DataContracts.Service
{
    /// <summary />
    public interface IDiffService
    {
        /// <summary />
        public void Diff(IDiffContext context, IProgress<DiffAndMergeProgress> progress);
    }
}
