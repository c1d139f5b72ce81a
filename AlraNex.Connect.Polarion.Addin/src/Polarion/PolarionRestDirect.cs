/*
 * Gives the add-in a direct connection to an ALM server's REST API for browsing projects, document
 * spaces, collections and documents, and for building links to work items. The constructor builds
 * a connector for the base class and a separate REST client; both use the same settings object and
 * authentication provider. ConnectAsync should run first: it reads server metadata and lowers the
 * reading page size to the server's maximum. Most listing methods return an empty list once the
 * connection is disposed. They also swallow an exception that arrives after disposal, so a broken
 * session shows up as empty results.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Common.RestApi.ApiCall;
using AlraNex.Connect.Contract;
using AlraNex.Connect.Polarion.Addin.Settings;
using AlraNex.Connect.Polarion.Components;
using AlraNex.Connect.Polarion.Components.RestApi;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Documents;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.Credentials;
using AlraNex.Connect.Common.Addin.Contract;
using AlraNex.Connect.Common.Addin.Services.Contracts;

namespace AlraNex.Connect.Polarion.Addin.Polarion
{
    public class PolarionRestDirect : DirectServerConnection<PolarionRestApiConnector, string>, IPolarionDirect
    {
        /// <summary>
        /// Blank entry that GetSpacesAsync puts at the front of a successful space list.
        /// </summary>
        public const string EMPTY_ITEM = "";

        private PolarionRestClient _polarionRestApiClient;
        /// <summary>
        /// The same object passed to the constructor; ConnectAsync may lower its PageSizeOnReading.
        /// </summary>
        private IPolarionRestApiSetting _apiSetting;
        /// <summary>
        /// Supplies the user-level ALM item URL template used by GetExternalItemUrl.
        /// </summary>
        private ISettingsService<PolarionUserSettings, PolarionServerSetting> _settingsService;

        /// <summary>
        /// Runs inside the base-constructor call, before the constructor body. It changes the
        /// caller's settings object, which the constructor then also keeps as _apiSetting.
        /// </summary>
        private static PolarionRestApiConnector CreateRestApiConnector(PolarionRestApiSetting settings, Components.RestApi.PolarionRestApiAuthenticationProvider authProvider)
        {
            settings.ExternalId = settings.ExternalId;
            settings.EaConnectionString = "NoRelatedEaModel";
            return new PolarionRestApiConnector(settings, authProvider);
        }

        public PolarionRestDirect(PolarionRestApiSetting settings, ISettingsService<PolarionUserSettings, PolarionServerSetting> settingsService, Components.RestApi.PolarionRestApiAuthenticationProvider authProvider, IErrorHandler errorHandler) : base(CreateRestApiConnector(settings, authProvider), authProvider)
        {
            _apiSetting = settings;
            _settingsService = settingsService;
            // The client and its call limiter are built from the same settings instance, with the
            // auth provider held by the base class.
            _polarionRestApiClient = new PolarionRestClient(_apiSetting, _authProvider, false, callLimiter: new PolarionApiCallLimiter(_apiSetting));
        }

        public async Task<bool> ConnectAsync()
        {
            var serverInfo = await _polarionRestApiClient.GetServerMetadataAsync();

            // On failure this returns false without logging and leaves the page size unchanged.
            if (!serverInfo.IsSuccess)
            {
                return false;
            }

            // If the server maximum is 100 and PageSizeOnReading is 500, the setting becomes 100.
            // A setting of 50 is left as it is.
            var maxPageSize = serverInfo.Item.Attributes.ApiProperties.MaxPageSize;
            if (_apiSetting.PageSizeOnReading > maxPageSize)
            {
                _logger.Warn($"MaxPageSize ({maxPageSize}) is smaller than PageSizeOnReading-setting ({_apiSetting.PageSizeOnReading}), set max value.");
                _apiSetting.PageSizeOnReading = maxPageSize;
            }
            return true;
        }

        public override string GetExternalItemUrl(string projectId, string externalId)
        {
            ReadOnlySpan<char> id = externalId.AsSpan();
            // A "subterra:" URI keeps only the text after its last '}' as the work-item id; a key
            // "project/id" keeps the text after its last '/'. If no '}' is present, LastIndexOf
            // gives -1, so the slice starts at 0 and the whole URI is kept.
            ReadOnlySpan<char> workItemId = id.StartsWith("subterra:".AsSpan()) ? id[(id.LastIndexOf("}".AsSpan()) + 1)..] : id[(id.LastIndexOf('/') + 1)..];

            // Placeholders missing from the template are ignored by Replace. For example,
            // "proj/WI-12" yields "WI-12" for ##WORKITEM##, and the server part comes from the
            // connector's WebUrl.
            return _settingsService.Settings.ALMItemUrlTemplate
             .Replace("##SERVER##", _apiConnector.AuthenticationProvider.WebUrl)
             .Replace("##PROJECT##", projectId)
             .Replace("##WORKITEM##", workItemId.ToString());
        }

        protected override async Task<IReadOnlyDictionary<string, IItemType<string>>> GetServerItemTypesAsync()
        {
            // Called by the base class. It uses no cancellation token, so the request cannot be
            // cancelled here.
            return await _apiConnector.GetItemTypesAsync(CancellationToken.None);
        }

        public async Task<IReadOnlyCollection<DocumentItem>> GetDocumentsBySpaceAsync(string projectId, string space, bool showRevision)
        {
            // A null or empty projectId throws before the disposed check. An empty space is not an
            // error and gives an empty list with no server call.
            ArgumentException.ThrowIfNullOrEmpty(projectId, nameof(projectId));

            if (string.IsNullOrEmpty(space) || _disposed)
            {
                return new List<DocumentItem>();
            }

            var documentItems = new List<DocumentItem>();
            // Exceptions are caught only if the connection was disposed while the call was in
            // flight; otherwise they propagate to the caller.
            try
            {
                var documents = await _polarionRestApiClient.GetDocumentsByProjectAndSpaceAsync(projectId, space, showRevision);
                // Items are copied only when the result reports at least one document.
                if (documents.Count > 0)
                {
                    documentItems.AddRange(documents.Items);
                }
            }
            catch when (_disposed)
            {
                // reconnect issue in Direct mode - return empty list, to invoke connection reset in UI
            }
            return documentItems;
        }

        public async Task<IReadOnlyCollection<DocumentItem>> GetDocumentsByCollectionAsync(CollectionItem collection)
        {
            var documentItems = new List<DocumentItem>();
            // A null collection, a missing key or a disposed connection gives an empty list
            // without contacting the server.
            if (collection == null || string.IsNullOrEmpty(collection.Key) || _disposed)
            {
                return documentItems;
            }

            try
            {
                var cancellationToken = default(CancellationToken);
                var documents = await _polarionRestApiClient.GetDocumentsByCollectionAsync(collection.Key, cancellationToken);
                // A failed result is only logged. Its Items are still appended, so the caller gets
                // whatever the result carries and no exception.
                if (documents.State != OperationResultState.Success)
                {
                    _logger.Error($"GetDocumentsByCollectionAsync({collection.Key}) - error loading collections: {documents.ErrorMessage} ({documents.StatusCode}");
                }
                documentItems.AddRange(documents.Items);
            }
            catch when (_disposed)
            {
                // reconnect issue in Direct mode - return empty list, to invoke connection reset in UI
            }
            return documentItems;
        }

        public async Task<IReadOnlyCollection<CollectionItem>> GetCollectionsAsync(string projectId)
        {
            var collections = new List<CollectionItem>();
            if (_disposed)
            {
                return collections;
            }

            try
            {
                var cancellationToken = default(CancellationToken);
                var response = await _polarionRestApiClient.GetCollectionsByProjectAsync(projectId, cancellationToken);
                // As with documents, a failure is logged and the method still returns the
                // response's Items.
                if (response.State != OperationResultState.Success)
                {
                    _logger.Error($"GetCollectionsAsync({projectId}) - error loading collections: {response.ErrorMessage} ({response.StatusCode}");
                }
                collections.AddRange(response.Items);
            }
            catch when (_disposed)
            {
                // reconnect issue in Direct mode - return empty list, to invoke connection reset in UI
            }
            return collections;
        }

        public async Task<IProject<string>[]> GetProjectsAsync()
        {
            // Passes straight through to the connector with no disposed check and no exception
            // filter, so errors reach the caller.
            return await _apiConnector.GetProjectsAsync(CancellationToken.None);
        }

        public async Task<List<string>> GetSpacesAsync(string projectId)
        {
            var spaces = new List<string>();
            if (_disposed)
            {
                return spaces;
            }

            try
            {
                var cancellationToken = default(CancellationToken);
                var response = await _polarionRestApiClient.GetDocumentSpacesByProjectAsync(projectId, cancellationToken);
                // The blank first entry is added only on success. A failed response returns an
                // empty list, not a list holding just the blank entry.
                if (response.IsSuccess)
                {
                    spaces.Insert(0, EMPTY_ITEM);
                    spaces.AddRange(response.Items);
                }
            }
            catch when (_disposed)
            {
                // reconnect issue in Direct mode - return empty list, to invoke connection reset in UI
            }
            return spaces;
        }
    }
}
