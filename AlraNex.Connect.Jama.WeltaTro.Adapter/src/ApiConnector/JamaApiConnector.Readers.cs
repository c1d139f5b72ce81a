using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using AlraNex.Connect.Common.ApiConnector;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Common.ApiConnector.Configuration;
#endif
using AlraNex.Connect.Common.ApiConnector.Contracts;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Common.ApiConnector.Exceptions;
#endif
using AlraNex.Connect.Jama.Components.OpenApi;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Configuration;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Contracts.Json;
#endif
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;
using NLog;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;

public partial class JamaApiConnector : JamaApiBaseConnector
{
	#region readers
#if OTHER_VERSION // left out (README): needs SerializeToJsonFileAsync and a ReadProjectsAsync(start, count, token); nothing built calls it
	private async Task<ProjectDataListWrapper> ReadProjectPageAsync(CancellationToken cancellationToken, int startIndex = 0)
	{
		var organizations = await _callLimiter.ExecuteAsync(() => ReadProjectsAsync(startIndex, PAGESIZE, cancellationToken), cancellationToken);
		// Each page goes to its own snapshot file named after its start index, so later pages do
		// not overwrite earlier ones.
		await SerializeToJsonFileAsync(organizations, $"projects_page{startIndex}");
		return organizations;
	}
#endif

#if OTHER_VERSION // left out (README): needs SerializeToJsonFileAsync; nothing built calls it
	private async Task<ApiListResult<RuleSet>> ReadRulesetPageAsync(int rulesetId, CancellationToken cancellationToken)
	{
		// Unlike the other readers, this call goes straight to the REST client and not through
		// _callLimiter, so it is not throttled.
		var rulesets = await _jamaRestClient.GetRelationshipRuleSetsAsync(rulesetId, PAGESIZE, cancellationToken);
		await SerializeToJsonFileAsync(rulesets, $"relationshipRuleSets_{rulesetId}", false, true);
		return rulesets;
	}
#endif

#if OTHER_VERSION // left out (README): needs SerializeToJsonFileAsync, ReadRelationshipTypesAsync; nothing built calls it
	private async Task<RelationshipTypeDataListWrapper> ReadRelationTypePageAsync(CancellationToken cancellationToken, int startIndex, int relationshipRuleSetsId)
	{
		var relationshipTypes = await _callLimiter.ExecuteAsync(() => ReadRelationshipTypesAsync(startIndex, PAGESIZE, true, cancellationToken), cancellationToken);
		await SerializeToJsonFileAsync(relationshipTypes, $"relationshipTypes_{relationshipRuleSetsId}_page{startIndex}");
		return relationshipTypes;
	}
#endif

#if OTHER_VERSION // left out (README): needs SerializeToJsonFileAsync, ReadReleasesAsync; nothing built calls it
	private async Task<ReleaseDataListWrapper> ReadReleasePageAsync(CancellationToken cancellationToken, int partId, int startIndex = 0)
	{
		var releases = await _callLimiter.ExecuteAsync(() => ReadReleasesAsync(partId, startIndex, PAGESIZE, cancellationToken), cancellationToken);
		await SerializeToJsonFileAsync(releases, $"releases_{partId}_{startIndex}");
		return releases;
	}
#endif

	#endregion

	protected override async Task ReadRelationsAsync(int take, CancellationToken cancellationToken)
	{
		var stopwatch = Stopwatch.StartNew();
		_logger.Info($"ReadRelationsAsync({take}) - entering...");
		try
		{
			// Relation types must be loaded first, since the reader resolves each relation's type
			// through _relationTypesById.
			await _relationTypesLoadedEvent.WaitAsync(cancellationToken).ConfigureAwait(false);
			var relationReader = new Adapter(this, _jamaRestClient, take, _relationTypesById, _connectorProgress);
			// The reader also receives the items-loaded event, so it can wait for items before it
			// reads their relations.
			await relationReader.LoadRelationsAsync(cancellationToken, _itemsLoadedEvent).ConfigureAwait(false);
			// An immutable set, so it can be read safely after the relations-loaded event is set.
			_relations = relationReader.Relations.ToImmutableHashSet<IItemRelation<int>>();
		}
		catch(Exception ex) when (ex is not OperationCanceledException)
		{
			_logger.Error(ex, $"ReadRelationsAsync({take}) - error happened.");
			throw;
		}
		finally
		{
			// Set in finally so waiters on the relations-loaded event are released even after a
			// failure or cancellation; otherwise they would block for good. _relations keeps its
			// earlier value when the read did not finish.
			_relationsLoadedEvent.Set();
			_logger.Info($"ReadRelationsAsync({take}) - {_relations.Count} relation(s) loaded ({stopwatch.Elapsed.TotalSeconds:0.00}s)");
		}
	}
}
