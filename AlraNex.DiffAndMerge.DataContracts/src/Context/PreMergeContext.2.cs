/*
 * Extends a diff context with what merging needs: a merge rule service and a merge graph that is
 * assigned after construction. The constructor takes over an existing diff context, sharing its
 * model data and override list by reference. It copies that context's diff entries and information
 * entries into this context's own collections. ToString adds a merge section under the diff
 * summary.
 */
using System.Linq;
using System.Text;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Service;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.DiffAndMerge.DataContracts.Context
{
    /// <summary />
    public class PreMergeContext : DiffContext, IPreMergeContext
    {
        private readonly IMergeRuleService _mergeRuleService;
        /// <summary>
        /// Has no initializer, so it stays null until assigned; MergeContext copies it from its
        /// source.
        /// </summary>
        private MergeGraph _mergeGraph;

        /// <summary />
        public MergeGraph MergeGraph
        {
            get => _mergeGraph;
            set => _mergeGraph = value;
        }

        /// <summary />
        public IMergeRuleService MergeRuleService => _mergeRuleService;


        /// <summary />
        public PreMergeContext(IDiffContext context, IMergeRuleService mergeRuleService) : base(
            context.ModelDataCollection, context.DiffRuleService, context.MergeDecisionOverrides)
        {
            // UnionWith fills this context's own new set, so later additions to either context's
            // set do not show in the other, though the entry objects themselves are shared.
            DiffEntries.UnionWith(context.DiffEntries);
            foreach (var informationEntry in context.Information)
            {
                Information.Add(informationEntry);
            }

            _mergeRuleService = mergeRuleService;
        }


        /// <summary />
        public override string ToString()
        {
            var buffer = new StringBuilder(10000);            
            buffer.AppendLine($"Merge Context for branches '{Branch.A}' and '{Branch.B}'.");
            buffer.AppendLine("From Diff:");
            buffer.AppendLine(base.ToString());
            // MergeGraph may not have been assigned yet, since it has no default value.
            var mergeEntriesCount = MergeGraph?.VertexCount ?? 0;
            buffer.AppendLine($"Merge Entries ({mergeEntriesCount}):");
            if (MergeGraph != null)
            {
                foreach (var diffEntry in MergeGraph.Vertices.Take(10))
                {
                    buffer.AppendLine(diffEntry.ToString());
                }
            }

            // With 25 vertices, ten are listed, followed by this marker.
            if (mergeEntriesCount > 10)
                buffer.AppendLine("  ... and more.");

            if(InformationBackend.Any())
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
