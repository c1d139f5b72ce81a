/*
 * Diff rule for IBehaviorOwner that compares no properties; OwnedBehaviors is only listed as
 * ignored, so its Diff passes the entry through untouched.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Service;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using Microsoft.Extensions.Logging;

#region Class: BehaviorOwnerDiffRule
    /// <summary />
    internal sealed class BehaviorOwnerDiffRule : AbstractDiffRule<IBehaviorOwner> {
                /// <inheritdoc />
        public BehaviorOwnerDiffRule(ILoggerFactory loggerfactory) : base(loggerfactory) {
            IgnoreProperty("OwnedBehaviors", "Handled by structure");
        }
    }
    #endregion
