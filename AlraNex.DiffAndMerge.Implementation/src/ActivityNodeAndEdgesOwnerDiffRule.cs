/*
 * Diff rule for IActivityNodeAndEdgesOwner that registers no compared properties, only two ignored
 * ones, so its Diff runs no resolvers and returns the entry unchanged.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Service;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using Microsoft.Extensions.Logging;

#region Class: ActivityNodeAndEdgesOwnerDiffRule
    /// <summary />
    internal sealed class ActivityNodeAndEdgesOwnerDiffRule : AbstractDiffRule<IActivityNodeAndEdgesOwner> {
                /// <inheritdoc />
        public ActivityNodeAndEdgesOwnerDiffRule(ILoggerFactory loggerfactory) : base(loggerfactory) {
            // IgnoreProperty only lists the name with its reason; no resolver reads Edges.
            IgnoreProperty("Edges", "To much noise");
            IgnoreProperty("Nodes", "Handled by structure");
        }
    }
    #endregion
