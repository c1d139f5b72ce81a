/*
 * Creates relations between two items, uploads diagram images as item attachments and refreshes
 * the item description that refers to them, and retries REST calls the server rejects with status
 * 429. CreateReferenceAsync resolves the relation type from _relationTypesById, calls
 * CreateJamaRelationAsync and turns each failure into an entry in the caller's error list or into
 * a sync result. ExecuteDiagramImageUpdateAsync maps the intermediate guid to an external item id
 * and loads the item. It checks the image hash against a cached JamaDescriptionParser, uploads
 * only when the hash differs, and writes the description when the attachment or the text changed.
 * ThrottledExecuteAsync runs an action inside _callLimiter and repeats it while the server answers
 * 429.
 */
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Description;
using AlraNex.Connect.Common.ApiConnector.Diagrams;
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Common.ApiConnector.Reader.Udm;
using AlraNex.Connect.Common.Attachments;
using AlraNex.Connect.Common.Authentication;
using AlraNex.Connect.Common.Json;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Common.Net.Contracts;
using AlraNex.Connect.Common.SmartMatch;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Description;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;
using MelteBex.Components.Jama.OpenApi.Contract;
using MelteBex.Components.Jama.OpenApi.Model;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using Nito.AsyncEx;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.IO;
using System.IO.Enumeration;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector
{
    public partial class JamaApiConnector : JamaApiBaseConnector
    {

        /// <summary>
        /// Returns true only when CreatedOrExists is set on the result; every other path returns
        /// false. Most failures add a (relation, message) pair to createItemErrors, but a 409 adds
        /// nothing and an "already exists" 400 becomes an Unchanged sync result instead.
        /// </summary>
        private async Task<bool> CreateReferenceAsync(JamaItem source, JamaItem target, string linkType, List<(JamaRelation, string)> createItemErrors)
        {
            _logger.Info($"CreateReferenceAsync('{source.Name}', '{target.Name}', '{linkType}') - entering...");
            // The relation model is built before the type lookup so that it can be put into
            // createItemErrors even when the type is unknown.
            var item = new JamaRelation
            {
                Source = new JamaRelation.JamaRelationEnd
                {
                    Id = source.Id,
                    TargetName = source.Name,
                    TargetType = source.ItemType.Name
                },
                Target = new JamaRelation.JamaRelationEnd
                {
                    Id = target.Id,
                    TargetName = target.Name,
                    TargetType = target.ItemType.Name
                },
                RelationShipName = linkType
            };
            try
            {
                // The first relation type whose IsOneOf matches linkType is used; a missing type
                // or a non-positive Id counts as not found.
                var jamaRelationType = _relationTypesById.Values.FirstOrDefault(it => it.IsOneOf(linkType));
                if (jamaRelationType == null || jamaRelationType.Id <= 0)
                {
                    createItemErrors.Add((item,
                        $"Relation type '{linkType}' not found to create relation between '{source.Name}' ({source.ItemType?.Name}) and '{target.Name}' ({target.ItemType?.Name})"));
                    return false;
                }

                CreateRelationState r;
                // With rule sets loaded, a "relationship violates" error is reported as a missing
                // rule set only when no project rule allows linkType between the two item types;
                // otherwise the server's message goes to the generic error entry below.
                if (_ruleSetsLoaded)
                {
                    var hadRules = false;
                    if (_ruleSetsById.TryGetValue(_jamaProjectId, out var ruleSets))
                    {
                        // Null item type names are compared as empty strings.
                        var rules = ruleSets.SelectMany(rs => rs.Rules).Where(r => r.RelationTypes.Contains(linkType) && r.Sources.Contains(source.ItemType?.Name ?? "") && r.Targets.Contains(target.ItemType?.Name ?? ""));
                        hadRules = rules.Any();
                    }
                    
                    // The relation is created whether or not hadRules is set; hadRules only
                    // decides how a failure is worded.
                    r = await CreateJamaRelationAsync(item, linkType, jamaRelationType.Id);
                    if (r.CreatedOrExists)
                        return true;
                    // A 409 Conflict returns false without recording an error.
                    if (r.ErrorCode == 409)
                        return false;
                    if (!hadRules && r.ErrorMessage.Contains("relationship violates", StringComparison.OrdinalIgnoreCase))
                    {
                        createItemErrors.Add((item, $"No ruleset found to create relation type '{linkType}' between {source.ItemType?.Name} ('{source.Name}') and {target.ItemType?.Name} ('{target.Name}')."));
                        return false;
                    }
                }
                else
                {
                    r = await CreateJamaRelationAsync(item, linkType, jamaRelationType.Id);
                    if (r.CreatedOrExists)
                        return true;
                    if (r.ErrorCode == 409)
                        return false;
                    // The wildcard match ignores case by default, so a message such as "A
                    // relationship between 12 and 34 already exists" matches and is logged as
                    // Unchanged rather than as an error.
                    if (r.ErrorCode == 400 && FileSystemName.MatchesSimpleExpression("*a relationship between*and*already exists*".AsSpan(), r.ErrorMessage.AsSpan()))
                    {
                        AddSyncResult(new SyncItemResult<int>(source.Id, "", "reference", $"Cannot create '{jamaRelationType.Name}'-relationship to {target.Id} because it already exists", SyncOperation.Create, SyncResult.Unchanged));
                        return false;

                    }
                }
                
                // Any remaining failure is recorded with the server message plus both relation
                // ends and the link type.
                createItemErrors.Add((item, $"{r.ErrorMessage} - '{item.Source.TargetName}' ({item.Source.TargetType}) -> '{item.Target.TargetName}' ({item.Target.TargetType}) [{linkType}]."));

                return false;
            }
            finally
            {
                _logger.Info($"CreateReferenceAsync('{source.Name}', '{target.Name}', '{linkType}') - exit.");

            }
        }

        /// <inheritdoc />
        protected override async Task ExecuteDiagramImageUpdateAsync(IWriteTask writeTask, IReaderData<int> readerData, CancellationToken cancellationToken)
        {
            // Timed so that the exit log can report the elapsed seconds.
            var sw = Stopwatch.StartNew();
            _logger.Info($"{nameof(ExecuteDiagramImageUpdateAsync)}({writeTask.IntermediateObjectGuid}) - entering...");
            try
            {
                cancellationToken.ThrowIfCancellationRequested();
                JamaItem item = null;
                string name;
                // The intermediate Id is mapped to the external item id through readerData; a
                // missing mapping or an item that cannot be loaded both end in
                // ApiConnectorException.
                if (readerData.InternalToExternalIds.TryGetValue(writeTask.IntermediateObjectGuid.Id, out var id))
                {
                    item = (JamaItem)await LoadItemByIdAsync(id, cancellationToken, useCache: true);
                }
                if (item == null)
                {
                    name = $"Workitem of diagram '{writeTask.IntermediateObjectGuid}' doesn't exist.";
                    _logger.Error(name);
                    throw new ApiConnectorException(name);
                }
                var image = _diagramImageService.GetImage(writeTask.IntermediateObjectGuid.Id);
                // A missing image file is only a warning, and the method returns without changing
                // the item.
                if (!image.FileExists)
                {
                    _logger.Warn($"{nameof(ExecuteDiagramImageUpdateAsync)}({writeTask.IntermediateObjectGuid}) - Diagram image file '{image.FilePath}' not found for workitem id '{id}' - no image uploaded.");
                    return;
                }

                // The title falls back to the item name; the modified property is converted with
                // ToDate for the attachment metadata.
                var title = writeTask.GetIntermediateProperties().FirstOrDefault(p => p.IsTitle).Value ?? item.Name;
                var desc = writeTask.GetIntermediateProperties().FirstOrDefault(p => p.IsDescription).Value;
                var m = writeTask.GetIntermediateProperties().FirstOrDefault(p => p.IsModified).Value.ToDate();

                // Parsers are cached per external id; when none is cached, or the cached one is
                // not a JamaDescriptionParser, a new one is built from the intermediate
                // description and stored, so later calls for the same id reuse its attachment
                // state.
                if (!TryGetDescriptionParsersByExternalId(id, out var parser) || parser is not JamaDescriptionParser jdp)
                {
                    jdp = new JamaDescriptionParser(desc);
                    AddDescriptionParsersByExternalId(id, jdp);
                }

                // When the intermediate description is null, the parser's current text is kept, so
                // UpdateDescriptionText sees no change from it.
                desc ??= jdp.DescriptionText;

                // name starts as the existing attachment source and is replaced only when a new
                // upload happens.
                name = jdp.Attachment?.Source ?? "";

                // Uploading happens only when the stored hash differs from the image hash; the
                // parser's attachment id is passed so an existing attachment can be updated.
                if (jdp.IsHashDifferent(image.Hash))
                {
                    var aid = jdp.GetAttachmentId();

                    _logger.Debug($"{nameof(ExecuteDiagramImageUpdateAsync)}({writeTask.IntermediateObjectGuid}) - Create/update attachment of diagram image '{image.DiagramGuid}' for Item '{item.Id}");
                    var result = await UploadJamaFileAttachmentAsync(image.DiagramGuid, image.FilePath, item.Id, aid, cancellationToken);

                    AddSyncResult(new SyncItemResult<int>(id, image.DiagramGuid, title, item.ItemType.Name, "Diagram image updated", SyncOperation.Update, result.Item1));
                    // After a failed upload the description is left untouched.
                    if (result.Item1 == SyncResult.Error)
                        return;

                    name = result.Item2;
                }

                // The single | does not short-circuit, so both calls run and update the parser
                // even when the first returns true; with || the description text would be skipped
                // whenever the attachment changed.
                if (jdp.CreateUpdateAttachment(image.DiagramGuid, m, image.Hash, title, name, Path.GetExtension(image.FilePath)) |
                    jdp.UpdateDescriptionText(desc))
                {
                    _logger.Debug($"{nameof(ExecuteDiagramImageUpdateAsync)}({writeTask.IntermediateObjectGuid}) - Updating Description of Item '{item.Id}'");
                    // The description value is generated from the parser state after both updates.
                    var r2 = await UpdateDescriptionAsync(item.Id, jdp.GenerateDescriptionValue(), writeTask.IntermediateObjectOwnerGuid.Id, readerData, item, cancellationToken);
                    AddSyncResult(new SyncItemResult<int>(item.Id, image.DiagramGuid, title, item.ItemType.Name, "Description updated", SyncOperation.Update, r2));
                }
            }
            finally
            {
                _logger.Info($"{nameof(ExecuteDiagramImageUpdateAsync)}({writeTask.IntermediateObjectGuid}) - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
            }
        }

        /// <summary>
        /// Each attempt runs inside _callLimiter and is repeated while Status is 429, waiting
        /// delayMs after every 429. With count 3 and delayMs 1000, three 429 answers cost about
        /// three seconds of waiting and return null; a count of 0 or less returns null without
        /// calling action.
        /// </summary>
        private async Task<AbstractRestResponse> ThrottledExecuteAsync(Func<Task<AbstractRestResponse>> action, int count, int delayMs, CancellationToken cancellationToken = default)
        {
            return await _callLimiter.ExecuteAsync(async () =>
            {
                var repeat = count;
                try
                {
                    while (repeat > 0)
                    {
                        var result1 = await action().ConfigureAwait(false);
                        if (result1.Status != 429)
                            return result1;

                        repeat--;

                        // The delay uses CancellationToken.None, so the token only reaches the
                        // limiter and does not cut a wait short.
                        await Task.Delay(delayMs, CancellationToken.None);
                    }
                }
                catch (Exception exception)
                {
                    // Exceptions are logged with the remaining attempt count and rethrown
                    // unchanged.
                    _logger.Error($"Error executing search for page start {repeat}: {exception.Message}");
                    throw;
                }

                // null means every attempt returned 429; callers must handle it.
                return null;
            }, cancellationToken).ConfigureAwait(false);
        }
    }
}
