/*
 * Compares the client and supplier of a dependency, registering each with a lambda that reads the
 * property from the object.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;

class DependencyDiffRule : AbstractDiffRule<IMyDependency>
{

    public DependencyDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyDependency.Client), obj => obj.Client);
        AddPropertyDiff(nameof(IMyDependency.Supplier), obj => obj.Supplier);
    }
}
