/*
 * Stands in for a diff that could not run. It meets IDiffContext while giving no model data, no
 * overrides, zero counts and no progress, and its information is one error entry built from the
 * message and exception passed to the constructor. Progress calls do nothing and return null.
 */
using System;
using System.Collections.Generic;


using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Extensions;
using AlraNex.DiffAndMerge.DataContracts.Service;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using System.Collections.Concurrent;
using System.Collections.Immutable;

namespace AlraNex.DiffAndMerge.DataContracts.Context
{
    public class FailedDiffContext : IDiffContext
    {
        /// <summary>
        /// Not readonly because the DiffEntries setter can replace the whole set.
        /// </summary>
        private HashSet<DiffEntry> diffEntries = new HashSet<DiffEntry>();
        private readonly IDiffRuleService diffRuleService;
        private readonly string errorMessage;
        private readonly Exception thrownException;

        public FailedDiffContext(IDiffRuleService diffRuleService, string errorMessage,
            Exception thrownException)
        {
            this.diffRuleService = diffRuleService;
            this.errorMessage = errorMessage;
            this.thrownException = thrownException;
        }

        /// <summary>
        /// For failures without an exception; the stored exception is then null.
        /// </summary>
        public FailedDiffContext(IDiffRuleService diffRuleService, string errorMessage)
            : this(diffRuleService, errorMessage, null)
        {
        }

        public void Clear()
        {
            diffEntries?.Clear();
        }

        public List<KeyValuePair<Identifier, Branch>> MergeDecisionOverrides => null;

        public bool IsCompleted => false;

        public ModelDataCollection ModelDataCollection => null;
        public HashSet<DiffEntry> DiffEntries { get => diffEntries; set => diffEntries = value; }

        public IDiffRuleService DiffRuleService => diffRuleService;

        /// <summary>
        /// Each read returns a new fixed-size array holding one error entry, so it cannot be added
        /// to and nothing is kept between reads; PreMergeContext only reads it when copying.
        /// </summary>
        public ICollection<InformationEntry> Information => new[]
            {new InformationEntry(InformationState.Error,
                "Diff failed."
                ,this, thrownException, errorMessage)
            };

        public DiffAndMergeProgress LastProgress => null;

        public bool IsCanceled => false;

        /// <summary>
        /// The setters discard the value, so these always read 0, 0 and an empty string.
        /// </summary>
        public long ElementCount { get => 0; set { } }
        public long ElementsHandled { get => 0; set { } }
        public string CurrentInfo { get => ""; set { } }
        public DiffAndMergeProgress ReportProgress(IProgress<DiffAndMergeProgress> progress, bool isCompleted = false, bool isCancelled = false, bool hasError = false)
        {
            return null;
        }
    }
}
