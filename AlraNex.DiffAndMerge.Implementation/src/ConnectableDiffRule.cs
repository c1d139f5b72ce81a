/*
 * Diff rule for IConnectable that compares nothing and lists three connection properties as
 * ignored, so its Diff returns the entry unchanged.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Service;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using Microsoft.Extensions.Logging;

#region Class: ConnectableDiffRule
    /// <summary />
    internal sealed class ConnectableDiffRule : AbstractDiffRule<IConnectable> {
                /// <inheritdoc />
        public ConnectableDiffRule(ILoggerFactory loggerfactory) : base(loggerfactory) {
            // Ignored entries only fill IgnoredProperties; they register no resolver.
            IgnoreProperty("Incomings", "Found during test");
            IgnoreProperty("Outgoings", "Found during test");
            IgnoreProperty("Connections", "Found during test");
        }
    }
    #endregion
