/*
 * Compares the Value of an integer literal through a single selector. There is no IgnoreProperty
 * call, and nothing else is registered in the constructor.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyLiteralInteger"/> instances.
/// </summary>
internal sealed class LiteralIntegerDiffRule2 : AbstractDiffRule<IMyLiteralInteger>
{
	public
	LiteralIntegerDiffRule2(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		AddPropertyDiff(nameof(IMyLiteralInteger.Value), (IMyLiteralInteger a) => a.Value);
	}
}
