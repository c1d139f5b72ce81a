/*
 * Adds each loaded work item type's project-specific custom fields to that type once the types
 * themselves are available. Types are processed in parallel, one REST request each, and progress
 * is reported per type in a local scope and once overall. Enum fields are handed to a shared
 * bounded channel together with the project id.
 */
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Model;

namespace AlraNex.Connect.Polarion.Components.RestApi
{
   public partial class PolarionRestClient : IPolarionRestClient
   {
      private async Task LoadWorkItemTypeFieldsAsync()
      {
         try
         {
            // Fields are attached to entries of typeDictionary, so this waits until the types have
            // been loaded.
            await typesLoadedEvent.WaitAsync().ConfigureAwait(false);

            using (var scope = connectorProgress.CreateScope("Project type fields", typeDictionary.Count))
            {
               await Parallel.ForEachAsync(
                  typeDictionary.Values,
                  async (restItemType, ct) =>
                  {
                     // Project specific custom fields per type 
                     var projectTypeFieldsRequest = await GetFlurlRequestAsync(
                        cancellationToken,
                        RestFieldSelector.FIELDS_CUSTOMFIELDS_ALL,
                        ["projects", projectId, "customfields", "workitems", restItemType.Id]).ConfigureAwait(false);

                     var resultProjectPerType = await LoadCustomFieldsAsync(projectTypeFieldsRequest, cancellationToken).ConfigureAwait(false);
                     // NotFound is tolerated: the type then simply has no project-specific custom
                     // fields.
                     if (!resultProjectPerType.IsSuccess && resultProjectPerType.State != OperationResultState.NotFound)
                     {
                        _logger.Error($"GetProjectWorkitemTypesAsync({projectId}) - error loading project specific custom fields per type: {resultProjectPerType.ErrorMessage}");
                        return;
                     }

                     if (resultProjectPerType.IsSuccess)
                     {
                        foreach (var field in resultProjectPerType.Item.Attributes.Fields)
                        {
                           // Fields are tagged with the ProjectType level so they stay
                           // distinguishable from fields defined at other levels.
                           var restField = restItemType.AddField(field, MetadataDefinitionLevel.ProjectType);
                           if (restField.IsEnum)
                              await boundedChannel.Writer.WriteAsync((projectId, restField));
                        }
                     }

                     scope.IncreaseProgress(1);
                  });
            }

            await globalScope.PauseAsync(cancellationToken);

            globalScope.IncreaseProgress(1);
         }
         finally
         {
            // Runs even if waiting or loading throws; the elapsed time comes from the shared
            // stopwatch sw.
            _logger.Info($"GetProjectWorkitemTypesAsync({projectId}) - projectTypeFieldTask done . ({sw.Elapsed.TotalSeconds:0.0} s)");
         }
      }  // LoadWorkItemTypeFieldsAsync()
   }
}
