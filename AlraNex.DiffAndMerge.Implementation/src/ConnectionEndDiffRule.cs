/*
 * Diff rule for IConnectionEnd that compares which element an end is connected to.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Service;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.WeltaTro.MetaData;
using Microsoft.Extensions.Logging;

#region Class: ConnectionEndDiffRule
    /// <summary />
    internal sealed class ConnectionEndDiffRule : AbstractDiffRule<IConnectionEnd> {
                /// <inheritdoc />
        public ConnectionEndDiffRule(ILoggerFactory loggerfactory) : base(loggerfactory) {
            // The as cast turns a connected element that is not an IMyNamedElement into null
            // instead of throwing, and the cast type picks the AddPropertyDiff overload used.
            AddPropertyDiff("ConnectedElement", a => a.ConnectedElement as IMyNamedElement);
        }
    }
    #endregion
