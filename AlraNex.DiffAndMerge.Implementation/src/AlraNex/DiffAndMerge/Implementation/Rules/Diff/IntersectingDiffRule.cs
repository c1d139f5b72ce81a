/*
 * Registers no selector for intersectings. The constructor names both TypeIntersected and
 * IntersectingType as ignored, so neither end of the relationship is read here.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyIntersecting"/> instances.
/// </summary>
internal sealed class IntersectingDiffRule : AbstractDiffRule<IMyIntersecting>
{
	public
	IntersectingDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		IgnoreProperty(nameof(IMyIntersecting.TypeIntersected), "We don't diff derived properties");

		IgnoreProperty(nameof(IMyIntersecting.IntersectingType), "We don't diff derived properties");
	}
}
