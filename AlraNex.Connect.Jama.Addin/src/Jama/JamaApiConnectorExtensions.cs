using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Jama.Components.OpenApi.Api;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;

namespace AlraNex.Connect.Jama.Addin.Jama;

/// <summary>
/// Reads the sets (items of the item type "SET") below a component of a Jama project. Stands in for
/// JamaApiConnector.GetComponentSetsAsync, which the built 013 keeps out (OTHER_VERSION); once the
/// connector has the method again, the instance method is called instead of this one.
/// </summary>
internal static class JamaApiConnectorExtensions
{
    private const string SET_TYPE_KEY = "SET";
    private const int PAGE_SIZE = 50;

    public static async Task<IProjectComponent<int>[]> GetComponentSetsAsync(this JamaApiConnector connector, int projectId, int componentId, CancellationToken token = default)
    {
        var configuration = await connector.AuthenticationProvider.GetOpenApiConfigurationAsync(token);
        var setTypes = new HashSet<int>();
        for (int skip = 0, total = 1; skip < total;)
        {
            var page = await new ProjectsApi(configuration).GetItemTypesInProjectAsync(projectId, skip, PAGE_SIZE, cancellationToken: token);
            setTypes.UnionWith(page?.Data?.Where(t => t.TypeKey == SET_TYPE_KEY).Select(t => t.Id) ?? []);
            (skip, total) = (skip + (page?.Data?.Count ?? 0), page?.Data?.Count > 0 ? page.Meta.PageInfo.TotalResults : 0);
        }

        var sets = new List<JamaProjectComponentSet>();
        for (int skip = 0, total = 1; skip < total;)
        {
            var page = await new ItemsApi(configuration).GetChildItemsAsync(componentId, skip, PAGE_SIZE, cancellationToken: token);
            sets.AddRange(page.Data?.Where(i => i.ItemType is int type && setTypes.Contains(type))
                .Select(i => new JamaProjectComponentSet { Id = i.Id, ParentId = componentId, Name = i.Fields?.GetValueOrDefault("name")?.ToString() ?? string.Empty }) ?? []);
            (skip, total) = (skip + (page.Data?.Count ?? 0), page.Data?.Count > 0 ? page.Meta.PageInfo.TotalResults : 0);
        }
        return sets.ToArray();
    }
}
