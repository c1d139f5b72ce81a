/*
 * Loads Polarion work items through the REST API client and exports a module subset into a
 * serialized model. Single-item loads fetch by id or by key, throw ApiConnectorException when no
 * item comes back, and write a JSON snapshot. The export reuses or builds the export model around
 * the project root, fills the shared enum cache, resolves the document hierarchy, fetches work
 * item details in bulk, and hands them to WorkItemsProcessor. It then writes the model out, in
 * full under debug logging and otherwise filtered with enum keys turned into option names.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Documents;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using AlraNex.Connect.Polarion.Components.RestApi.Scope;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models;
using NLog;
using EnumOption = AlraNex.Connect.Polarion.Components.RestApi.Model.EnumOption;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector;

/// <inheritdoc />
public partial class PolarionRestApiConnector : PolarionApiConnector<EnumOption>
{
    /// <summary>
    /// Loads a work item from the source model.
    /// </summary>
    /// <param name="itemId">The id of the item to load.</param>
    /// <param name="cancellationToken">The optional token to cancel an async operation.</param>
    /// <returns>The work item that was returned from the Polarion Rest API.</returns>
    /// <exception cref="ApiConnectorException">Is thrown when the requested work item has not been found.</exception>
    public override async Task<WorkItem> LoadWorkItemFromSourceAsync(string itemId, CancellationToken cancellationToken = default)
    {
        var result =
            await _apiClient.GetWorkItemByIdAsync(RootId, itemId, cancellationToken: cancellationToken);
        // NotFound, or any other state that carries no item, raises an exception. Otherwise the
        // item is snapshotted and returned as is.
        if (result.State == OperationResultState.NotFound)
            throw new ApiConnectorException($"Source workitem with id '{itemId}' ({RootId}) not found.");
        if (result.Item is null)
            throw new ApiConnectorException($"Source workitem with id '{itemId}' ({RootId}) could not be loaded ({result.State}).");
        // The snapshot name joins root and item id, so RootId "P1" and itemId "W-7" give
        // "P1_W-7_workitem".
        await SerializeToJsonFileAsync(result.Item,
            $"{RootId}_{itemId}_workitem"
        );
        return result.Item;
    }

    /// <inheritdoc/>
    public override async Task<WorkItem> LoadKeyWorkItemFromSourceAsync(KeyWorkItem keyItem, CancellationToken cancellationToken=default)
    {
        var result =
            await _apiClient.GetWorkItemByKeyAsync(keyItem, cancellationToken: cancellationToken);
        // Only NotFound is rejected at this point; any other state falls through to serialization
        // and then to the null check below.
        if (result.State == OperationResultState.NotFound)
            throw new ApiConnectorException($"Source workitem with key '{keyItem}' not found.");
        // Unlike the id lookup, this writes the whole operation result, including its state, and
        // does so before the null check, so a result with no item still leaves a file.
        await SerializeToJsonFileAsync(result,
            $"{RootId}_workitem_{keyItem}"
        );
        if (result.Item is null)
            throw new ApiConnectorException($"Source workitem with key '{keyItem}' could not be loaded ({result.State}).");
        return result.Item;
    }
    /// <inheritdoc />
    public override async Task ExportAsync(
        string moduleUri, string subsetPath, CancellationToken cancellationToken = default)
    {
        // Times the whole export for the completion message at the end.
        var progressMeter = new Stopwatch();
        progressMeter.Start();

        var polarionIds = ImmutableDictionary.CreateBuilder<string, IItem<string>>();
        // This builder is passed only to the model constructor below, so it is not linked to a
        // model that already exists on the instance.
        var allPolarionItems = ImmutableDictionary.CreateBuilder<string, IItem<string>>();

        // Gets the root project
        RestPolarionProject rootNode = 
            await GetProjectAsync().ConfigureAwait(false);

        // An ExportModel set by an earlier call is kept, and rootNode is then not attached to it
        // here.
        ExportModel ??= new RestPolarionExportModel(rootNode, allPolarionItems);

        // Get all enums used in this document
        await _apiClient.GetAllProjectEnumOptionsAsync(
            MaxDegreeOfHttpClientParallelism,
            _enumCache, cancellationToken.RegisterLogCallback(_logger));
        _logger.Info($" - Ready with enum types ({_enumCache.Count})");
        
        // The using declaration disposes the scope when the method returns, while Complete is
        // called as soon as the hierarchy is parsed.
        using var subsetScope = new ConnectorProgressScope(_logger, "Loading and parsing module(s) data...");
        OperationResultItem<RestDocumentHierarchy> hierarchyRoot = 
            await _apiClient.GetHierarchicalDocumentAsync(moduleUri, subsetPath, cancellationToken: cancellationToken.RegisterLogCallback(_logger));
        // ProcessHierarchy may return null, which leaves workitems null and skips the detail
        // fetch.
        RestPolarionItem? workItemsHierarchy = ProcessHierarchy(hierarchyRoot, rootNode);
        WorkItem[]? workitems = workItemsHierarchy?.GetWorkItems();
        subsetScope.Complete();

        // The pattern rejects both a null and an empty array, so the else branch covers both
        // cases.
        if (workitems is { Length: > 0 })
        {
            using var workitemsScope = new ConnectorProgressScope(_logger, $"Reading work item details ({workitems.Length})");
            // MaxWorkitemRetrieval is passed to the client as its limit for this bulk fetch of the
            // collected work items.
            OperationResultList<WorkItem> operationResultItems =
                await _apiClient.GetWorkItemsByIdAsync(RootId, workitems, MaxWorkitemRetrieval,
                    cancellationToken: cancellationToken.RegisterLogCallback(_logger));
            WorkItem[] workItemsWithDetails = operationResultItems.Items;
            _logger.Info($" - Received details for {workItemsWithDetails.Length} work items");
            // The null-forgiving operator holds because a non-empty workitems can only come from a
            // non-null workItemsHierarchy.
            WorkItemsProcessor(workItemsWithDetails, workItemsHierarchy!, workitemsScope);
            // write receivedObject as json, used for testing
            await SerializeToJsonFileAsync(workItemsWithDetails,
                $"{this._apiClient.Config.ProjectId}_work_items");
            workitemsScope.Complete();
        }
        else
        {
            _logger.Info("No work items containing an id found in the enumerated hierarchy result");
        }

        // Debug logging writes every node with raw attribute values; otherwise the filtered form
        // below is written.
        if (_logger.IsEnabled(LogLevel.Debug))
        {
            await ExportModel!.SerializeModelAsync(RortDirectory);
        }
        else
        {
            RestPolarionExportModel exportModel=ExportModel!;// Wraps the local variable to define a non-null variable, since null has been checked in the previous lines of code
            // Nodes whose item is an AdapterFolderNode are left out. For enum attributes each
            // EnumValue key is looked up in the root's EnumTypes, so key "high" with an option
            // named "High" is written as "High", and an unknown key stays as it is. Entries that
            // are not EnumValue become null, and attributes of every other definition pass through
            // unchanged.
            await exportModel.SerializeModelAsync(RortDirectory, static node => node.Item is not AdapterFolderNode, 
                static rootNode => (LocalRestPolarionAttribute attribute) =>
                {
                    return attribute.Definition switch
                    {
                        LocalRestAttributeDefinition.EnumDefinition =>
                                attribute.Values?
                                    .Select(enumKey => enumKey switch
                                    {
                                        LocalRestAttribute.EnumValue(var key) => rootNode.Value.EnumTypes.TryGetValue(key,out EnumOption option)?
                                            option.Name:key,
                                            _ => default(string?)
                    }),
                        _ => attribute.Values
                    };  
                },null,
                cancellationToken);
        }
        // Stop is called only if the stopwatch is still running before the elapsed time is read.
        if (progressMeter.IsRunning)
            progressMeter.Stop();
        // Minutes are truncated and Seconds is the seconds component, so 125.4 s is logged as "2 m
        // 5 s".
        _logger.Info("Configuration import completed {TotalMinutes} m {Seconds} s",
            (int)progressMeter.Elapsed.TotalMinutes, progressMeter.Elapsed.Seconds);
        progressMeter.Reset();
    }
}
