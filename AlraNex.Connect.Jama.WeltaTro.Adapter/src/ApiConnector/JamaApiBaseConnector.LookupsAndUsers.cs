/*
 * Loads a project's lookup types with their values, and its users, from the Jama API into
 * immutable dictionaries held by the connector. Both loaders page through results with
 * EvaluateNextPageLoading, pause between pages for throttling and report progress through scopes.
 * Lookup values are fetched in parallel per type, bounded by the configured task limit, and their
 * deserialization errors are gathered and rethrown together once loading ends. Each loader sets
 * its event in finally, so waiters are released even on failure or cancellation.
 */
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Jama.Components.OpenApi.Client;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;
using Nito.AsyncEx;
using NLog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;

public abstract partial class JamaApiBaseConnector
    : ApiConnector<int, PickListOption>
{
    private async Task LoadLookupTypesListAsync(
        int projectId, CancellationToken cancellationToken=default)
    {
        _logger.Info($"ReadAllLookupTypesAsync({projectId}) - entering...");

        // Handed to every parallel worker, so it must accept concurrent adds; errors are collected
        // here instead of stopping the other workers.
        var deserializationErrors = new ConcurrentQueue<Exception>();
        var stopWatch = Stopwatch.StartNew();

        try
        {
            // All type ids are added as keys before the parallel loop starts, so each worker fills
            // only its own inner dictionary and the builder itself is never written concurrently.
            var lookupValuesByTypeId = ImmutableDictionary.CreateBuilder<
                int, IDictionary<int, ILookupValue<int, PickListOption>>>();

            var options = new ParallelOptions
            {
                MaxDegreeOfParallelism = _settings.MaxConcurrentTasks,
                CancellationToken = cancellationToken
            };

            using (var typesProgressScope = _connectorProgress.CreateScope("Lookups Types", 0, false))
            {
                List<ILookupType<int, PickListOption>> lookupTypes
                    = [];
                int nextStartIndex = 0;
                bool nextLoadingPageExists = true;

                while (nextLoadingPageExists)
                {
                    var pickListWrapper = await LoadAllLookupsAsync(projectId, nextStartIndex, cancellationToken)
                        .ConfigureAwait(false);

                    // The next start index and the "more pages" flag come from the page info of
                    // the page just read; the loop ends once no further page is reported.
                    EvaluateNextPageLoading(pickListWrapper.Meta.PageInfo, out nextStartIndex, out nextLoadingPageExists);

                    foreach (var list in pickListWrapper.Data)
                    {
                        lookupTypes.Add(
                            new JamaLookupType(list));
                    }

                    // throttling
                    await PauseExecutionAsync(cancellationToken);
                }

                // ToImmutableDictionary throws on a duplicate type id, which the catch below logs
                // and rethrows.
                _lookupTypesById
                    = lookupTypes
                    .ToImmutableDictionary(x => x.Id);

                foreach (var lookupTypeId in _lookupTypesById.Keys)
                {
                    lookupValuesByTypeId[lookupTypeId] = new Dictionary<int, ILookupValue<int, PickListOption>>();
                }

                _logger.Info($"ReadAllLookupTypesAsync({projectId}) - {_lookupTypesById.Count} lookupType(s) loaded ({stopWatch.Elapsed.TotalSeconds:0.00}s)");
            }

            var locker = new AsyncLock();
            using var progressScope = _connectorProgress.CreateScope("Lookups", 0, false);

            int loadedSteps = 0;
            // Two progress steps per type, one before and one after its values load; with 5 types
            // the bar advances 1 through 10.
            int totalSteps = lookupValuesByTypeId.Count * 2;

            await Parallel.ForEachAsync(lookupValuesByTypeId, options,
                async (lookupList, ct) =>
                {
                    // The lock makes the increment and the Advance call one step, so concurrent
                    // workers lose no counts and report them in order.
                    using (await locker.LockAsync(cancellationToken).ConfigureAwait(false))
                    {
                        progressScope.Advance(++loadedSteps, totalSteps);
                    }

                    await LoadAllLookupValuesAsync(
                        lookupList.Key, lookupList.Value,
                        deserializationErrors, cancellationToken).ConfigureAwait(false);

                    using (await locker.LockAsync(cancellationToken).ConfigureAwait(false))
                    {
                        progressScope.Advance(++loadedSteps, totalSteps);
                    }
                }).ConfigureAwait(false);

            // convert nested
            _lookupTypeOptionsByTypeId
                = lookupValuesByTypeId
                .ToImmutableDictionary();
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            // Cancellation skips this handler and propagates without an error log.
            _logger.Error(ex, $"ReadAllLookupTypesAsync({projectId}) - error happened.");
            throw;
        }
        finally
        {
            // Set in finally so callers waiting on lookup types are released even when loading
            // failed or was cancelled.
            _lookupTypesLoadedEvent.Set();
            _logger.Info($"ReadAllLookupTypesAsync({projectId}) - {_lookupTypesById.Count} lookupType(s), values loaded ({stopWatch.Elapsed.TotalSeconds:0.00}s)");

            // The throttling pause also runs after a failure, before the exception leaves the
            // method.
            await PauseExecutionAsync(cancellationToken);
        }

        // Reached only when the parallel loop completed; values that failed to deserialize surface
        // here as one AggregateException after the maps are already published.
        if (!deserializationErrors.IsEmpty)
        {
            _logger.Error($"ReadAllLookupTypesAsync({projectId}) - {deserializationErrors.Count} exception(s) occured in parallel loading of lookupvalues.");
            throw new AggregateException(deserializationErrors);
        }
    }

    protected private async Task LoadAllProjectUsersAsync(
        int projectId, CancellationToken cancellationToken = default)
    {
        var stopWatch = Stopwatch.StartNew();
        _logger.Info($"ReadAllProjectUsersAsync({projectId}) - entering...");

        using var progressScope = _connectorProgress.CreateScope("Project Users", 0, false);

        try
        {
            List<JamaUser> jamaUsers
                = [];
            int nextStartIndex = 0;
            bool nextLoadingPageExists = true;

            while (nextLoadingPageExists)
            {
                var userWrapper = await LoadAllUsersAsync(
                        projectId, nextStartIndex, cancellationToken)
                        .ConfigureAwait(false);

                // This overload also receives the progress scope and the count of users read so
                // far, so paging drives the progress report.
                EvaluateNextPageLoading(userWrapper.Meta.PageInfo, progressScope, jamaUsers.Count, out nextStartIndex, out nextLoadingPageExists);

                foreach (var user in userWrapper.Data)
                {
                    jamaUsers.Add(
                        new JamaUser(user));
                }

                // throttling
                await PauseExecutionAsync(cancellationToken);
            }

            // OfType keeps only entries implementing IUser<int>; a duplicate user id makes
            // ToImmutableDictionary throw.
            _usersById
                = jamaUsers
                .OfType<IUser<int>>()
                .ToImmutableDictionary(x => x.Id);
        }
        catch (ApiException apiEx)
        {
            // Only a 401 is tolerated; every other API status is logged as an error and rethrown.
            if (apiEx.ErrorCode != HTTP_STATUS_UNAUTHORIZED)
            {
                _logger.Error(apiEx, $"ReadAllProjectUsersAsync({projectId}) - api error happened, status code: {apiEx.ErrorCode}");
                throw;
            }

            // 401: unauthorized to read all project users
            _logger.Warn(apiEx, $"ReadAllProjectUsersAsync({projectId}) - no permissions to read user list, continue without user list.");
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error(ex, $"ReadAllProjectUsersAsync({projectId}) - error happened.");
            throw;
        }
        finally
        {
            // Set in finally so waiters are released even after a 401, when no user map was
            // assigned by this call.
            _userLoadedEvent.Set();

            // throttling
            await PauseExecutionAsync(cancellationToken);
            _logger.Info($"ReadAllProjectUsersAsync({projectId}) - {_usersById.Count} user(s) loaded ({stopWatch.Elapsed.TotalSeconds:0.00}s)");
        }
    }
}
