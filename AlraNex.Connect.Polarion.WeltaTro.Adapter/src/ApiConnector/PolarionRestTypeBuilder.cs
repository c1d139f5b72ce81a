using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Models;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Common.Authentication.Contract;
#endif
using AlraNex.Connect.Common.Connector;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Net;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Common.Utils;
#endif
using AlraNex.Connect.Polarion.Components;
using AlraNex.Connect.Polarion.Components.Models;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Polarion.Components.RestApi.Extensions;
#endif
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector;
/// <summary>
/// Builds the type and field catalogue for one project. The dictionaries stay empty until
/// LoadAllTypesAsync succeeds, and each load replaces them as a whole.
/// </summary>
public class PolarionRestTypeBuilder : IPolarionTypeBuilder<string>
{
   private IPolarionRestClient _polarionRestApiClient;
   private IPolarionCommonApiSetting _polarionSettings;
   private string _projectId;
   private IImmutableDictionary<string, IItemField<string>> _generalFieldsByNames;
   private IImmutableDictionary<string, IItemType<string>> _itemTypesByName;
   private IImmutableDictionary<string, IItemType<string>> _itemTypesById;
   private readonly ConnectorProgress _connectorProgress;
   private bool _typesLoaded;

   public PolarionRestTypeBuilder(
      IPolarionRestClient polarionRestApiClient,
      IPolarionCommonApiSetting polarionSettings,
      string projectId,
      ConnectorProgress connectorProgress = null)
   {
      _polarionRestApiClient = polarionRestApiClient;
      _polarionSettings = polarionSettings;
      _projectId = projectId;
      // A missing progress object is swapped for ConnectorProgress.Empty(), so later calls such as
      // PauseAsync never dereference null.
      _connectorProgress = connectorProgress ?? ConnectorProgress.Empty();

      _generalFieldsByNames = ImmutableDictionary<string, IItemField<string>>.Empty;
      _itemTypesById = ImmutableDictionary<string, IItemType<string>>.Empty;
      _itemTypesByName = ImmutableDictionary<string, IItemType<string>>.Empty;
   }
   protected static readonly Logger _logger = LogManager.GetCurrentClassLogger();

   /// <summary>
   /// Loads the work item types and their enumeration options, then builds the catalogue.
   /// TypesLoaded becomes true only when the load and the build both finish without throwing.
   /// </summary>
   public async Task LoadAllTypesAsync(CancellationToken cancellationToken = default)
   {
      _logger.Info($"LoadAllTypesAsync('{_projectId}') - entering...");
      var stopwatch = Stopwatch.StartNew();
      using (var progressScope = _connectorProgress?.CreateScope($"Type Enums", 2))
      {
         try
         {
            var loadWorkitemTypesTask = _polarionRestApiClient.GetProjectWorkitemTypesAndEnumsAsync(_projectId, _connectorProgress, cancellationToken);
            var result = await loadWorkitemTypesTask;
            // Item1 holds the type list result and Item2 the enumeration options keyed by lookup
            // type id. A failed type list aborts the load with an ApiException.
            if (!result.Item1.IsSuccess)
            {
               throw new ApiException("Cannot load workitem type list: " + result.Item1.ErrorMessage);
            }

            // Gives the progress object a chance to hold or cancel the run between the download
            // and the build.
            await _connectorProgress.PauseAsync(cancellationToken);

            progressScope?.IncreaseProgress(1);
            BuildItemTypes(_projectId, result.Item1.Items, result.Item2);
            progressScope?.IncreaseProgress(1);

            _typesLoaded = true;
         }
         finally
         {
            _logger.Info($"LoadAllPolarionTypesAsync('{_projectId}') - exit ({stopwatch.Elapsed.TotalSeconds:0.00}s).");
         }
      }
   }
   public IImmutableDictionary<string, IItemType<string>> ItemTypesById => _itemTypesById;
   public IImmutableDictionary<string, IItemType<string>> ItemTypesByName => _itemTypesByName;
   public IImmutableDictionary<string, IItemField<string>> GeneralFieldsByNames => _generalFieldsByNames;

   public bool TypesLoaded => _typesLoaded;

   /// <summary>
   /// Rebuilds every dictionary from scratch. Keys use OrdinalIgnoreCase, so two type ids that
   /// differ only in case make Add throw an ArgumentException.
   /// </summary>
   protected void BuildItemTypes(string projectId, RestWorkItemType[] allWorkitemTypes, IReadOnlyDictionary<string, EnumOption[]> enumOptionsByName)
   {
      _logger.Info($"BuildItemTypesAsync({projectId}) - entering...");
      var stopwatch = Stopwatch.StartNew();
      try
      {
         using (var progressScope = _connectorProgress?.CreateScope($"Types", allWorkitemTypes.Length))
         {
            var itemTypes = ImmutableDictionary.CreateBuilder<string, IItemType<string>>(StringComparer.OrdinalIgnoreCase);
            var generalFields = ImmutableDictionary.CreateBuilder<string, IItemField<string>>(StringComparer.OrdinalIgnoreCase);

            // Every NativeField value must be listed here, because an unlisted value hits the
            // default branch and aborts the whole build.
            foreach (var fieldEnum in Enum.GetValues<NativeField>())
            {
               var fieldName = Enum.GetName(fieldEnum);
               switch (fieldEnum)
               {
                  // These fields are skipped and never added to the shared field catalogue.
#if OTHER_VERSION // NativeField of another version: the built one (002) names the server's fields in lower case and has none of these
                  case NativeField.Comments:
                  case NativeField.Id:
                  case NativeField.Links:
                  case NativeField.Project:
                  case NativeField.RequirementsDoc:
                  case NativeField.Structure:
#else
                  case NativeField.comments:
                  case NativeField.id:
                  case NativeField.linkedWorkItems:
                  case NativeField.project:
                  case NativeField.module:
                  case NativeField.hyperlinks:
#endif
                     continue;

#if OTHER_VERSION // NativeField of another version (the built one, 002, names the server's fields in lower case and has none of these), and MetadataDefinitionLevel (009) has no WorkItemType
                  case NativeField.Attachments:
                     var attachmentsField = new RestPolarionItemField(fieldName, FieldDataTypes.ItemAttachment, MetadataDefinitionLevel.WorkItemType);
#else
                  case NativeField.attachments:
                     var attachmentsField = new RestPolarionItemField(fieldName, FieldDataTypes.ItemAttachment, MetadataDefinitionLevel.Global);
#endif
                     generalFields.Add(fieldName, attachmentsField);
                     break;

#if OTHER_VERSION // NativeField of another version: the built one (002) names the server's fields in lower case and has none of these
                  case NativeField.CreatedBy:
                  case NativeField.Priority:
                  case NativeField.ResolvedBy:
                  case NativeField.Severity:
#else
                  case NativeField.status:
                  case NativeField.priority:
                  case NativeField.resolution:
                  case NativeField.severity:
#endif
                     // If the lookup type has no entry in the enumeration options, the field is
                     // still added, but with no values.
                     var lookupField = new RestPolarionLookupField(fieldName);

                     if (enumOptionsByName.TryGetValue(lookupField.LookupTypeId, out var availEnumOptions))
                     {
                        foreach (var enumOption in availEnumOptions)
                        {
                           var lookupValue = new LookupValue<string, EnumOption>(enumOption.Id, enumOption);
                           // The server's default flag is carried over, so the option keeps its
                           // default status after the catalogue is built.
                           lookupValue.IsDefault = enumOption.Default;
                           lookupField.AddValue(lookupValue);
                        }
                     }

                     generalFields.Add(fieldName, lookupField);
                     break;

#if OTHER_VERSION // NativeField of another version: the built one (002) names the server's fields in lower case and has none of these
                  case NativeField.Created:
                  case NativeField.Title:
                  case NativeField.Updated:
                  case NativeField.Resolved:
                  case NativeField.Uri:
#else
                  case NativeField.created:
                  case NativeField.title:
                  case NativeField.updated:
                  case NativeField.author:
                  case NativeField.assignee:
#endif
                     // The variable is named boolField, but this branch creates string-typed
                     // fields; the data type argument decides the type.
#if OTHER_VERSION // MetadataDefinitionLevel (009) has no WorkItemType
                     var boolField = new RestPolarionItemField(fieldName, FieldDataTypes.ItemString, MetadataDefinitionLevel.WorkItemType);
#else
                     var boolField = new RestPolarionItemField(fieldName, FieldDataTypes.ItemString, MetadataDefinitionLevel.Global);
#endif
                     generalFields.Add(fieldName, boolField);
                     break;
#if OTHER_VERSION // NativeField of another version (the built one, 002, names the server's fields in lower case and has none of these), and MetadataDefinitionLevel (009) has no WorkItemType
                  case NativeField.IsClosed:
                  case NativeField.IsResolved:
                  case NativeField.IsSuspect:
                  case NativeField.IsUpdated:
                  case NativeField.Archive:
                     boolField = new RestPolarionItemField(fieldName, FieldDataTypes.ItemBoolean, MetadataDefinitionLevel.WorkItemType);
#else
                  case NativeField.initialEstimate:
                  case NativeField.remainingEstimate:
                  case NativeField.timeSpent:
                  case NativeField.timePoint:
                  case NativeField.planningConstraints:
                     boolField = new RestPolarionItemField(fieldName, FieldDataTypes.ItemBoolean, MetadataDefinitionLevel.Global);
#endif
                     generalFields.Add(fieldName, boolField);
                     break;

#if OTHER_VERSION // NativeField of another version (the built one, 002, names the server's fields in lower case and has none of these), and MetadataDefinitionLevel (009) has no WorkItemType
                  case NativeField.DueDate:
                  case NativeField.PlannedStart:
                     var dateField = new RestPolarionItemField(fieldName, FieldDataTypes.ItemDateTime, MetadataDefinitionLevel.WorkItemType);
#else
                  case NativeField.dueDate:
                  case NativeField.plannedStart:
                     var dateField = new RestPolarionItemField(fieldName, FieldDataTypes.ItemDateTime, MetadataDefinitionLevel.Global);
#endif
                     generalFields.Add(fieldName, dateField);
                     break;

#if OTHER_VERSION // NativeField of another version (the built one, 002, names the server's fields in lower case and has none of these), and MetadataDefinitionLevel (009) has no WorkItemType
                  case NativeField.Description:
                  case NativeField.Outline:
                  case NativeField.Name:
                  case NativeField.PlainDescription:
                  case NativeField.WorkItemType:
                     var textField = new RestPolarionItemField(fieldName, FieldDataTypes.ItemText, MetadataDefinitionLevel.WorkItemType);
#else
                  case NativeField.description:
                  case NativeField.outlineNumber:
                  case NativeField.plannedEnd:
                  case NativeField.categories:
                  case NativeField.type:
                     var textField = new RestPolarionItemField(fieldName, FieldDataTypes.ItemText, MetadataDefinitionLevel.Global);
#endif
                     generalFields.Add(fieldName, textField);
                     break;

                  default:
                     throw new NotSupportedException($"Field '{fieldName}' is not handled");
               }
            }

            // The shared fields are frozen before the type loop, so every type receives the same
            // complete set.
            _generalFieldsByNames = generalFields.ToImmutableDictionary();

            foreach (var polarionWorkitemType in allWorkitemTypes)
            {
               var itemType = new RestPolarionItemType(_projectId, polarionWorkitemType);

               // Each lookup field defined on a type gets its values the same way as the shared
               // lookup fields above: by its LookupTypeId, with the default flag kept.
               foreach (var itemField in itemType.Fields.OfType<RestPolarionLookupField>())
               {
                  if (enumOptionsByName.TryGetValue(itemField.LookupTypeId, out var availEnumOptions))
                  {
                     foreach (var enumOption in availEnumOptions)
                     {
                        var lookupValue = new LookupValue<string, EnumOption>(enumOption.Id, enumOption);
                        lookupValue.IsDefault = enumOption.Default;
                        itemField.AddValue(lookupValue);
                     }
                  }
               }


               // Adds the shared standard fields after the type's own fields have received their
               // enumeration values.
               itemType.AddFields(_generalFieldsByNames.Values);

               // Work item type ids must be unique ignoring case, or Add throws and the whole
               // build fails.
               itemTypes.Add(polarionWorkitemType.Id, itemType);
               progressScope.IncreaseProgress(1);
            }

            _itemTypesById = itemTypes.ToImmutableDictionary();
            // Both properties refer to the same dictionary, so lookup by name is keyed on the type
            // id, not on any display name.
            _itemTypesByName = _itemTypesById;
         }

      }
      finally
      {
         _logger.Info($"BuildItemTypesAsync({projectId}) - exit ({stopwatch.Elapsed.TotalSeconds:0.00}s).");
      }
   }
}
