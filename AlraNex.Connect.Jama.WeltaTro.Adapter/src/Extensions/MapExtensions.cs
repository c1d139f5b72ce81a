/*
 * Collects the distinct, non-null values of reverse-direction link fields, taking from each link
 * rule only the first external property named Map.LinkField that is flagged IsReverseDirection.
 */
using AlraNex.Connect.Common.Mapping;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.Extensions;

public static class MapExtensions
{
    public static ISet<string> GetReversedDirections(this IMap map) =>
        map.LinkRules.Select(x =>
                x.MatchingRule.ExternalProperties.FirstOrDefault(e =>
                    e.Name == Map.LinkField && e.IsReverseDirection)?.Value)
            .Where(x => x is not null).ToHashSet();
}
