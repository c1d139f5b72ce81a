/*
 * Compares the Value of a boolean literal through a single selector. There is no IgnoreProperty
 * call, and nothing else is registered in the constructor.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyLiteralBoolean"/> instances.
/// </summary>
internal sealed class LiteralBooleanDiffRule2 : AbstractDiffRule<IMyLiteralBoolean>
{
	public
	LiteralBooleanDiffRule2(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		AddPropertyDiff(nameof(IMyLiteralBoolean.Value), (IMyLiteralBoolean a) => a.Value);
	}
}
