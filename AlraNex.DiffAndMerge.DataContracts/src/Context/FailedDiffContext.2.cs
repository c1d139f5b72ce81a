/*
 * Stands in for a diff context when a diff could not run, carrying the rule service, an error
 * message and an optional exception. It implements IDiffContext directly instead of deriving from
 * ProgressContext, so its progress members are fixed. IsCompleted and IsCanceled read false, the
 * counters read zero or empty and drop assignments, and ReportProgress reports nothing. The only
 * live state is the diff entry set; information is a single error entry built from the constructor
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Service;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.DiffAndMerge.DataContracts.Context
{
    /// <summary>
    /// Provides a Context for a failed diff
    /// </summary>
    /// <param name="diffRuleService"></param>
    /// <param name="errorMessage"></param>
    /// <param name="thrownException"></param>
    public class FailedDiffContext(IDiffRuleService diffRuleService, string errorMessage, Exception? thrownException) : IDiffContext
    {
        /// <summary>
        /// Not readonly because the DiffEntries setter replaces the whole set.
        /// </summary>
        private HashSet<DiffEntry> DiffEntriesBackend = new HashSet<DiffEntry>();

        /// <summary />
        public FailedDiffContext(IDiffRuleService diffRuleService, string errorMessage) : this(diffRuleService,
            errorMessage, null)
        {
        }

        /// <summary />
        public void Clear()
        {
            // Only the entries can be cleared, because the error entry is rebuilt on each read of
            // Information.
            DiffEntriesBackend?.Clear();
        }

        /// <summary />
        public List<KeyValuePair<Identifier, Branch>>? MergeDecisionOverrides => null;

        /// <summary />
        public bool IsCompleted => false;

        /// <summary />
        public ModelDataCollection? ModelDataCollection => null;

        /// <summary />
        public HashSet<DiffEntry> DiffEntries
        {
            get => DiffEntriesBackend;
            set => DiffEntriesBackend = value;
        }

        /// <summary />
        public IDiffRuleService DiffRuleService => diffRuleService;

        /// <summary />
        public ICollection<InformationEntry> Information => new InformationEntry[]
        {
            new InformationEntry(InformationState.Error, "Diff failed.", this, thrownException, errorMessage)
        };

        /// <summary />
        public override string ToString()
        {
            var buffer = new StringBuilder(10000);
            buffer.Append("Diff Context for branches.");
            int diffEntriesCount = DiffEntriesBackend.Count;
            buffer.AppendLine($"Diff Entries {diffEntriesCount}:");
            foreach (var diffEntry in DiffEntriesBackend.Take(10))
            {
                buffer.AppendLine(diffEntry.ToString());
            }

            if (diffEntriesCount > 10)
                buffer.AppendLine("  ... and more.");

            // Information creates a new one-entry array on each access, so this block always lists
            // exactly the error entry and the over-100 marker never appears.
            if (Information.Any())
            {
                buffer.AppendLine("Informations:");
                foreach (var informationEntry in Information.Take(100))
                {
                    buffer.AppendLine(informationEntry.ToString());
                }

                if (Information.Count > 100)
                    buffer.AppendLine("  ... and more.");
            }

            return buffer.ToString();
        }

        /// <summary />
        public DiffAndMergeProgress? LastProgress => null;

        /// <summary />
        public bool IsCanceled => false;

        /// <summary />
        public long ElementCount
        {
            get => 0L;
            // Assignments are discarded, so the value always reads as zero.
            set { }
        }

        /// <summary />
        public long ElementsHandled
        {
            get => 0L;
            set { }
        }

        /// <summary />
        public string CurrentInfo
        {
            get => "";
            set { }
        }

        /// <summary />
        public DiffAndMergeProgress ReportProgress(IProgress<DiffAndMergeProgress> progress,
            bool isCompleted = false, bool isCancelled = false,
            bool hasError = false)
        {
            // Returns null without calling progress.Report, so callers get no progress object from
            // this context.
            return null!;
        }
    }
}
