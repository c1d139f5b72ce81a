using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    internal sealed class DependencyDiffRule2 : AbstractDiffRule<IMyDependency>
    {
        public DependencyDiffRule2(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            // Client and Supplier are the only compared properties, and both pass false as a third
            // argument.
            AddPropertyDiff("Client", x => x.Client, false);
            AddPropertyDiff("Supplier", x => x.Supplier, false);
        }
    }
}
