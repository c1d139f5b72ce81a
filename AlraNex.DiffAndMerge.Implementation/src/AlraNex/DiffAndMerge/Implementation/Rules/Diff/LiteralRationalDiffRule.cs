/*
 * Compares the Value of a rational literal through a single selector. There is no IgnoreProperty
 * call, and nothing else is registered in the constructor.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyLiteralRational"/> instances.
/// </summary>
internal sealed class LiteralRationalDiffRule : AbstractDiffRule<IMyLiteralRational>
{
	public
	LiteralRationalDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		AddPropertyDiff(nameof(IMyLiteralRational.Value), (IMyLiteralRational a) => a.Value);
	}
}
