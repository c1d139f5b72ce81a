/*
 * Holds the state of one diff run: the model data being compared, the diff rule service, optional
 * merge decision overrides, and the set of diff entries the diff fills in. Progress and
 * information entries are kept by the ProgressContext base. The constructor keeps the passed
 * collections by reference, so Clear empties the caller's model data and override list as well as
 * the entries. ToString builds a capped text summary for logs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Service;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.DiffAndMerge.DataContracts.Context
{
    /// <summary />
    public class DiffContext : ProgressContext, IDiffContext
    {
        private readonly ModelDataCollection? _modelDataCollection;
        /// <summary>
        /// Because this is a set, adding a DiffEntry equal to one already present leaves the count
        /// unchanged.
        /// </summary>
        private readonly HashSet<DiffEntry> DiffEntriesBackend;
        private readonly IDiffRuleService _diffRuleService;
        /// <summary>
        /// May be null; Clear skips it in that case.
        /// </summary>
        private readonly List<KeyValuePair<Identifier, Branch>>? _mergeDecisionOverrides;

        /// <summary />
        public DiffContext(ModelDataCollection modelDataCollection,
            IDiffRuleService diffRuleService,
            List<KeyValuePair<Identifier, Branch>>? mergeDecisionOverrides)
        {
            DiffEntriesBackend = new HashSet<DiffEntry>();
            _modelDataCollection = modelDataCollection;
            _diffRuleService = diffRuleService;
            _mergeDecisionOverrides = mergeDecisionOverrides;
        }

        /// <summary />
        public void Clear()
        {
            DiffEntriesBackend?.Clear();
            _modelDataCollection?.Clear();
            _mergeDecisionOverrides?.Clear();
        }

        /// <summary />
        public List<KeyValuePair<Identifier, Branch>>? MergeDecisionOverrides => _mergeDecisionOverrides;

        /// <summary />
        public ModelDataCollection? ModelDataCollection => _modelDataCollection;

        /// <summary />
        public HashSet<DiffEntry> DiffEntries => DiffEntriesBackend;

        /// <summary />
        public IDiffRuleService DiffRuleService => _diffRuleService;

        /// <summary />
        public ICollection<InformationEntry> Information => InformationBackend;


        /// <summary />
        public override string ToString()
        {
            var buffer = new StringBuilder(10000);
            buffer.Append("Diff Context for branches ");
            foreach (var branch in _modelDataCollection.Branches)
            {
                buffer.Append(branch);
                buffer.Append(", ");
            }

            // Drops the trailing ", " after the last branch, so "A, B, " becomes "A, B" before the
            // period is added.
            buffer.Remove(buffer.Length - 2, 2);
            buffer.AppendLine(".");
            int diffEntriesCount = DiffEntriesBackend.Count;
            buffer.AppendLine($"Diff Entries {diffEntriesCount}:");
            // Only the first ten entries in set enumeration order are listed, with a marker when
            // there are more. Information entries are capped the same way at 100.
            foreach (var diffEntry in DiffEntriesBackend.Take(10))
            {
                buffer.AppendLine(diffEntry.ToString());
            }

            if (diffEntriesCount > 10)
                buffer.AppendLine("  ... and more.");

            if (InformationBackend.Any())
            {
                buffer.AppendLine("Informations:");
                foreach (var informationEntry in InformationBackend.Take(100))
                {
                    buffer.AppendLine(informationEntry.ToString());
                }

                if (InformationBackend.Count > 100)
                    buffer.AppendLine("  ... and more.");
            }

            return buffer.ToString();
        }
    }
}
