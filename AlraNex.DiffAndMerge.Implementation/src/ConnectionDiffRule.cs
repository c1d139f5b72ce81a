/*
 * Diff rule for IConnection that leaves owned ends out of the comparison and compares the
 * Abstractions collection without regard to order.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Service;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using Microsoft.Extensions.Logging;

#region Class: ConnectionDiffRule
    /// <summary />
    internal class ConnectionDiffRule : AbstractDiffRule<IConnection> {
                /// <inheritdoc />
        public ConnectionDiffRule(ILoggerFactory loggerfactory) : base(loggerfactory) {
            IgnoreProperty("OwnedEnds", "Handled by structure");
            // Passing false for preserveOrder means a reordering alone is not compared.
            AddPropertyDiff("Abstractions", a => a.Abstractions, false);
        }
    }
    #endregion
