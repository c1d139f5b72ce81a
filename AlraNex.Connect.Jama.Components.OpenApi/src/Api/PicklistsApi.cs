/*
 * Reads three paged lists over GET. Each public method passes an operation name, a path template
 * and its path values to GetListAsync. GetListAsync builds headers, query and authorization from
 * Configuration and sends the call through Configuration.ApiClient. The constructor merges the
 * given configuration over Client.Configuration.Default and installs DefaultExceptionFactory, so a
 * status of 400 or more, or 0, is thrown as an ApiException instead of being returned as data.
 * Only the deserialized body reaches the caller; the status code is only logged.
 */
using AlraNex.Connect.Common.Authentication.Api;
using AlraNex.Connect.Jama.Components.OpenApi.Client;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using RestSharp;

namespace AlraNex.Connect.Jama.Components.OpenApi.Api
{
    /// <summary>
    /// Pick lists and their options (GET /picklists, /picklists/{picklistId}/options) and the
    /// relationship types (GET /relationshiptypes), paged with startAt / maxResults.
    /// </summary>
    public class PicklistsApi : IApiAccessor
    {
        /// <summary>
        /// Shared by all instances; only the numeric status code of each call is written to it, and
        /// only at debug level.
        /// </summary>
        private static readonly NLog.Logger _apiLogger = NLog.LogManager.GetLogger(ApiClient.EXTENDED_API_LOGGER_NAME);
        /// <summary>
        /// Placeholder that reports no error; the constructor replaces it.
        /// </summary>
        private ExceptionFactory _exceptionFactory = (name, response) => null;

        public PicklistsApi(IOpenApiConfiguration configuration = null)
        {
            ArgumentNullException.ThrowIfNull(configuration, nameof(configuration));
            // The merge returns a new Configuration filled from both sources, with its own header
            // dictionary, so later changes to the passed object are not seen here.
            Configuration = Client.Configuration.MergeConfigurationsOpenApi(Client.Configuration.Default, configuration);
            ExceptionFactory = Client.Configuration.DefaultExceptionFactory;
        }

        public Configuration Configuration { get; set; }

        public ExceptionFactory ExceptionFactory
        {
            get
            {
                // A combined delegate would give back only its last handler's exception, so a
                // factory with more than one target is refused when it is read.
                if (_exceptionFactory != null && _exceptionFactory.GetInvocationList().Length > 1)
                    throw new InvalidOperationException("Multicast delegate for ExceptionFactory is unsupported.");
                return _exceptionFactory;
            }
            set { _exceptionFactory = value; }
        }

        public System.Threading.Tasks.Task<PickListDataListWrapper> GetPickListsAsync(int? startAt = default, int? maxResults = default, System.Threading.CancellationToken cancellationToken = default) =>
            GetListAsync<PickListDataListWrapper>("GetPickLists", "/picklists", new Dictionary<string, string>(), startAt, maxResults, cancellationToken);

        /// <summary>
        /// ParameterToString formats the id in invariant culture, and CallApiAsync escapes it into
        /// the {picklistId} placeholder, so 12 gives /picklists/12/options.
        /// </summary>
        public System.Threading.Tasks.Task<PickListOptionDataListWrapper> GetPickListOptionsAsync(int picklistId, int? startAt = default, int? maxResults = default, System.Threading.CancellationToken cancellationToken = default) =>
            GetListAsync<PickListOptionDataListWrapper>("GetPickListOptions", "/picklists/{picklistId}/options",
                new Dictionary<string, string> { ["picklistId"] = Configuration.ApiClient.ParameterToString(picklistId) }, startAt, maxResults, cancellationToken);

        public System.Threading.Tasks.Task<RelationshipTypeDataListWrapper> GetRelationshipTypesAsync(int? startAt = default, int? maxResults = default, System.Threading.CancellationToken cancellationToken = default) =>
            GetListAsync<RelationshipTypeDataListWrapper>("GetRelationshipTypes", "/relationshiptypes", new Dictionary<string, string>(), startAt, maxResults, cancellationToken);

        private async System.Threading.Tasks.Task<T> GetListAsync<T>(string operation, string path, Dictionary<string, string> pathParams, int? startAt, int? maxResults, System.Threading.CancellationToken cancellationToken)
        {
            var queryParams = new List<KeyValuePair<string, string>>();
            // Copied so the Accept and Authorization entries added below stay out of the
            // configuration's default headers.
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            string accept = Configuration.ApiClient.SelectHeaderAccept(new[] { "application/json" });
            if (accept != null)
                headerParams.Add("Accept", accept);
            // A null value leaves the parameter out. With an empty collection format each value
            // gives one pair, e.g. startAt 40 becomes startAt=40.
            if (startAt != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "startAt", startAt));
            if (maxResults != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "maxResults", maxResults));
            // Basic is sent when either part is set, e.g. user u with no password encodes u: in
            // Base64.
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
                headerParams["Authorization"] = "Basic " + ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            // Assigned after Basic, so a non-empty token replaces it; both also overwrite any
            // Authorization entry taken from DefaultHeader.
            if (!String.IsNullOrEmpty(Configuration.AccessToken))
                headerParams["Authorization"] = "Bearer " + Configuration.AccessToken;

            // An empty content-type list gives null, and no body is passed.
            var response = await Configuration.ApiClient.CallApiAsync<T>(path, Method.Get, queryParams, null, headerParams, new Dictionary<string, string>(),
                new Dictionary<string, FileParameter>(), pathParams, Configuration.ApiClient.SelectHeaderContentType(new string[] { }), cancellationToken);
            if (_apiLogger.IsDebugEnabled)
                _apiLogger.Debug($"[OpenApi] Api-StatusCode: {(int)response.StatusCode}");
            Exception exception = ExceptionFactory?.Invoke(operation, response);
            if (exception != null) throw exception;
            // Stays null when the answer body was blank, since CallApiAsync deserializes only
            // non-blank successful answers.
            return response.Data;
        }
    }
}
