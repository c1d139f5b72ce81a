/*
 * Diff rule for IDiagramOwner that skips owned diagrams and compares the composite-diagram flag
 * and reference.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Service;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using Microsoft.Extensions.Logging;

#region Class: DiagramOwnerDiffRule
    /// <summary />
    internal sealed class DiagramOwnerDiffRule : AbstractDiffRule<IDiagramOwner> {
                /// <inheritdoc />
        public DiagramOwnerDiffRule(ILoggerFactory loggerfactory) : base(loggerfactory) {
            IgnoreProperty("OwnedDiagrams", "Handled by structure");
            // Resolvers run in registration order, each taking the entry the previous one
            // returned, so HasCompositeDiagram is resolved before CompositeDiagram.
            AddPropertyDiff("HasCompositeDiagram", a => a.HasCompositeDiagram);
            AddPropertyDiff("CompositeDiagram", a => a.CompositeDiagram);
        }
    }
    #endregion
