/*
 * Reads enumeration options for a project over the REST client. GetLinkRolesAsync and
 * GetEnumerationOptionsAsync fetch a single enumeration through
 * GetEnumerationOptionsInternalAsync, going through the in-memory cache when _useCache is set.
 * GetAllEnumerationOptionsAsync instead loads the global and the project enumeration lists in two
 * parallel tasks and merges them into one dictionary keyed by enum name. Each public method checks
 * its project id and logs entry and exit. Failed loads come back as error results, except in the
 * cases noted below.
 */
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using Flurl.Http;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using Microsoft.Extensions.Caching.Memory;
using NLog;

namespace AlraNex.Connect.Polarion.Components.RestApi;

public partial class PolarionRestClient
{
    /// <summary>
    /// Delegates to GetEnumerationOptionsAsync with the link role enumeration name constant, so it
    /// shares that method's caching and error handling.
    /// </summary>
    public async Task<OperationResultList<EnumOption>> GetLinkRolesAsync(string projectId, CancellationToken cancellationToken = default)
    {
        _logger.Info($"GetLinkRolesAsync({projectId}) - entering...");
        ArgumentException.ThrowIfNullOrEmpty(projectId);
        try
        {
            return await GetEnumerationOptionsAsync(projectId, RestApiConstants.LINKROLE_ENUMNAME, cancellationToken).ConfigureAwait(false);
        }
        finally
        {
            _logger.Info($"GetLinkRolesAsync({projectId}) - exit.");
        }
    }

    /// <summary>
    /// Returns the options of one enumeration. When _useCache is set they come from the cache;
    /// otherwise every call goes straight to the server.
    /// </summary>
    public async Task<OperationResultList<EnumOption>> GetEnumerationOptionsAsync(string projectId, string enumId, CancellationToken cancellationToken = default)
    {
        _logger.Info($"GetEnumerationOptionsAsync({projectId}, {enumId}) - entering...");
        ArgumentException.ThrowIfNullOrEmpty(projectId);
        ArgumentException.ThrowIfNullOrEmpty(enumId);

        var sw = Stopwatch.StartNew();
        try
        {
            if (_useCache)
            {
                // Only the value of a completed load is stored; a failed result is removed again
                // right away, so the next call loads from the server.
                var cacheKey = $"enumOption_{projectId}_{enumId}";
                // The key joins both ids, so the same enum name in two projects is cached
                // separately. For example, project P1 and enum status give enumOption_P1_status.
                // The factory runs only on a miss and captures this call's cancellation token.
                var cachedResult = await _memoryCache.GetOrCreateAsync(
                            cacheKey,
                            cacheEntry =>
                            {
                                cacheEntry.SetAbsoluteExpiration(_absoluteCacheExpirationTime);
                                return GetEnumerationOptionsInternalAsync(projectId, enumId, cancellationToken);
                            }).ConfigureAwait(false);
                // GetEnumerationOptionsInternalAsync turns exceptions other than cancellation into
                // error results, so this check also covers those thrown failures.
                if (cachedResult is null || !cachedResult.IsSuccess)
                {
                    _memoryCache.Remove(cacheKey);
                }
                return cachedResult!;
            }

            // Without the cache, each call issues a new request.
            return await GetEnumerationOptionsInternalAsync(projectId, enumId, cancellationToken).ConfigureAwait(false);
        }
        finally
        {
            _logger.Info($"GetEnumerationOptionsAsync({projectId}, {enumId}) - exit ({sw.Elapsed.TotalSeconds:0.0} s)");
        }
    }

    /// <summary>
    /// Loads global and project enums in parallel and merges them by enum name. Options with the
    /// same id are kept once, with the first-added entry winning. A failed load of either list makes
    /// the result an error, except a 404 for the project enums.
    /// </summary>
    public async Task<OperationResultItem<IReadOnlyDictionary<string, EnumOption[]>>> GetAllEnumerationOptionsAsync(string projectId, CancellationToken cancellationToken = default)
    {
        _logger.Info($"GetAllEnumerationOptionsAsync({projectId}) - entering...");
        ArgumentException.ThrowIfNullOrEmpty(projectId);

        var sw = Stopwatch.StartNew();
        try
        {
            // Both tasks write to this plain dictionary. The event below makes the project task
            // wait until the global task is done before it writes, so the writes never overlap.
            var result = new Dictionary<string, EnumOption[]>();
            // Set by whichever task fails. If both fail, the last assignment decides which error
            // is reported.
            OperationResult? failedLoad = null;
            var waitForGlobalEnums = new Nito.AsyncEx.AsyncManualResetEvent();
            var loadGlobalEnumsTask = Task.Run(async () =>
            {
                try
                {
                    var loadGlobalEnumsRequest = await GetFlurlRequestAsync(cancellationToken, RestFieldSelector.FIELDS_ENUMERATIONS, "enumerations").ConfigureAwait(false);
                    var loadGlobalEnumsResult = await this.LoadListPagedAsync<EnumItem>(loadGlobalEnumsRequest, cancellationToken).ConfigureAwait(false);
                    if (!loadGlobalEnumsResult.IsSuccess)
                    {
                        _logger.Info($"GetAllEnumerationOptionsAsync({projectId}) - error loading global enums: {loadGlobalEnumsResult.ErrorMessage}");
                        failedLoad = loadGlobalEnumsResult;
                        return;
                    }
                    
                    // Items without an enum name are skipped. An enum with no options still gets
                    // an entry holding an empty array.
                    foreach (var enumItem in loadGlobalEnumsResult.Items.Where(i => !string.IsNullOrEmpty(i.Attributes.EnumName)))
                    {
                        var myOptions = enumItem.Attributes.Options ?? [];
                        if (!result.TryGetValue(enumItem.Attributes.EnumName!, out var existingOptions))
                        {
                            result[enumItem.Attributes.EnumName!] = myOptions;
                        }
                        else
                        {
                            // When the same name appears twice in the global list, UnionBy keeps
                            // the earlier options and appends only new ids. For example, [a,b]
                            // followed by [b,c] gives [a,b,c].
                            result[enumItem.Attributes.EnumName!] = existingOptions.UnionBy(myOptions, k => k.Id).ToArray();
                        }
                    }
                }
                finally
                {
                    // Set in finally so the project task is released even when the global load
                    // fails or throws.
                    waitForGlobalEnums.Set();
                }
            });
            var loadProjectEnumsTask = Task.Run(async () =>
            {
                var loadProjectEnumsRequest = await GetFlurlRequestAsync(cancellationToken, RestFieldSelector.FIELDS_ENUMERATIONS, "projects", projectId, "enumerations").ConfigureAwait(false);
                var loadProjectEnumResult = await this.LoadListPagedAsync<EnumItem>(loadProjectEnumsRequest, cancellationToken).ConfigureAwait(false);
                // A 404 is not counted as a failure; the code goes on to merge that result's items
                // after the global enums.
                if (!loadProjectEnumResult.IsSuccess && loadProjectEnumResult.StatusCode != (int)HttpStatusCode.NotFound)
                {
                    _logger.Info($"GetAllEnumerationOptionsAsync({projectId}) - error loading project enums: {loadProjectEnumResult.ErrorMessage} (StatusCode: {loadProjectEnumResult.StatusCode})");
                    // Only a server error escapes as an exception; any other failure is returned as
                    // the result's error.
                    if (loadProjectEnumResult.StatusCode == (int)HttpStatusCode.InternalServerError)
                    {
                        // This exception leaves through Task.WhenAll below, only after the global
                        // task has also finished. It is not caught in this method.
                        throw new ApiConnectorException(loadProjectEnumResult.ErrorMessage);
                    }
                    failedLoad = loadProjectEnumResult;
                    return;
                }
                // Both requests run at the same time and only the merge waits here. As a result,
                // global options are added first and win on duplicate ids.
                await waitForGlobalEnums.WaitAsync().ConfigureAwait(false);
                foreach (var enumItem in loadProjectEnumResult.Items.Where(i => !string.IsNullOrEmpty(i.Attributes.EnumName)))
                {
                    var myOptions = enumItem.Attributes.Options ?? [];
                    if (!result.TryGetValue(enumItem.Attributes.EnumName!, out var existingOptions))
                    {
                        result[enumItem.Attributes.EnumName!] = myOptions;
                    }
                    else
                    {
                        result[enumItem.Attributes.EnumName!] = existingOptions.UnionBy(myOptions, k => k.Id).ToArray();
                    }
                }
            });
            // The cast gives the collection expression a Task array type for WhenAll.
            await Task.WhenAll((Task[])[loadGlobalEnumsTask, loadProjectEnumsTask]).ConfigureAwait(false);
            // On failure, the partly merged dictionary is dropped and only the recorded error is
            // returned.
            return failedLoad is null
                ? OperationResultItem<IReadOnlyDictionary<string, EnumOption[]>>.Success(result)
                : OperationResultItem<IReadOnlyDictionary<string, EnumOption[]>>.Error(failedLoad, nameof(GetAllEnumerationOptionsAsync));
        }
        finally
        {
            _logger.Info($"GetAllEnumerationOptionsAsync({projectId}) - exit ({sw.Elapsed.TotalSeconds:0.0} s)");
        }
    }

    /// <summary>
    /// Loads one enumeration item by building its path from the project and enum ids. Both the
    /// cached and the uncached path make their request here.
    /// </summary>
    private async Task<OperationResultList<EnumOption>> GetEnumerationOptionsInternalAsync(string projectId, string enumId, CancellationToken cancellationToken)
    {
        try
        {
            _logger.Info($"GetEnumerationOptionsAsync({projectId}, {enumId}) - not cached, load from server.");
            var result = new List<EnumOption>();
            IFlurlRequest flurlRequest;
            // An enumId containing '/' is split by KeyUtility into a first and a second part.
            // These fill the two path segments that otherwise hold '~' and the enumId.
            if (enumId.Contains('/'))
            {
                var idPart = KeyUtility.ExtractPartFromKey(IdPart.First, enumId);
                var namePart = KeyUtility.ExtractPartFromKey(IdPart.Second, enumId);
                flurlRequest = await GetFlurlRequestAsync(cancellationToken, RestFieldSelector.FIELDS_PROJECT_ALL, "projects", projectId, "enumerations", idPart!, namePart!, "~").ConfigureAwait(false); ;
            }
            else
            {
                flurlRequest = await GetFlurlRequestAsync(cancellationToken, RestFieldSelector.FIELDS_PROJECT_ALL, "projects", projectId, "enumerations", "~", enumId, "~").ConfigureAwait(false); ;
            }
            var resultItem = await this.LoadItemAsync<EnumItem>(flurlRequest, cancellationToken).ConfigureAwait(false);
            if (!resultItem.IsSuccess)
            {
                // A failed load keeps the source result's error, tagged with this method's name,
                // so a caching caller can drop it.
                return OperationResultList<EnumOption>.Error(resultItem, nameof(GetEnumerationOptionsInternalAsync));
            }

            // Missing options give a successful, empty list rather than an error.
            result.AddRange(resultItem.Item.Attributes.Options ?? []);

            return OperationResultList<EnumOption>.Success(result);
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error(ex, $"GetEnumerationOptionsAsync({projectId}, {enumId}) - error.");
            return OperationResultList<EnumOption>.Error(ex, nameof(GetEnumerationOptionsInternalAsync));
        }
    }
}
