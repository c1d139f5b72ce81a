/*
 * Compares an import's Visibility, IsRecursive and IsImportAll through selectors. Its owning
 * namespace and ImportedElement are named as ignored.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyImport"/> instances.
/// </summary>
internal sealed class ImportDiffRule : AbstractDiffRule<IMyImport>
{
	public
	ImportDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		AddPropertyDiff(nameof(IMyImport.Visibility), (IMyImport a) => a.Visibility);

		AddPropertyDiff(nameof(IMyImport.IsRecursive), (IMyImport a) => a.IsRecursive);

		AddPropertyDiff(nameof(IMyImport.IsImportAll), (IMyImport a) => a.IsImportAll);

		// The two references below are skipped, while the three settings above are each read by a
		// lambda.
		IgnoreProperty(nameof(IMyImport.ImportOwningNamespace), "We don't diff derived properties");

		IgnoreProperty(nameof(IMyImport.ImportedElement), "We don't diff derived properties");
	}
}
