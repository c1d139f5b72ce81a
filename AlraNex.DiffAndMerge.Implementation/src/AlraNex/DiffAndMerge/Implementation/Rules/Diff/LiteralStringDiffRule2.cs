/*
 * Compares the Value of a string literal through a single selector. There is no IgnoreProperty
 * call, and nothing else is registered in the constructor.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyLiteralString"/> instances.
/// </summary>
internal sealed class LiteralStringDiffRule2 : AbstractDiffRule<IMyLiteralString>
{
	public
	LiteralStringDiffRule2(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		AddPropertyDiff(nameof(IMyLiteralString.Value), (IMyLiteralString a) => a.Value);
	}
}
