/*
 * Compares only the IsStandard flag of a library package through a selector. The constructor makes
 * no IgnoreProperty call.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyLibraryPackage"/> instances.
/// </summary>
internal sealed class LibraryPackageDiffRule : AbstractDiffRule<IMyLibraryPackage>
{
	public
	LibraryPackageDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		AddPropertyDiff(nameof(IMyLibraryPackage.IsStandard), (IMyLibraryPackage a) => a.IsStandard);
	}
}
