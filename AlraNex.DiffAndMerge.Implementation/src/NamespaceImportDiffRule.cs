/*
 * Sets up comparison for namespace imports. The imported namespace is the single property this
 * constructor registers, and a selector lambda reads it.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class NamespaceImportDiffRule : AbstractDiffRule<IMyNamespaceImport>
{
    public NamespaceImportDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyNamespaceImport.ImportedNamespace), o => o.ImportedNamespace);
    }
}
