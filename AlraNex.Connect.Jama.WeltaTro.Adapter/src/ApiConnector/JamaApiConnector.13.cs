/*
 * Credential validation and attachment upload for the Jama connector, both going through the
 * shared REST client. ValidateCredentials first checks the stored access token locally, then calls
 * the current-user endpoint and turns the response or exception into a ValidationResult.
 * UploadFileAsync creates an attachment item, uploads the file into it, links it to the target
 * artifact and can remove a previous attachment. It then returns a URL for the newest attachment
 * on the artifact. Most REST calls go through _callLimiter, and the item-type, user, lookup and
 * release caches must already be filled before an upload.
 */
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Jama.Components.OpenApi.Api.RequestModels;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;
using AlraNex.Connect.Jama.Components.OpenApi.Client;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using AlraNex.Connect.Jama.WeltaTro.Adapter.Settings;
using System.Diagnostics;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector
{
    public partial class JamaApiConnector : JamaApiBaseConnector
    {
        #region InternalSyncService Overrides

        public override async Task<ValidationResult> ValidateCredentials(CancellationToken cancellationToken)
        {
            // The local token check runs first; any state other than Ok is returned without a
            // network call.
            var validationResult = this.ValidateAccessToken();

            if (validationResult.State != ValidationResult.ConnectionState.Ok)
                return validationResult;

            try
            {
                // A response with no user data counts as a wrong URL and not as bad credentials.
                var currentUser = await _jamaRestClient.GetCurrentUserAsync(cancellationToken);
                if (currentUser != null && currentUser.Data != null)
                {
                    validationResult.State = ValidationResult.ConnectionState.Ok;
                }
                else
                {
                    validationResult.Message = WRONG_URL;
                    validationResult.State = ValidationResult.ConnectionState.ConnectionError;
                }
            }
            catch (Flurl.Http.FlurlHttpException exception) when (exception.InnerException is OperationCanceledException)
            {
                _logger.Debug($"ValidateCredentials - canceled");
                validationResult.State = ValidationResult.ConnectionState.Canceled;
            }
            catch (OperationCanceledException)
            {
                _logger.Debug($"ValidateCredentials - canceled");
                validationResult.State = ValidationResult.ConnectionState.Canceled;
                validationResult.Message = "Operation canceled";
            }
            catch (ApiException ex)
            {
                _logger.Error(ex, "ValidateCredentials - ApiException occured");

                // ErrorCode holds the HTTP status: 401 is an authentication error and 404 or 408 a
                // connection error; other codes are checked for a wrong-URL marker.
                switch (ex.ErrorCode)
                {
                    case 401:
                        validationResult.State = ValidationResult.ConnectionState.AuthenticationError;
                        // This match is case-sensitive, while the "wrongurl" match below ignores
                        // case.
                        if (ex.Message.Contains("license"))
                        {
                            validationResult.Message = "The user license does not allow rest api calls.";
                        }
                        else
                        {
                            validationResult.Message = "Invalid credentials";
                        }
                        break;

                    case 404:
                    case 408:
                        validationResult.State = ValidationResult.ConnectionState.ConnectionError;
                        validationResult.Message = ex.Message;
                        break;

                    default:
                        if (ex.Message.Contains("wrongurl", StringComparison.OrdinalIgnoreCase))
                        {
                            validationResult.State = ValidationResult.ConnectionState.WrongUrl;
                            validationResult.Message = WRONG_URL;
                        }
                        else
                        {
                            validationResult.State = ValidationResult.ConnectionState.GeneralError;
                            validationResult.Message = ex.Message;
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "ValidateCredentials- Exception occured");
                validationResult.State = ValidationResult.ConnectionState.GeneralError;
                validationResult.Message = ex.Message;
            }

            return validationResult;
        }

        /// <summary>
        /// Performs the upload as a fixed sequence in which each step needs the previous one's
        /// result: create attachment, upload content, link to item, list attachments. A failed
        /// status throws ApiConnectorException, which is not caught here and reaches the caller. An
        /// ApiException is mapped by EvaluateApiException and rethrown only when it is fatal.
        /// </summary>
        public override async Task<(SyncResult, string)> UploadFileAsync(
            string fileName,
            int artifactId,
            int? attachmentArtifactId,
            string filePath,
            CancellationToken cancellationToken)
        {
            _logger.Info($"UploadFileAsync({fileName}, {artifactId}) - entering...");
            var stopWatch = Stopwatch.StartNew();

            try
            {
                string descriptionLink = string.Empty;
                // The attachment item type is found by the key "ATT" in the cached type map;
                // without it no attachment can be created.
                if (!_itemTypesByName.TryGetValue("ATT", out IItemType<int> attachmentItemType))
                {
                    throw new ApiConnectorException("Required system type 'Attachment' (ATT) not found.");
                }

                // The file name is the only field value set on the new attachment item.
                var attachmentValues = new Dictionary<string, string> { { "name", fileName } };

                var fieldValueHandler = new JamaFieldValueHandler(attachmentItemType, _usersById, _lookupTypeOptionsByTypeId, _releasesById, true);

                var fields = fieldValueHandler.PrepareValuesForAttachments(attachmentValues);

                var requestAttachment = new RequestAttachment(fields);

                var attachmentResult = await _callLimiter.ExecuteAsync((t) => _jamaRestClient.CreateAttachmentAsync(requestAttachment, t), cancellationToken);

                // Creation must report the created state before any content is uploaded, because
                // the upload and link steps use the returned Id.
                if (!attachmentResult.Status.Equals(Item.RESPONSE_STATE_CREATED))
                {
                    throw new ApiConnectorException($"Error on Create attachment.");
                }

                _logger.Debug($"UploadFileAsync({fileName}, {artifactId}) - attachment created ({stopWatch.Elapsed.TotalSeconds:0.00}s).");

                // The file at filePath is uploaded into the attachment that was just created.
                var responseUploadAttachment = await _jamaRestClient.UploadAttachmentAsync(attachmentResult.Id, filePath, cancellationToken);
                if (!responseUploadAttachment.Ok)
                {
                    throw new ApiConnectorException("Error on uploading diagram image: " + responseUploadAttachment.Meta.Status);
                }

                _logger.Debug($"UploadFileAsync({fileName}, {artifactId}) - attachment file uploaded ({stopWatch.Elapsed.TotalSeconds:0.00}s).");

                // The request is built with the default int, and then its Attachment property is
                // set to the new attachment's Id.
                var requestItemAttachment = new RequestItemAttachment(default(int));
                requestItemAttachment.Attachment = attachmentResult.Id;

                var attachmentWithItemResult = await _callLimiter.ExecuteAsync((t) => _jamaRestClient.AddAttachmentToItemAsync(artifactId, requestItemAttachment, t), cancellationToken);

                // The link step compares its status to "created" ignoring case, unlike the
                // creation check above.
                if (!attachmentWithItemResult.Status.Equals("created", StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new ApiConnectorException($"Error on AddAttachmentToItem: {artifactId}");
                }

                _logger.Debug($"UploadFileAsync({fileName}, {artifactId}) - attachment attached to workitem ({stopWatch.Elapsed.TotalSeconds:0.00}s).");

                // The Location from the link response is the fallback result when the attachment
                // list is null or empty.
                descriptionLink = attachmentWithItemResult.Location;

                // find attachment with max date time created.
                var attachmentList = await _callLimiter.ExecuteAsync((t) => _jamaRestClient.GetAttachmentsForItemAsync(artifactId, t), cancellationToken);

                if (attachmentList?.Data != null && attachmentList.Data.Count > 0)
                {
                    // When a previous attachment number is given, the matching entry is removed.
                    // Comparison is by string, so 42 matches an AttachmentNumber of "42". A failed
                    // removal is logged as a warning and the upload still succeeds.
                    if (attachmentArtifactId.HasValue)
                    {
                        try
                        {
                            var attachmentToDelete = attachmentList.Data.FirstOrDefault(a => a.AttachmentNumber == attachmentArtifactId.ToString());

                            if (attachmentToDelete != null)
                            {
                                await _callLimiter.ExecuteAsync((t) => _jamaRestClient.RemoveAttachmentAsync(attachmentToDelete.AttachmentNumber, t), cancellationToken);
                            }

                            _logger.Debug($"UploadFileAsync({fileName}, {artifactId}) - old attachment from workitem removed ({stopWatch.Elapsed.TotalSeconds:0.00}s).");
                        }
                        catch (Exception ex)
                        {
                            _logger.Warn($"UploadFileAsync({fileName}, {artifactId}, {attachmentArtifactId}) - cannot remove previous atttachment: {ex.Message}");
                        }
                    }

                    // The entry with the latest CreatedDate is chosen. OrderBy is stable, so on
                    // equal dates Last returns the one that came later in the returned list.
                    var newestAttachment = attachmentList.Data.OrderBy(a => a.CreatedDate).Last();

                    var configuration = await _authenticationProvider.GetOpenApiConfigurationAsync(cancellationToken);

                    descriptionLink = newestAttachment.ReturnUrlForDescription(configuration);

                    // The path is rebuilt from the root of the API URL, which drops any path the
                    // API URL has. For attachment number 42 and file a.png, the result ends in
                    // /attachment/42/a.png.
                    var attachmentUrl = new Flurl.Url(_authenticationProvider.ApiUrl)
                        .ResetToRoot()
                        .AppendPathSegments("attachment", newestAttachment.AttachmentNumber);

                    return (SyncResult.Ok, Flurl.Url.Combine(attachmentUrl, newestAttachment.FileName));
                }

                return (SyncResult.Ok, descriptionLink);
            }
            catch (ApiException ex)
            {
                var result = this.EvaluateApiException(ex);
                if (result == SyncResult.FatalError)
                {
                    throw;
                }
                else
                {
                    // Non-fatal API errors return the mapped result with an empty link instead of
                    // throwing.
                    return (result, string.Empty);
                }
            }
            finally
            {
                // Runs on every exit, including rethrown exceptions, so the total time is always
                // logged.
                _logger.Info($"UploadFileAsync({fileName}, {artifactId}) - exit ({stopWatch.Elapsed.TotalSeconds:0.00}s).");
            }
        }

        #endregion InternalSyncService Overrides
    }
}
