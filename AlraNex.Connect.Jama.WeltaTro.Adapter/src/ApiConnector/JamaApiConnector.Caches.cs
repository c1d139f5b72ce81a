#region using directives

using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Common.Authentication.Api;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Mapping;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.Connect.Common.Utils;
using AlraNex.Connect.Common.Utils.Exceptions;
#endif
using AlraNex.Connect.Jama.Components.OpenApi.Api;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.Connect.Jama.WeltaTro.Adapter.Exceptions;
using AlraNex.Connect.Jama.WeltaTro.Model;
using MelteBex.Common.Logging;
using MelteBex.ToolIntegration;
#endif
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Contracts.Model;
#endif
using MelteBex.WeltaTro.Extensions;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

#endregion using directives

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;

public partial class JamaApiConnector : JamaApiBaseConnector
{
#if OTHER_VERSION // left out (README): needs Session, Kind, UmlTypes, GetJamaItemForSave, IReaderData.Model, ConnectorProgressScope.StartWork/Progress/Step; nothing built calls it
	private async Task SetEaHyperlink(
		IReaderData<int> reader,
		ConnectorProgressScope progress,
		CancellationToken token)
	{
		IEnumerable<IWriteTask> writtenItems = Session.Query(reader.Model, new[] { Kind.Writer })
			.OfType<IWriteTask>()
			.Where(w => w.MetaInfo.GetUmlType() == UmlTypes.Object);

		// Holds the ids of written items whose owner is also being written, used next to keep only
		// the topmost written objects.
		HashSet<string> ownerIsWritten =
			writtenItems
				.Select(w => Session.GetWriter<IWriteTask>(w.IntermediateObjectOwnerGuid?.Id))
				.OfType<IWriteTask>()
				.Select(owner => owner.IntermediateObjectGuid.Id)
				.ToHashSet();

		IEnumerable<IWriteTask> rootObjects = writtenItems
			.Where(w => !ownerIsWritten.Contains(w.IntermediateObjectOwnerGuid?.Id));

		// Only root objects with no existing link get a back-link; this count is the progress
		// total.
		var itemsWithoutLink = rootObjects
			.Where(item => GetJamaItemForSave(item)?.LinkData is null)
			.ToArray();

		progress.StartWork(itemsWithoutLink.Length, progress.Progress.Message);
		foreach (var item in itemsWithoutLink)
		{
			token.ThrowIfCancellationRequested();
			// Progress advances only when a link was actually created, so skipped items leave the
			// bar short of its total.
			if (await CreateEALinkAsync(item, token))
			{
				progress.Step();
			}
		}
	}
#endif

#if OTHER_VERSION // left out (README): needs StringResource (hidden strings), Property, Links, ItemData.Links, LinkData.Title, EALinkGenerator.CreateDirectLink, ItemsApi.UpdateItemAsync; built: CreateEALinkAsync in JamaApiConnector.Rest.cs
	protected override async Task<bool> CreateEALinkAsync(int itemId, string eaGuid, CancellationToken token)
	{
		// An empty model guid produces no link and no API call.
		if (string.IsNullOrEmpty(eaGuid))
		{
			return false;
		}

		var config = await _authenticationProvider.GetOpenApiConfigurationAsync(token);
		var api = new ItemsApi(config);

		var url = EALinkGenerator.CreateDirectLink(Property.ImportUrlPrefix.Value, eaGuid);
		var linkData = new LinkData() { Url = url, Title = StringResource.LinkTitle };
		// The update sends a links list holding only the new link.
		var response = await _callLimiter.ExecuteAsync(() => api.UpdateItemAsync(itemId, new ItemData() { Links = new Links() { Data = new List<LinkData>() { linkData } } }), token);
		response.EnsureSuccessStatusCode();
		return true;
	}
#endif

#if OTHER_VERSION // left out (README): needs StringResource (hidden strings), StaticLogger, Sherlock, _project, ItemsApi.GetComponentProjectItemTypesAsync; built: GetItemTypesAsync in JamaApiConnector.Rest.cs
	public override async Task<IReadOnlyDictionary<string, IItemType<int>>> GetItemTypesAsync(CancellationToken token)
	{
		var config = await _authenticationProvider.GetOpenApiConfigurationAsync(token);
		var api = new ItemsApi(config);
		var ret = new Dictionary<string, IItemType<int>>();

		foreach (var chunk in _project.ProjectIds)
		{
			var response = await _callLimiter.ExecuteAsync(() => api.GetComponentProjectItemTypesAsync(chunk), token);
			response.EnsureSuccessStatusCode();
			var itemTypes = response.Data.Select(d => new JamaItemType(d));
			var byName = new Dictionary<string, IItemType<int>>();
			foreach (var type in itemTypes)
			{
				// Keys are compared in lower case, so discriminators that differ only by case
				// collide and only the first one is kept, with a warning.
				var key = type.Discriminator.ToLower();
				if (!byName.ContainsKey(key))
				{
					byName.Add(key, type);
				}
				else
				{
					StaticLogger.Log(string.Format(StringResource.FileJamaResourceItemTypeCannotDistingushedByDiscriminator, type.Discriminator, key), AlraNex.Connect.Common.Sherlock.LogLevel.Warning);
				}
			}
			// Merges the per-project maps with the first project winning, so a discriminator seen
			// in an earlier project keeps that project's type.
			ret = ret.Concat(byName).GroupBy(d => d.Key)
				.ToDictionary(d => d.Key, d => d.First().Value);
		}

		return ret;
	}
#endif

#if OTHER_VERSION // repeat of GetAllLinkRolesAsync in JamaApiConnector.ReadOnlyNode.cs
	public override async Task<Result<HashSet<string>>> GetAllLinkRolesAsync(CancellationToken token)
	{
		var config = await _authenticationProvider.GetOpenApiConfigurationAsync(token);
		var api = new ItemsApi(config);
		var rulesApi = new RelationshipRulesApi(config);
		var matchingRules = new List<JamaRelationRuleSet>();

		var rulesettsResponse = await _callLimiter.ExecuteAsync(() => rulesApi.AllRuleSetsAsync(), token);
		rulesettsResponse.EnsureSuccessStatusCode();
		var allRuleSets = rulesettsResponse.Data.Select(d => new JamaRelationRuleSet(d));

		foreach (var chunk in _project.ProjectIds)
		{
			var response = await _callLimiter.ExecuteAsync(() => api.GetComponentProjectItemTypesAsync(chunk), token);
			response.EnsureSuccessStatusCode();
			var itemTypes = response.Data;
			var projectItemTypeIds = itemTypes.Select(t => t.Id).ToHashSet();

			foreach (var ruleSet in allRuleSets)
			{
				if (ruleSet.ItemTypeIds.Overlaps(projectItemTypeIds))
					matchingRules.Add(ruleSet);
			}
		}

		// Rule sets shared by several projects can be added more than once; this distinct over
		// source, target and label removes such repeats before the label keys are taken.
		var relationRulesFlat = matchingRules
			.SelectMany(r => r.Rules)
			.DistinctBy(r => new { r.SourceId, r.TargetId, r.LabelKey })
			.Select(relationRule => relationRule.LabelKey);

		var prefixedRuleNames = relationRulesFlat.ToHashSet(StringComparer.InvariantCultureIgnoreCase);
		// Success is reported only when at least one role was found; role names compare
		// case-insensitively.
		return new Result<HashSet<string>>(prefixedRuleNames, prefixedRuleNames.Any());
	}
#endif

	internal void AddItemToCaches(JamaItem item)
	{
		// Both caches are immutable and are replaced, so readers holding the old maps keep a
		// consistent view.
		_itemsById = _itemsById.SetItem(item.Id, item);
		_itemsByKey = _itemsByKey.SetItem(item.Key, item);
	}

#if OTHER_VERSION // left out (README): needs _pageSize, AbstractItems, ItemsApi.GetAbstractItemsAsync/GetItemChildrenAsync; built: GetJamaItemsByParentIdAsync in JamaApiConnector.Rest.cs
	protected override async Task<Item[]> GetJamaItemsByParentIdAsync(int projectId, int? parentId, CancellationToken token)
	{
		var config = await _authenticationProvider.GetOpenApiConfigurationAsync(token);
		var api = new ItemsApi(config);
		var take = _pageSize;
		int startAt = 0;
		var ret = new List<Item>();
		if (!parentId.HasValue)
		{
			// Pages until TotalResults is reached; with a page size of 50 and 120 results, calls
			// start at 0, 50 and 100, and the loop stops once startAt reaches 150.
			do
			{
				var response = await _callLimiter.ExecuteAsync(() => api.GetAbstractItemsAsync(projectId, startAt: startAt, maxResults: take), token);
				response.EnsureSuccessStatusCode();
				var paged = response as AbstractItems;
				ret.AddRange(paged.Data);
				startAt = startAt + take;
				if (paged.Meta.PageInfo.TotalResults <= startAt)
					break;
			} while (true);
			return ret.ToArray();
		}

		// Children are requested page by page (at most _pageSize results each) until a page comes
		// back short, and children belonging to other projects are dropped.
		int fetched;
		do
		{
			var responseByParent = await _callLimiter.ExecuteAsync(() => api.GetItemChildrenAsync(parentId ?? -1, startAt: startAt, maxResults: take), token);
			responseByParent.EnsureSuccessStatusCode();
			fetched = responseByParent.Data.Count();
			ret.AddRange(responseByParent.Data);
			startAt = startAt + take;
		} while (fetched > 0 && fetched >= take);
		var n = ret
			.Where(j => j.ProjectId == projectId)
			.ToArray();
		return n;
	}
#endif

#if OTHER_VERSION // repeat of ReadRelationsAsync in JamaApiConnector.Readers.cs
	protected override async Task ReadRelationsAsync(int projectId, CancellationToken token)
	{
		JamaItem ToJamaItem(int id) => _itemsById.TryGetValue(id, out var v) ? v as JamaItem : null;
		var connectionsCache = new ConcurrentDictionary<int, IReadOnlyCollection<(JamaRelation, string)>>();
		var relationsLock = new object();

		async Task<RelationshipDataListWrapper> GetUpstreamAsync(int itemId)
		{
			var config = await _authenticationProvider.GetOpenApiConfigurationAsync(token);
			var api = new ItemsApi(config);
			return await api.GetUpstreamRelationshipsAsync(itemId, token: token);
		}

		void IndexRelations(IEnumerable<Relationship> all)
		{
			foreach (var relation in all)
			{
				var fromId = relation.FromItem;
				var toId = relation.ToItem;
				// Self-links are skipped, and so are relations whose ends are not in _itemsById,
				// which means items must be cached before relations are read.
				if (fromId == toId)
					continue;
				var from = ToJamaItem(fromId);
				var to = ToJamaItem(toId);
				if (from is null || to is null)
					continue;

				var jamaRelation = new JamaRelation(from, to);
				lock (relationsLock)
				{
					_sourceRelations = _sourceRelations.SetItem(jamaRelation, new JamaItemRelation(jamaRelation, relation));
				}
				AddItemRelationIfChanged(from, jamaRelation);
				AddItemRelationIfChanged(to, jamaRelation);

				// Each relation is recorded under both its from and its to item, so every endpoint
				// lists the relation with its type name. The collection is rebuilt rather than
				// mutated, so earlier snapshots are left unchanged.
				connectionsCache.AddOrUpdate(fromId, _ => new[] { (jamaRelation, relation.RelationshipTypeName) }.ToImmutableArray(), (_, fromC) => fromC.Append((jamaRelation, relation.RelationshipTypeName)).ToImmutableArray());
				connectionsCache.AddOrUpdate(toId, _ => new[] { (jamaRelation, relation.RelationshipTypeName) }.ToImmutableArray(), (_, toC) => toC.Append((jamaRelation, relation.RelationshipTypeName)).ToImmutableArray());
			}
		}

		var relationships = await GetRelationshipsAsync(projectId, RelationshipListType.All, token: token);
		// When the bulk relationship query returns nothing, upstream relationships are fetched per
		// item in parallel instead, limited by _parallelRelationLoad.
		if (!relationships.Any())
		{
			var items = await GetProjectItemsAsync(_project);
			await items.ForEachAsync(async item =>
				IndexRelations((await GetUpstreamAsync(item.Id)).AsListOf<Relationship>()),
				maxDegreeOfParallelism: _parallelRelationLoad,
				token);
		}
		else
		{
			IndexRelations(relationships);
		}

		// The connections cache is saved before the relation cache is refreshed from
		// _sourceRelations.
		await SaveConnectionsCacheAsync(connectionsCache);
		_relationConnectionCache.UpdateCache(_sourceRelations);
	}
#endif

	public override void ClearModels()
	{
		base.ClearModels();
		// Clears the release and rule set maps on top of what the base class clears.
		_releasesById = ImmutableDictionary<int, string>.Empty;
		_ruleSetsById = ImmutableDictionary<int, List<JamaRelationRuleSet>>.Empty;
	}

	private bool ContainsPickListType(KeyValuePair<int, IDictionary<int, ILookupValue<int, PickListOption>>> pickList)
	{
		return _lookupTypesById.ContainsKey(pickList.Key);
	}

	private int GetLookupTypeId(KeyValuePair<int, IDictionary<int, ILookupValue<int, PickListOption>>> pickList)
	{
		return _lookupTypesById[pickList.Key].Id;
	}
}
