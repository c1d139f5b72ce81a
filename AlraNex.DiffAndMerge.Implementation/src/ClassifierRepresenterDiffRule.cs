/*
 * Diff rule for IClassifierRepresenter that compares a single property, Represents, between base
 * and branch objects.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Service;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using Microsoft.Extensions.Logging;

#region Class: ClassifierRepresenterDiffRule
    /// <summary />
    internal class ClassifierRepresenterDiffRule : AbstractDiffRule<IClassifierRepresenter> {
                /// <inheritdoc />
        public ClassifierRepresenterDiffRule(ILoggerFactory loggerfactory) : base(loggerfactory) {
            // The static type Represents returns picks the AddPropertyDiff overload, and so the
            // comparison, used.
            AddPropertyDiff("Represents", a => a.Represents);
        }
    }
    #endregion
