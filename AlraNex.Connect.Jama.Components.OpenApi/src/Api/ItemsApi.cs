using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using RestSharp;
using AlraNex.Connect.Jama.Components.OpenApi.Client;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using MelteBex.Components.Jama.OpenApi.Model;
using AlraNex.Connect.Common.Authentication.Api;

namespace AlraNex.Connect.Jama.Components.OpenApi.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public class ItemsApi : IItemsApi, AlraNex.Connect.Jama.Components.OpenApi.Client.IApiAccessor
    {
        /// <summary>
        /// This starts as a factory that never yields an exception, so the field is non-null before
        /// the constructor body runs. The constructor then replaces it with
        /// Configuration.DefaultExceptionFactory.
        /// </summary>
        private AlraNex.Connect.Jama.Components.OpenApi.Client.ExceptionFactory _exceptionFactory = (name, response) => null;
        /// <summary>
        /// One static logger serves all instances. It is fetched under the same name ApiClient
        /// exposes for extended logging, so one logging rule controls the debug output of GetItem2
        /// and GetItems. It is only used behind IsDebugEnabled checks.
        /// </summary>
        private static readonly NLog.Logger _apiLogger = NLog.LogManager.GetLogger(AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.EXTENDED_API_LOGGER_NAME);

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemsApi"/> class.
        /// </summary>
        public ItemsApi(IOpenApiConfiguration configuration = null)
        {
            // The parameter defaults to null, but a configuration must still be supplied. Calling
            // the constructor without an argument throws ArgumentNullException here, before any
            // merge.
            ArgumentNullException.ThrowIfNull(configuration, nameof(configuration));
            // The caller's configuration is merged over Configuration.Default rather than used
            // alone, so settings it leaves unset fall back to the default. Every request method
            // reads the result at call time for headers, credentials and the ApiClient.
            this.Configuration = AlraNex.Connect.Jama.Components.OpenApi.Client.Configuration.MergeConfigurationsOpenApi(
                AlraNex.Connect.Jama.Components.OpenApi.Client.Configuration.Default,
                configuration);
            // This is set after the merge and discards the lambda from the field initializer.
            // Callers can still replace or clear it through the ExceptionFactory property after
            // construction.
            this.ExceptionFactory = AlraNex.Connect.Jama.Components.OpenApi.Client.Configuration.DefaultExceptionFactory;
        }

        /// <summary>
        /// Gets or sets the configuration object
        /// </summary>
        /// <value>An instance of the Configuration</value>
        public AlraNex.Connect.Jama.Components.OpenApi.Client.Configuration Configuration { get; set; }

        /// <summary>
        /// Provides a factory method hook for the creation of exceptions.
        /// </summary>
        public AlraNex.Connect.Jama.Components.OpenApi.Client.ExceptionFactory ExceptionFactory
        {
            // Every request method reads this getter after its HTTP call has completed. A
            // multicast factory therefore makes each call throw InvalidOperationException after
            // the request has already reached the server.
            get
            {
                // Invoking a combined delegate returns only the last delegate's result, so with
                // two factories the earlier ones' exceptions would be lost. Any invocation list
                // longer than one is rejected. A null field skips the check and is returned as
                // null.
                if (_exceptionFactory != null && _exceptionFactory.GetInvocationList().Length > 1)
                {
                    throw new InvalidOperationException("Multicast delegate for ExceptionFactory is unsupported.");
                }
                return _exceptionFactory;
            }
            // Nothing is checked on set. A multicast value is accepted here and only rejected when
            // the getter is read. Null is accepted and turns off raising exceptions from responses
            // in every method.
            set { _exceptionFactory = value; }
        }

        /// <summary>
        /// Add attachment to item Associate an existing attachment, hosted on Jama or another server to the specified item. 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="body">Attach Item Request Parameters.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="CreatedResponse"/></returns>
        public async System.Threading.Tasks.Task<CreatedResponse> AddAttachmentToItemAsync(int id, RequestItemAttachment body, System.Threading.CancellationToken cancellationToken = default)
        {
            // Only the deserialized body is returned; the status code is discarded. If the
            // exception factory lets a failed response through, this returns whatever Data holds,
            // which can be null.
            return (await AddAttachmentToItemWithHttpInfoAsync(id, body, cancellationToken)).Data;
        }

        /// <summary>
        /// Add attachment to item Associate an existing attachment, hosted on Jama or another server to the specified item. 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="body">Attach Item Request Parameters.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="CreatedResponse"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<CreatedResponse>> AddAttachmentToItemWithHttpInfoAsync(int id, RequestItemAttachment body, System.Threading.CancellationToken cancellationToken = default)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException(400, "Missing required parameter 'body' when calling ItemsApi->AddAttachmentToItem");

            // This method is reached only with a non-null body; a null body has already thrown
            // ApiException with code 400 locally, without contacting the server. The "{id}"
            // placeholder is filled from localVarPathParams.
            var localVarPath = "/items/{id}/attachments";
            // These are keyed by placeholder name, so each key must match a "{...}" segment of
            // localVarPath.
            var localVarPathParams = new Dictionary<string, string>();
            // This is a list rather than a dictionary, so one name may appear several times.
            // Collection parameters rely on that.
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            // DefaultHeader is copied into a fresh dictionary, so headers added for this one
            // request never change the shared configuration. Accept and the date header are later
            // added with Add, so DefaultHeader must not already hold those keys, or Add throws
            // ArgumentException.
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            // No endpoint in this class sends form fields; the empty dictionary is still required
            // by CallApiAsync's signature.
            var localVarFormParams = new Dictionary<string, string>();
            // The same applies to files: this stays empty and is passed through positionally.
            var localVarFileParams = new Dictionary<string, FileParameter>();
            // This stays null unless a body is assigned below. For methods without a body, null is
            // what reaches CallApiAsync.
            object localVarPostBody = null;

            // JSON is the only content type offered, matching the serialized model below.
            string[] _contentTypes = new string[] {
                "application/json"
            };
            // The chosen content type goes to CallApiAsync together with the body. It describes
            // the serialized JSON text, not the model object.
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            // SelectHeaderAccept receives the single JSON option. It may still return null, which
            // the next line handles.
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            // A null result sends no Accept header at all, rather than an empty one.
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            // The key "id" is matched against the "{id}" placeholder in localVarPath, so renaming
            // either one requires renaming the other.
            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter

            // A model instance takes the serialize branch. The else branch would pass a raw byte
            // array through untouched.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                // Serialize turns the attachment request into the JSON text used as the POST body.
                localVarPostBody = this.Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                // The Basic value is the Base64 form of "Username:Password". For example, Username
                // "u" and Password "p" join to "u:p", which is sent as "Basic dTpw". A null part
                // concatenates as empty, so Username "u" with no password encodes "u:". The
                // indexer replaces any Authorization entry copied from DefaultHeader.
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                // This runs after the Basic branch, so when both credentials and an access token
                // are configured, the bearer token wins and the Basic header is overwritten. With
                // neither set, the only Authorization value sent is one already present in
                // DefaultHeader.
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // This is the HTTP call. The arguments are positional, so the query, header, form,
            // file and path collections must stay in this order. The cancellation token is
            // forwarded to ApiClient.
            RestResponse<CreatedResponse> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<CreatedResponse>(localVarPath,
                Method.Post, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            // When no HTTP response arrived, for example on a connection failure, RestSharp
            // reports status 0. A 0 here therefore means transport failure, not a server status.
            int localVarStatusCode = (int)localVarResponse.StatusCode;

            // The factory decides what counts as a failure. When it returns null, the response is
            // treated as a success whatever its status code. When ExceptionFactory is null, no
            // response ever raises.
            if (ExceptionFactory != null)
            {
                // The operation name identifies the call inside the factory and in the exception
                // it builds, so keep it in step with the method name.
                Exception _exception = ExceptionFactory("AddAttachmentToItem", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Response headers are not carried over (null is passed). Callers of this variant see
            // only the status code and Data, which is null when the body did not deserialize into
            // CreatedResponse.
            return new ApiResponse<CreatedResponse>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Adding an item Takes in an item fill in the parent item  and/or selected item types and returns an item that has been added to Jama.  Equivalent to the Link, unidirectional, and bi-directional tests.  Use a GET request to http://{hostname}:{port}/rest/latest/item-types (LINK PLACEHOLDER) to view the list of item types.  Use a GET request to http://{hostname}:{port}/rest/latest/items/physical (LINK PLACEHOLDER) to view the list of abstract item types and their allowable child types.  Use a GET request to http://{hostname}:{port}/rest/latest/items/{id}/ancestors to view the ancestors for an item. The system template and triggers for the root level types of the project, set in project settings, must complete successfully before Items can be happily created at the root level and subsequent tiers. They must be of allowable, abstract item types in Jama before the system successfully processes the request. 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">New Item and system template request params</param>
        /// <param name="setGlobalIdManually">Controls the use of Global ID when a GlobalID value is specified</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="CreatedResponse"/></returns>
        public async System.Threading.Tasks.Task<CreatedResponse> AddItemAsync(RequestItem body, bool? setGlobalIdManually = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // This is a thin wrapper that keeps only Data. Use AddItemWithHttpInfoAsync when the
            // status code matters.
            return (await AddItemWithHttpInfoAsync(body, setGlobalIdManually, xJamaDateFieldsWithTime, cancellationToken)).Data;
        }

        /// <summary>
        /// Adding an item Takes in an item fill in the parent item  and/or selected item types and returns an item that has been added to Jama.  Equivalent to the Link, unidirectional, and bi-directional tests.  Use a GET request to http://{hostname}:{port}/rest/latest/item-types (LINK PLACEHOLDER) to view the list of item types.  Use a GET request to http://{hostname}:{port}/rest/latest/items/physical (LINK PLACEHOLDER) to view the list of abstract item types and their allowable child types.  Use a GET request to http://{hostname}:{port}/rest/latest/items/{id}/ancestors to view the ancestors for an item. The system template and triggers for the root level types of the project, set in project settings, must complete successfully before Items can be happily created at the root level and subsequent tiers. They must be of allowable, abstract item types in Jama before the system successfully processes the request. 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">New Item and system template request params</param>
        /// <param name="setGlobalIdManually">Controls the use of Global ID when a GlobalID value is specified</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="CreatedResponse"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<CreatedResponse>> AddItemWithHttpInfoAsync(RequestItem body, bool? setGlobalIdManually = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException(400, "Missing required parameter 'body' when calling ItemsApi->AddItem");

            // POST to the collection path. The same "/items" path serves GetItems (GET) and
            // PatchItems (PATCH), so only the HTTP method tells them apart.
            var localVarPath = "/items";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
                "application/json"
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            // A null setGlobalIdManually is left out of the query entirely, rather than sent as
            // false.
            if (setGlobalIdManually != null)
            {
                // The empty collection format yields a single name=value pair for this scalar
                // bool.
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "setGlobalIdManually", setGlobalIdManually));
            }
            // The date flag travels as a request header, not a query parameter. A null value sends
            // no header.
            if (xJamaDateFieldsWithTime != null)
            {
                // This uses Add, so a date header already present in DefaultHeader makes this line
                // throw.
                localVarHeaderParams.Add("x-jama-date-fields-with-time", this.Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime));
            }

            // After the null check above, the RequestItem is always serialized to JSON here.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = this.Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                // Basic authentication is used only when a username or password is set, and a
                // bearer token assigned below replaces it.
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // POST with the serialized RequestItem as the body. setGlobalIdManually is the only
            // query parameter this call can carry.
            RestResponse<CreatedResponse> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<CreatedResponse>(localVarPath,
                Method.Post, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // A failing response raises here, tagged "AddItem", before any result object is
                // built.
                Exception _exception = ExceptionFactory("AddItem", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Headers are dropped. Data holds the CreatedResponse when the body deserialized,
            // otherwise null.
            return new ApiResponse<CreatedResponse>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Add a relationship Add a &#x60;relationship/association&#x60; to the specified item with another item.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="body">New Association request params.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="CreatedResponse"/></returns>
        public async System.Threading.Tasks.Task<CreatedResponse> AddItemLinkAsync(int id, RequestLink body, System.Threading.CancellationToken cancellationToken = default)
        {
            // Only the CreatedResponse body is returned; the status code is lost.
            return (await AddItemLinkWithHttpInfoAsync(id, body, cancellationToken)).Data;
        }

        /// <summary>
        /// Add a relationship Add a &#x60;relationship/association&#x60; to the specified item with another item.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="body">New Association request params.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="CreatedResponse"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<CreatedResponse>> AddItemLinkWithHttpInfoAsync(int id, RequestLink body, System.Threading.CancellationToken cancellationToken = default)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException(400, "Missing required parameter 'body' when calling ItemsApi->AddItemLink");

            // "{id}" is the item the relationship starts from; the other item is described in the
            // RequestLink body. The same path with GET lists links in GetItemLinks.
            var localVarPath = "/items/{id}/links";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
                "application/json"
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            // Only "{id}" is a path parameter here; no link id exists yet because this call
            // creates one.
            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter

            if (body != null && body.GetType() != typeof(byte[]))
            {
                // The RequestLink is serialized to JSON as the POST body.
                localVarPostBody = this.Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // POST creates the relationship. Nothing is added to the query string.
            RestResponse<CreatedResponse> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<CreatedResponse>(localVarPath,
                Method.Post, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Raised exceptions carry the name "AddItemLink".
                Exception _exception = ExceptionFactory("AddItemLink", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // The created link's response is returned with null headers.
            return new ApiResponse<CreatedResponse>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Delete an item Delete an item from the workspace.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="AbstractRestResponse"/></returns>
        public async System.Threading.Tasks.Task<AbstractRestResponse> DeleteItemAsync(int id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Returns only the AbstractRestResponse body, so a caller cannot tell success from
            // failure here unless the exception factory raises.
            return (await DeleteItemWithHttpInfoAsync(id, cancellationToken)).Data;
        }

        /// <summary>
        /// Delete an item Delete an item from the workspace.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="AbstractRestResponse"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<AbstractRestResponse>> DeleteItemWithHttpInfoAsync(int id, System.Threading.CancellationToken cancellationToken = default)
        {
            // This is the same path used by GetItem2, PutItem and PatchItem. Only Method.Delete
            // below makes this call destructive.
            var localVarPath = "/items/{id}";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            // DELETE sends no body, so this stays null all the way to CallApiAsync.
            object localVarPostBody = null;

            // No content type is offered because the request carries no body.
            string[] _contentTypes = new string[] {
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            // The item id is the only parameter of the delete.
            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // DELETE with a null body and no query parameters.
            RestResponse<AbstractRestResponse> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<AbstractRestResponse>(localVarPath,
                Method.Delete, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "DeleteItem" before the result is built.
                Exception _exception = ExceptionFactory("DeleteItem", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // The status code is kept here, unlike in DeleteItemAsync.
            return new ApiResponse<AbstractRestResponse>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Delete a relationship Delete a relationship/association.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="linkId">Unique ID of the link.</param>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="AbstractRestResponse"/></returns>
        public async System.Threading.Tasks.Task<AbstractRestResponse> DeleteItemLinkAsync(int linkId, int id, System.Threading.CancellationToken cancellationToken = default)
        {
            // The parameter order is linkId, then id, which is the reverse of the path order.
            // Swapping two ints compiles silently and targets the wrong link.
            return (await DeleteItemLinkWithHttpInfoAsync(linkId, id, cancellationToken)).Data;
        }

        /// <summary>
        /// Delete a relationship Delete a relationship/association.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="linkId">Unique ID of the link.</param>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="AbstractRestResponse"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<AbstractRestResponse>> DeleteItemLinkWithHttpInfoAsync(int linkId, int id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Both placeholders are filled by key, so the order of the two Add calls below does
            // not matter.
            var localVarPath = "/items/{id}/links/{linkId}";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            // Fills "{linkId}", the relationship to remove.
            localVarPathParams.Add("linkId", this.Configuration.ApiClient.ParameterToString(linkId)); // path parameter
            // Fills "{id}", the item that owns the relationship.
            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // DELETE with no body and no query string.
            RestResponse<AbstractRestResponse> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<AbstractRestResponse>(localVarPath,
                Method.Delete, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "DeleteItemLink".
                Exception _exception = ExceptionFactory("DeleteItemLink", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Headers are dropped, as in every method of this class.
            return new ApiResponse<AbstractRestResponse>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Duplicate an item Duplicate an existing item, including its descendants.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="body">optional (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="CreatedResponse"/></returns>
        public async System.Threading.Tasks.Task<CreatedResponse> DuplicateItemAsync(int id, DuplicateConfig body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // The body is optional. Passing none duplicates with whatever the server does by
            // default.
            return (await DuplicateItemWithHttpInfoAsync(id, body, cancellationToken)).Data;
        }

        /// <summary>
        /// Duplicate an item Duplicate an existing item, including its descendants.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="body">optional (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="CreatedResponse"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<CreatedResponse>> DuplicateItemWithHttpInfoAsync(int id, DuplicateConfig body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // POST to the item's duplicate path. The source item is given only by "{id}".
            var localVarPath = "/items/{id}/duplicate";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
                "application/json"
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            // As elsewhere, a null result from SelectHeaderAccept leaves Accept unset.
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter

            // This body is optional and not checked for null. A null DuplicateConfig falls into
            // the else branch.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = this.Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                // This branch is reached for a null DuplicateConfig, not only for byte arrays, so
                // CallApiAsync receives null as the body.
                localVarPostBody = body; // byte array
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // POST, with or without a JSON body depending on whether a DuplicateConfig was given.
            RestResponse<CreatedResponse> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<CreatedResponse>(localVarPath,
                Method.Post, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "DuplicateItem".
                Exception _exception = ExceptionFactory("DuplicateItem", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // The CreatedResponse for the copy is returned with the status code and null headers.
            return new ApiResponse<CreatedResponse>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Execute a Workflow Transition on an item Trigger an item to be moved immediately through the specified workflow transition using the Transition ID. The workflow transition ID and name can be found through the workflow ordinality configuration. 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="body">Workflow transition on an item request parameters</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="CreatedResponse"/></returns>
        public async System.Threading.Tasks.Task<CreatedResponse> ExecuteTransitionAsync(int id, RequestTransition body, System.Threading.CancellationToken cancellationToken = default)
        {
            // Only the CreatedResponse body is returned.
            return (await ExecuteTransitionWithHttpInfoAsync(id, body, cancellationToken)).Data;
        }

        /// <summary>
        /// Execute a Workflow Transition on an item Trigger an item to be moved immediately through the specified workflow transition using the Transition ID. The workflow transition ID and name can be found through the workflow ordinality configuration. 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="body">Workflow transition on an item request parameters</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="CreatedResponse"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<CreatedResponse>> ExecuteTransitionWithHttpInfoAsync(int id, RequestTransition body, System.Threading.CancellationToken cancellationToken = default)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException(400, "Missing required parameter 'body' when calling ItemsApi->ExecuteTransition");

            // POST to the item's workflow transition path. Which transition to run is carried in
            // the body, not the URL.
            var localVarPath = "/items/{id}/workflowtransitions";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
                "application/json"
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            // "{id}" selects the item to move through the transition.
            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter

            if (body != null && body.GetType() != typeof(byte[]))
            {
                // The RequestTransition is serialized to JSON as the POST body.
                localVarPostBody = this.Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // POST with the serialized transition request and no query parameters.
            RestResponse<CreatedResponse> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<CreatedResponse>(localVarPath,
                Method.Post, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "ExecuteTransition".
                Exception _exception = ExceptionFactory("ExecuteTransition", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Returns the status code and CreatedResponse, with null headers.
            return new ApiResponse<CreatedResponse>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Get an item&#x27;s attachments Retrieve the list of attachments that have been associated with a particular item.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="startAt">The offset index of the first resource to return for a paginated response. (optional, default to 0)</param>
        /// <param name="maxResults">Limits the number of results per page.  The default page size is determined by the system configuration. (optional, default to 20)</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="AttachmentDataListWrapper"/></returns>
        public async System.Threading.Tasks.Task<AttachmentDataListWrapper> GetAttachmentsAsync(int id, int? startAt = default, int? maxResults = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Only one page is returned. Callers must advance startAt themselves to read further
            // pages.
            return (await GetAttachmentsWithHttpInfoAsync(id, startAt, maxResults, include, xJamaDateFieldsWithTime, cancellationToken)).Data;
        }

        /// <summary>
        /// Get an item&#x27;s attachments Retrieve the list of attachments that have been associated with a particular item.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="startAt">The offset index of the first resource to return for a paginated response. (optional, default to 0)</param>
        /// <param name="maxResults">Limits the number of results per page.  The default page size is determined by the system configuration. (optional, default to 20)</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="AttachmentDataListWrapper"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<AttachmentDataListWrapper>> GetAttachmentsWithHttpInfoAsync(int id, int? startAt = default, int? maxResults = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // GET of the item's attachments. The same path with POST associates an attachment in
            // AddAttachmentToItem.
            var localVarPath = "/items/{id}/attachments";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
            };
            // With an empty list, no content type is chosen for the body, since a GET carries
            // none.
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter
            // A null startAt is omitted from the query. Paging is offset-based: startAt 40 with
            // maxResults 20 asks for results 40 to 59 (0-based), which is the third page of 20.
            if (startAt != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "startAt", startAt));
            }
            // A null maxResults is omitted, leaving the page size to the server.
            if (maxResults != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "maxResults", maxResults));
            }
            // Only null skips include. An empty list is still handed to ParameterToKeyValuePairs.
            if (include != null)
            {
                // The "multi" format repeats the name once per element, so ["a","b"] becomes
                // include=a&include=b.
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include));
            }
            // Null means no date header; false and true are both sent explicitly.
            if (xJamaDateFieldsWithTime != null)
            {
                localVarHeaderParams.Add("x-jama-date-fields-with-time", this.Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime));
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // GET with query paging and no body.
            RestResponse<AttachmentDataListWrapper> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<AttachmentDataListWrapper>(localVarPath,
                Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "GetAttachments".
                Exception _exception = ExceptionFactory("GetAttachments", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Data holds the attachment list page, or null if it did not deserialize.
            return new ApiResponse<AttachmentDataListWrapper>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Get Child Items of an Item Returns a list of child items. These are order based on creation datetime descending. 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="startAt">The offset index of the first resource to return for a paginated response. (optional, default to 0)</param>
        /// <param name="maxResults">Limits the number of results per page.  The default page size is determined by the system configuration. (optional, default to 20)</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="ItemDataListWrapper"/></returns>
        public async System.Threading.Tasks.Task<ItemDataListWrapper> GetChildItemsAsync(int id, int? startAt = default, int? maxResults = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Returns a single page of child items; startAt and maxResults control which one.
            return (await GetChildItemsWithHttpInfoAsync(id, startAt, maxResults, include, xJamaDateFieldsWithTime, cancellationToken)).Data;
        }

        /// <summary>
        /// Get Child Items of an Item Returns a list of child items. These are order based on creation datetime descending. 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="startAt">The offset index of the first resource to return for a paginated response. (optional, default to 0)</param>
        /// <param name="maxResults">Limits the number of results per page.  The default page size is determined by the system configuration. (optional, default to 20)</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="ItemDataListWrapper"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<ItemDataListWrapper>> GetChildItemsWithHttpInfoAsync(int id, int? startAt = default, int? maxResults = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // GET of the children of "{id}".
            var localVarPath = "/items/{id}/children";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
            };
            // A GET sends no body, so no content type is offered.
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter
            // Offset paging: with startAt 0 and maxResults 20, the first 20 children are returned.
            if (startAt != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "startAt", startAt));
            }
            // A null page size is left out of the query.
            if (maxResults != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "maxResults", maxResults));
            }
            if (include != null)
            {
                // "multi" repeats include once per list element.
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include));
            }
            if (xJamaDateFieldsWithTime != null)
            {
                // This is added with Add, so DefaultHeader must not already carry the date header.
                localVarHeaderParams.Add("x-jama-date-fields-with-time", this.Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime));
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // GET with paging query parameters only.
            RestResponse<ItemDataListWrapper> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<ItemDataListWrapper>(localVarPath,
                Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "GetChildItems".
                Exception _exception = ExceptionFactory("GetChildItems", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Returns the child page with the status code and null headers.
            return new ApiResponse<ItemDataListWrapper>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        ///  Get a list of downstream-related Items Returns a list of items that are downstream of someone else.  Example: &#x27;Feature 1.1&#x27; is downstream related to &#x27;Functional Requirement 1&#x27; if &#x27;Functional Requirement 1&#x27; has a relationship to &#x27;Feature 1.1&#x27;  In Relationship terms, the CHILD of a Relationship. 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="startAt">The offset index of the first resource to return for a paginated response. (optional, default to 0)</param>
        /// <param name="maxResults">Limits the number of results per page.  The default page size is determined by the system configuration. (optional, default to 20)</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="ItemDataListWrapper"/></returns>
        public async System.Threading.Tasks.Task<ItemDataListWrapper> GetDownstreamRelatedAsync(int id, int? startAt = default, int? maxResults = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // One page of downstream-related items; further pages need another call with a higher
            // startAt.
            return (await GetDownstreamRelatedWithHttpInfoAsync(id, startAt, maxResults, include, xJamaDateFieldsWithTime, cancellationToken)).Data;
        }

        /// <summary>
        ///  Get a list of downstream-related Items Returns a list of items that are downstream of someone else.  Example: &#x27;Feature 1.1&#x27; is downstream related to &#x27;Functional Requirement 1&#x27; if &#x27;Functional Requirement 1&#x27; has a relationship to &#x27;Feature 1.1&#x27;  In Relationship terms, the CHILD of a Relationship. 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="startAt">The offset index of the first resource to return for a paginated response. (optional, default to 0)</param>
        /// <param name="maxResults">Limits the number of results per page.  The default page size is determined by the system configuration. (optional, default to 20)</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="ItemDataListWrapper"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<ItemDataListWrapper>> GetDownstreamRelatedWithHttpInfoAsync(int id, int? startAt = default, int? maxResults = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Lists related items, not relationship records. GetDownstreamRelationships uses a
            // different path for those.
            var localVarPath = "/items/{id}/downstreamrelated";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter
            // An unset startAt is omitted from the query.
            if (startAt != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "startAt", startAt));
            }
            // An unset maxResults is omitted from the query.
            if (maxResults != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "maxResults", maxResults));
            }
            if (include != null)
            {
                // Each include entry becomes its own include pair.
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include));
            }
            if (xJamaDateFieldsWithTime != null)
            {
                localVarHeaderParams.Add("x-jama-date-fields-with-time", this.Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime));
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // GET, deserialized into ItemDataListWrapper.
            RestResponse<ItemDataListWrapper> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<ItemDataListWrapper>(localVarPath,
                Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "GetDownstreamRelated".
                Exception _exception = ExceptionFactory("GetDownstreamRelated", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Headers are not exposed to the caller.
            return new ApiResponse<ItemDataListWrapper>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        ///  Get a list of downstream relationships Gets a list of all the outbound relationships, or associations, from a given item. 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="startAt">The offset index of the first resource to return for a paginated response. (optional, default to 0)</param>
        /// <param name="maxResults">Limits the number of results per page.  The default page size is determined by the system configuration. (optional, default to 20)</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="RelationshipDataListWrapper"/></returns>
        public async System.Threading.Tasks.Task<RelationshipDataListWrapper> GetDownstreamRelationshipsAsync(int id, int? startAt = default, int? maxResults = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // One page of outbound relationship records.
            return (await GetDownstreamRelationshipsWithHttpInfoAsync(id, startAt, maxResults, include, xJamaDateFieldsWithTime, cancellationToken)).Data;
        }

        /// <summary>
        ///  Get a list of downstream relationships Gets a list of all the outbound relationships, or associations, from a given item. 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="startAt">The offset index of the first resource to return for a paginated response. (optional, default to 0)</param>
        /// <param name="maxResults">Limits the number of results per page.  The default page size is determined by the system configuration. (optional, default to 20)</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="RelationshipDataListWrapper"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<RelationshipDataListWrapper>> GetDownstreamRelationshipsWithHttpInfoAsync(int id, int? startAt = default, int? maxResults = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Returns relationship records; compare GetDownstreamRelated, which returns the items
            // at the other end.
            var localVarPath = "/items/{id}/downstreamrelationships";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter
            // startAt is an offset, not a page number: startAt 20 with maxResults 10 starts at the
            // 21st record.
            if (startAt != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "startAt", startAt));
            }
            if (maxResults != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "maxResults", maxResults));
            }
            if (include != null)
            {
                // "multi" format, so include is repeated per element.
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include));
            }
            if (xJamaDateFieldsWithTime != null)
            {
                localVarHeaderParams.Add("x-jama-date-fields-with-time", this.Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime));
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // GET, deserialized into RelationshipDataListWrapper.
            RestResponse<RelationshipDataListWrapper> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<RelationshipDataListWrapper>(localVarPath,
                Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "GetDownstreamRelationships".
                Exception _exception = ExceptionFactory("GetDownstreamRelationships", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Returns the status code and relationship page.
            return new ApiResponse<RelationshipDataListWrapper>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Get an item Returns an item for the given itemId
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="ItemDataWrapper"/></returns>
        public async System.Threading.Tasks.Task<ItemDataWrapper> GetItem2Async(int id, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Returns only the item wrapper. A response the factory lets through may leave it
            // null.
            return (await GetItem2WithHttpInfoAsync(id, include, xJamaDateFieldsWithTime, cancellationToken)).Data;
        }

        /// <summary>
        /// Get an item Returns an item for the given itemId
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="ItemDataWrapper"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<ItemDataWrapper>> GetItem2WithHttpInfoAsync(int id, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // GET on the single-item path shared with PutItem, PatchItem and DeleteItem.
            var localVarPath = "/items/{id}";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter
            // include is the only query parameter this call can send.
            if (include != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include));
            }
            if (xJamaDateFieldsWithTime != null)
            {
                // The date flag goes in a header, added with Add like in every other method.
                localVarHeaderParams.Add("x-jama-date-fields-with-time", this.Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime));
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // GET of one item, deserialized into ItemDataWrapper.
            RestResponse<ItemDataWrapper> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<ItemDataWrapper>(localVarPath,
                Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            // The status code is taken before the factory runs, so the debug line below logs
            // failures too.
            int statusCode = (int)localVarResponse.StatusCode;
            // The guard matters more for the result log below, which serializes the whole
            // response. With debug off, nothing is formatted or serialized.
            if (_apiLogger.IsDebugEnabled)
            {
                // This logs only the numeric status. A 0 points to a transport failure rather than
                // a server answer.
                _apiLogger.Debug($"[OpenApi] Api-StatusCode: {statusCode}");
            }

            // This is declared ahead of the factory check so it is only assigned once the response
            // has been accepted.
            ApiResponse<ItemDataWrapper> apiResult;
            if (ExceptionFactory != null)
            {
                // If the factory throws here, the status code has already been logged but the
                // result log below is skipped.
                Exception _exception = ExceptionFactory("GetItem2", localVarResponse);
                if (_exception != null) throw _exception;
            }
            // This is reached only when the factory returned null or is unset. Headers are dropped
            // as elsewhere.
            apiResult = new ApiResponse<ItemDataWrapper>(statusCode, null, localVarResponse.Data);
            // The check is repeated so that JSON serialization of the result is skipped entirely
            // when debug is off.
            if (_apiLogger.IsDebugEnabled)
            {
                // This serializes the entire ApiResponse, including the full item payload, on
                // every call while debug is on. It is reached only after the exception factory has
                // let the response through.
                _apiLogger.Debug("[OpenAPI] ApiResult: " + Newtonsoft.Json.JsonConvert.SerializeObject(apiResult, Newtonsoft.Json.Formatting.None));
            }
            // Returns the same object that was logged.
            return apiResult;
        }

        /// <summary>
        /// Get an item&#x27;s comments Retrieve the list of comments for a given item.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="startAt">The offset index of the first resource to return for a paginated response. (optional, default to 0)</param>
        /// <param name="maxResults">Limits the number of results per page.  The default page size is determined by the system configuration. (optional, default to 20)</param>
        /// <param name="rootCommentsOnly"> (optional, default to false)</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="CommentDataListWrapper"/></returns>
        public async System.Threading.Tasks.Task<CommentDataListWrapper> GetItemComments1Async(int id, int? startAt = default, int? maxResults = default, bool? rootCommentsOnly = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // One page of comments, returned as CommentDataListWrapper.
            return (await GetItemComments1WithHttpInfoAsync(id, startAt, maxResults, rootCommentsOnly, include, xJamaDateFieldsWithTime, cancellationToken)).Data;
        }

        /// <summary>
        /// Get an item&#x27;s comments Retrieve the list of comments for a given item.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="startAt">The offset index of the first resource to return for a paginated response. (optional, default to 0)</param>
        /// <param name="maxResults">Limits the number of results per page.  The default page size is determined by the system configuration. (optional, default to 20)</param>
        /// <param name="rootCommentsOnly"> (optional, default to false)</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="CommentDataListWrapper"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<CommentDataListWrapper>> GetItemComments1WithHttpInfoAsync(int id, int? startAt = default, int? maxResults = default, bool? rootCommentsOnly = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // GET of the item's comments.
            var localVarPath = "/items/{id}/comments";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter
            // An unset startAt is omitted from the query.
            if (startAt != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "startAt", startAt));
            }
            if (maxResults != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "maxResults", maxResults));
            }
            // A null rootCommentsOnly is omitted, rather than sent as false.
            if (rootCommentsOnly != null)
            {
                // This is a scalar bool, so the empty collection format yields one
                // rootCommentsOnly pair.
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "rootCommentsOnly", rootCommentsOnly));
            }
            if (include != null)
            {
                // "multi" repeats include for each element.
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include));
            }
            if (xJamaDateFieldsWithTime != null)
            {
                localVarHeaderParams.Add("x-jama-date-fields-with-time", this.Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime));
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // GET with paging, rootCommentsOnly and include in the query.
            RestResponse<CommentDataListWrapper> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<CommentDataListWrapper>(localVarPath,
                Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "GetItemComments1".
                Exception _exception = ExceptionFactory("GetItemComments1", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Headers are dropped; the status code and comment page are returned.
            return new ApiResponse<CommentDataListWrapper>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Get an item&#x27;s relationships Gets the list of relationships, associations, between the given item and its connections.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="startAt">The offset index of the first resource to return for a paginated response. (optional, default to 0)</param>
        /// <param name="maxResults">Limits the number of results per page.  The default page size is determined by the system configuration. (optional, default to 20)</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="LinkDataListWrapper"/></returns>
        public async System.Threading.Tasks.Task<LinkDataListWrapper> GetItemLinksAsync(int id, int? startAt = default, int? maxResults = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // One page of the item's relationships.
            return (await GetItemLinksWithHttpInfoAsync(id, startAt, maxResults, include, xJamaDateFieldsWithTime, cancellationToken)).Data;
        }

        /// <summary>
        /// Get an item&#x27;s relationships Gets the list of relationships, associations, between the given item and its connections.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="startAt">The offset index of the first resource to return for a paginated response. (optional, default to 0)</param>
        /// <param name="maxResults">Limits the number of results per page.  The default page size is determined by the system configuration. (optional, default to 20)</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="LinkDataListWrapper"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<LinkDataListWrapper>> GetItemLinksWithHttpInfoAsync(int id, int? startAt = default, int? maxResults = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // This is the same path as AddItemLink; GET lists links, where POST there creates one.
            var localVarPath = "/items/{id}/links";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter
            // Offset paging: startAt 0 with maxResults 50 asks for the first 50 links.
            if (startAt != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "startAt", startAt));
            }
            if (maxResults != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "maxResults", maxResults));
            }
            if (include != null)
            {
                // include is repeated once per element.
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include));
            }
            if (xJamaDateFieldsWithTime != null)
            {
                localVarHeaderParams.Add("x-jama-date-fields-with-time", this.Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime));
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // GET, deserialized into LinkDataListWrapper.
            RestResponse<LinkDataListWrapper> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<LinkDataListWrapper>(localVarPath,
                Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "GetItemLinks".
                Exception _exception = ExceptionFactory("GetItemLinks", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Returns the link page with the status code and null headers.
            return new ApiResponse<LinkDataListWrapper>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Get a list of items for a given project Returns a list of items in the given project  If omitted, returns root level items for the given project 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="project">ID Number for Project</param>
        /// <param name="rootOnly">Return only root items (optional, default to false)</param>
        /// <param name="startAt">The offset index of the first resource to return for a paginated response. (optional, default to 0)</param>
        /// <param name="maxResults">Limits the number of results per page.  The default page size is determined by the system configuration. (optional, default to 20)</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="ItemDataListWrapper"/></returns>
        public async System.Threading.Tasks.Task<ItemDataListWrapper> GetItemsAsync(int project, bool? rootOnly = default, int? startAt = default, int? maxResults = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // The project id is required. Only one page is returned per call.
            return (await GetItemsWithHttpInfoAsync(project, rootOnly, startAt, maxResults, include, xJamaDateFieldsWithTime, cancellationToken)).Data;
        }

        /// <summary>
        /// Get a list of items for a given project Returns a list of items in the given project  If omitted, returns root level items for the given project 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="project">ID Number for Project</param>
        /// <param name="rootOnly">Return only root items (optional, default to false)</param>
        /// <param name="startAt">The offset index of the first resource to return for a paginated response. (optional, default to 0)</param>
        /// <param name="maxResults">Limits the number of results per page.  The default page size is determined by the system configuration. (optional, default to 20)</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="ItemDataListWrapper"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<ItemDataListWrapper>> GetItemsWithHttpInfoAsync(int project, bool? rootOnly = default, int? startAt = default, int? maxResults = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // This is the shared "/items" path. The project goes in the query because this GET has
            // no path parameter.
            var localVarPath = "/items";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            // project is a non-nullable int, so it is always sent, even when 0.
            localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "project", project));
            // A null rootOnly is omitted, rather than sent as false.
            if (rootOnly != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "rootOnly", rootOnly));
            }
            if (startAt != null)
            {
                // startAt is appended after project and rootOnly. Order in the list is kept, but
                // each name is sent separately.
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "startAt", startAt));
            }
            if (maxResults != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "maxResults", maxResults));
            }
            if (include != null)
            {
                // "multi" repeats include for each element.
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include));
            }
            if (xJamaDateFieldsWithTime != null)
            {
                localVarHeaderParams.Add("x-jama-date-fields-with-time", this.Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime));
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // GET with project plus optional paging and filter parameters.
            RestResponse<ItemDataListWrapper> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<ItemDataListWrapper>(localVarPath,
                Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            // This is captured before the factory runs, so it is logged even for failed responses.
            int statusCode = (int)localVarResponse.StatusCode;
            if (_apiLogger.IsDebugEnabled)
            {
                // This logs only the status code. The list itself is logged after the factory
                // check.
                _apiLogger.Debug($"[OpenApi] Api-StatusCode: {statusCode}");
            }

            // This is assigned only after the factory has accepted the response.
            ApiResponse<ItemDataListWrapper> apiResult;
            if (ExceptionFactory != null)
            {
                Exception _exception = ExceptionFactory("GetItems", localVarResponse);
                // A raised exception here skips the result log below.
                if (_exception != null) throw _exception;
            }
            // Headers are not included. Data may be null if deserialization failed.
            apiResult = new ApiResponse<ItemDataListWrapper>(statusCode, null, localVarResponse.Data);
            // The guard keeps large item pages from being serialized when debug is off.
            if (_apiLogger.IsDebugEnabled)
            {
                // This serializes the whole page, including every item, in a single line.
                _apiLogger.Debug("[OpenAPI] ApiResult: " + Newtonsoft.Json.JsonConvert.SerializeObject(apiResult, Newtonsoft.Json.Formatting.None));
            }
            // Returns the logged result unchanged.
            return apiResult;
        }

        /// <summary>
        /// Get a relationship Returns a relationship for the given relationship ID
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="linkId">Unique ID of the relationship.</param>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="LinkDataWrapper"/></returns>
        public async System.Threading.Tasks.Task<LinkDataWrapper> GetLinkByIdAsync(int linkId, int id, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // The argument order is linkId then id, the reverse of the path. Both are ints, so a
            // swap is not caught at compile time.
            return (await GetLinkByIdWithHttpInfoAsync(linkId, id, include, xJamaDateFieldsWithTime, cancellationToken)).Data;
        }

        /// <summary>
        /// Get a relationship Returns a relationship for the given relationship ID
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="linkId">Unique ID of the relationship.</param>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="LinkDataWrapper"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<LinkDataWrapper>> GetLinkByIdWithHttpInfoAsync(int linkId, int id, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // This is the same path as UpdateItemLink and DeleteItemLink; GET here only reads.
            var localVarPath = "/items/{id}/links/{linkId}";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            // This fills "{linkId}". The Add order is irrelevant because lookup is by key.
            localVarPathParams.Add("linkId", this.Configuration.ApiClient.ParameterToString(linkId)); // path parameter
            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (include != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include));
            }
            if (xJamaDateFieldsWithTime != null)
            {
                localVarHeaderParams.Add("x-jama-date-fields-with-time", this.Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime));
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // GET, deserialized into LinkDataWrapper.
            RestResponse<LinkDataWrapper> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<LinkDataWrapper>(localVarPath,
                Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "GetLinkById".
                Exception _exception = ExceptionFactory("GetLinkById", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Returns the single link with the status code.
            return new ApiResponse<LinkDataWrapper>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Retrieve the location information of an item in the item tree Retrieve information about an item&#x27;s sort order and parent.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="LocationDataWrapper"/></returns>
        public async System.Threading.Tasks.Task<LocationDataWrapper> GetLocationAsync(int id, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Returns the item's location wrapper only.
            return (await GetLocationWithHttpInfoAsync(id, include, xJamaDateFieldsWithTime, cancellationToken)).Data;
        }

        /// <summary>
        /// Retrieve the location information of an item in the item tree Retrieve information about an item&#x27;s sort order and parent.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="LocationDataWrapper"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<LocationDataWrapper>> GetLocationWithHttpInfoAsync(int id, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // GET on the location path. UpdateLocation uses the same path with PUT.
            var localVarPath = "/items/{id}/location";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            // "{id}" is the only path parameter.
            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (include != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include));
            }
            if (xJamaDateFieldsWithTime != null)
            {
                localVarHeaderParams.Add("x-jama-date-fields-with-time", this.Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime));
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // GET, deserialized into LocationDataWrapper.
            RestResponse<LocationDataWrapper> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<LocationDataWrapper>(localVarPath,
                Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "GetLocation".
                Exception _exception = ExceptionFactory("GetLocation", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Headers are dropped; the status code and location are returned.
            return new ApiResponse<LocationDataWrapper>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Get an item&#x27;s lock status Retrieve the lock information for a particular item.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="LockDataWrapper"/></returns>
        public async System.Threading.Tasks.Task<LockDataWrapper> GetLock1Async(int id, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Returns only the lock wrapper.
            return (await GetLock1WithHttpInfoAsync(id, include, xJamaDateFieldsWithTime, cancellationToken)).Data;
        }

        /// <summary>
        /// Get an item&#x27;s lock status Retrieve the lock information for a particular item.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="LockDataWrapper"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<LockDataWrapper>> GetLock1WithHttpInfoAsync(int id, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // GET on the lock path. UpdateLock1 uses the same path with PUT to lock or unlock.
            var localVarPath = "/items/{id}/lock";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            // "{id}" selects the item whose lock is read.
            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (include != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include));
            }
            if (xJamaDateFieldsWithTime != null)
            {
                localVarHeaderParams.Add("x-jama-date-fields-with-time", this.Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime));
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // GET, deserialized into LockDataWrapper.
            RestResponse<LockDataWrapper> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<LockDataWrapper>(localVarPath,
                Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "GetLock1".
                Exception _exception = ExceptionFactory("GetLock1", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Returns the lock state with the status code.
            return new ApiResponse<LockDataWrapper>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Get parent item of an item Get the parent item of a child item.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="ItemDataWrapper"/></returns>
        public async System.Threading.Tasks.Task<ItemDataWrapper> GetParentItemAsync(int id, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Returns the parent as a single ItemDataWrapper.
            return (await GetParentItemWithHttpInfoAsync(id, include, xJamaDateFieldsWithTime, cancellationToken)).Data;
        }

        /// <summary>
        /// Get parent item of an item Get the parent item of a child item.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="ItemDataWrapper"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<ItemDataWrapper>> GetParentItemWithHttpInfoAsync(int id, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // GET of the parent of "{id}".
            var localVarPath = "/items/{id}/parent";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            // The child's id goes in the path; the response describes its parent.
            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (include != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include));
            }
            if (xJamaDateFieldsWithTime != null)
            {
                localVarHeaderParams.Add("x-jama-date-fields-with-time", this.Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime));
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // GET, deserialized into the same wrapper type as GetItem2.
            RestResponse<ItemDataWrapper> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<ItemDataWrapper>(localVarPath,
                Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "GetParentItem".
                Exception _exception = ExceptionFactory("GetParentItem", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Returns the parent item with the status code.
            return new ApiResponse<ItemDataWrapper>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Get a list of upstream-related Items Returns a list of items that are upstream of someone else.  Example: &#x27;Functional Requirement 1&#x27; is upstream related to &#x27;Feature 1.1&#x27; if &#x27;Functional Requirement 1&#x27; has a relationship to &#x27;Feature 1.1&#x27;  In Relationship terms, the PARENT of a Relationship. 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="startAt">The offset index of the first resource to return for a paginated response. (optional, default to 0)</param>
        /// <param name="maxResults">Limits the number of results per page.  The default page size is determined by the system configuration. (optional, default to 20)</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="ItemDataListWrapper"/></returns>
        public async System.Threading.Tasks.Task<ItemDataListWrapper> GetUpstreamRelatedAsync(int id, int? startAt = default, int? maxResults = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // One page of upstream-related items.
            return (await GetUpstreamRelatedWithHttpInfoAsync(id, startAt, maxResults, include, xJamaDateFieldsWithTime, cancellationToken)).Data;
        }

        /// <summary>
        /// Get a list of upstream-related Items Returns a list of items that are upstream of someone else.  Example: &#x27;Functional Requirement 1&#x27; is upstream related to &#x27;Feature 1.1&#x27; if &#x27;Functional Requirement 1&#x27; has a relationship to &#x27;Feature 1.1&#x27;  In Relationship terms, the PARENT of a Relationship. 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="startAt">The offset index of the first resource to return for a paginated response. (optional, default to 0)</param>
        /// <param name="maxResults">Limits the number of results per page.  The default page size is determined by the system configuration. (optional, default to 20)</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="ItemDataListWrapper"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<ItemDataListWrapper>> GetUpstreamRelatedWithHttpInfoAsync(int id, int? startAt = default, int? maxResults = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Returns items, not relationship records. GetUpstreamRelationships returns the
            // records.
            var localVarPath = "/items/{id}/upstreamrelated";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter
            // startAt is a zero-based offset: startAt 10 with maxResults 10 returns the second
            // block of ten.
            if (startAt != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "startAt", startAt));
            }
            if (maxResults != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "maxResults", maxResults));
            }
            if (include != null)
            {
                // include is repeated per element.
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include));
            }
            if (xJamaDateFieldsWithTime != null)
            {
                localVarHeaderParams.Add("x-jama-date-fields-with-time", this.Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime));
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // GET, deserialized into ItemDataListWrapper.
            RestResponse<ItemDataListWrapper> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<ItemDataListWrapper>(localVarPath,
                Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "GetUpstreamRelated".
                Exception _exception = ExceptionFactory("GetUpstreamRelated", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Headers are not exposed.
            return new ApiResponse<ItemDataListWrapper>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        ///  Get a list of upstream relationships. Gets a list of all the inbound relationships, or associations, to a given item. 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="startAt">The offset index of the first resource to return for a paginated response. (optional, default to 0)</param>
        /// <param name="maxResults">Limits the number of results per page.  The default page size is determined by the system configuration. (optional, default to 20)</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="RelationshipDataListWrapper"/></returns>
        public async System.Threading.Tasks.Task<RelationshipDataListWrapper> GetUpstreamRelationshipsAsync(int id, int? startAt = default, int? maxResults = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // One page of inbound relationship records.
            return (await GetUpstreamRelationshipsWithHttpInfoAsync(id, startAt, maxResults, include, xJamaDateFieldsWithTime, cancellationToken)).Data;
        }

        /// <summary>
        ///  Get a list of upstream relationships. Gets a list of all the inbound relationships, or associations, to a given item. 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="startAt">The offset index of the first resource to return for a paginated response. (optional, default to 0)</param>
        /// <param name="maxResults">Limits the number of results per page.  The default page size is determined by the system configuration. (optional, default to 20)</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="RelationshipDataListWrapper"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<RelationshipDataListWrapper>> GetUpstreamRelationshipsWithHttpInfoAsync(int id, int? startAt = default, int? maxResults = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // GET of inbound relationships for "{id}".
            var localVarPath = "/items/{id}/upstreamrelationships";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter
            // A null startAt is left out of the query.
            if (startAt != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "startAt", startAt));
            }
            if (maxResults != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "maxResults", maxResults));
            }
            if (include != null)
            {
                // include is repeated per element.
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include));
            }
            if (xJamaDateFieldsWithTime != null)
            {
                localVarHeaderParams.Add("x-jama-date-fields-with-time", this.Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime));
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // GET, deserialized into RelationshipDataListWrapper.
            RestResponse<RelationshipDataListWrapper> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<RelationshipDataListWrapper>(localVarPath,
                Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "GetUpstreamRelationships".
                Exception _exception = ExceptionFactory("GetUpstreamRelationships", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Returns the status code and relationship page.
            return new ApiResponse<RelationshipDataListWrapper>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Get a version for an item Retrieve information about a specific version of an item (including item data).
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="versionNum">Unique ID of the version.</param>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="VersionDataWrapper"/></returns>
        public async System.Threading.Tasks.Task<VersionDataWrapper> GetVersionOnItem2Async(int versionNum, int id, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // The parameter order is versionNum then id, the reverse of the path order.
            return (await GetVersionOnItem2WithHttpInfoAsync(versionNum, id, include, xJamaDateFieldsWithTime, cancellationToken)).Data;
        }

        /// <summary>
        /// Get a version for an item Retrieve information about a specific version of an item (including item data).
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="versionNum">Unique ID of the version.</param>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="VersionDataWrapper"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<VersionDataWrapper>> GetVersionOnItem2WithHttpInfoAsync(int versionNum, int id, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Both "{id}" and "{versionNum}" must be filled, or the path cannot be completed.
            var localVarPath = "/items/{id}/versions/{versionNum}";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            // This fills "{versionNum}" from the first argument.
            localVarPathParams.Add("versionNum", this.Configuration.ApiClient.ParameterToString(versionNum)); // path parameter
            // This fills "{id}" from the second argument.
            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (include != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include));
            }
            if (xJamaDateFieldsWithTime != null)
            {
                localVarHeaderParams.Add("x-jama-date-fields-with-time", this.Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime));
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // GET, deserialized into VersionDataWrapper.
            RestResponse<VersionDataWrapper> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<VersionDataWrapper>(localVarPath,
                Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "GetVersionOnItem2".
                Exception _exception = ExceptionFactory("GetVersionOnItem2", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Returns the version with the status code.
            return new ApiResponse<VersionDataWrapper>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Get Categories and Assignments Gets a list of Categories and Assignments. 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="versionNumber">Unique ID of the version. (optional)</param>
        /// <param name="startAt">The offset index of the first resource to return for a paginated response. (optional, default to 0)</param>
        /// <param name="maxResults">Limits the number of results per page.  The default page size is determined by the system configuration. (optional, default to 20)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="AbstractRestResponse"/></returns>
        public async System.Threading.Tasks.Task<AbstractRestResponse> GetVersionedCategoriesAsync(int id, int? versionNumber = default, int? startAt = default, int? maxResults = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // The return type is the general AbstractRestResponse, so callers get no typed
            // category list from this method.
            return (await GetVersionedCategoriesWithHttpInfoAsync(id, versionNumber, startAt, maxResults, cancellationToken)).Data;
        }

        /// <summary>
        /// Get Categories and Assignments Gets a list of Categories and Assignments. 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="versionNumber">Unique ID of the version. (optional)</param>
        /// <param name="startAt">The offset index of the first resource to return for a paginated response. (optional, default to 0)</param>
        /// <param name="maxResults">Limits the number of results per page.  The default page size is determined by the system configuration. (optional, default to 20)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="AbstractRestResponse"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<AbstractRestResponse>> GetVersionedCategoriesWithHttpInfoAsync(int id, int? versionNumber = default, int? startAt = default, int? maxResults = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // GET of categories for "{id}". The version is selected by query, not by path.
            var localVarPath = "/items/{id}/versionedcategories";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
            };
            // A GET has no body, so no content type is offered.
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter
            // A null versionNumber is omitted from the query. Unlike the other GETs, this method
            // sends no include and no date header.
            if (versionNumber != null)
            {
                // versionNumber is sent as a single query pair.
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "versionNumber", versionNumber));
            }
            if (startAt != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "startAt", startAt));
            }
            if (maxResults != null)
            {
                // The page size is sent only when given.
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "maxResults", maxResults));
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // GET, deserialized into the base response type.
            RestResponse<AbstractRestResponse> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<AbstractRestResponse>(localVarPath,
                Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "GetVersionedCategories".
                Exception _exception = ExceptionFactory("GetVersionedCategories", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Returns the status code and the untyped response body.
            return new ApiResponse<AbstractRestResponse>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Get a versioned item for a versioned item Retrieve information about an item&#x27;s version.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="versionNum">Unique ID of the version.</param>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="VersionedItemDataWrapper"/></returns>
        public async System.Threading.Tasks.Task<VersionedItemDataWrapper> GetVersionedItem3Async(int versionNum, int id, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // The parameter order is versionNum then id.
            return (await GetVersionedItem3WithHttpInfoAsync(versionNum, id, include, xJamaDateFieldsWithTime, cancellationToken)).Data;
        }

        /// <summary>
        /// Get a versioned item for a versioned item Retrieve information about an item&#x27;s version.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="versionNum">Unique ID of the version.</param>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="VersionedItemDataWrapper"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<VersionedItemDataWrapper>> GetVersionedItem3WithHttpInfoAsync(int versionNum, int id, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // This path goes one level below GetVersionOnItem2's path, ending in "/versioneditem".
            var localVarPath = "/items/{id}/versions/{versionNum}/versioneditem";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            // This fills "{versionNum}"; keyed lookup makes the Add order irrelevant.
            localVarPathParams.Add("versionNum", this.Configuration.ApiClient.ParameterToString(versionNum)); // path parameter
            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (include != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include));
            }
            if (xJamaDateFieldsWithTime != null)
            {
                localVarHeaderParams.Add("x-jama-date-fields-with-time", this.Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime));
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // GET, deserialized into VersionedItemDataWrapper.
            RestResponse<VersionedItemDataWrapper> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<VersionedItemDataWrapper>(localVarPath,
                Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "GetVersionedItem3".
                Exception _exception = ExceptionFactory("GetVersionedItem3", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Returns the versioned item with the status code.
            return new ApiResponse<VersionedItemDataWrapper>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Get a list of versions for an item Retrieve version information about a particular item.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="startAt">The offset index of the first resource to return for a paginated response. (optional, default to 0)</param>
        /// <param name="maxResults">Limits the number of results per page.  The default page size is determined by the system configuration. (optional, default to 20)</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="VersionDataListWrapper"/></returns>
        public async System.Threading.Tasks.Task<VersionDataListWrapper> GetVersionsOnItem2Async(int id, int? startAt = default, int? maxResults = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // One page of the item's versions.
            return (await GetVersionsOnItem2WithHttpInfoAsync(id, startAt, maxResults, include, xJamaDateFieldsWithTime, cancellationToken)).Data;
        }

        /// <summary>
        /// Get a list of versions for an item Retrieve version information about a particular item.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="startAt">The offset index of the first resource to return for a paginated response. (optional, default to 0)</param>
        /// <param name="maxResults">Limits the number of results per page.  The default page size is determined by the system configuration. (optional, default to 20)</param>
        /// <param name="include">Parent resources that should be included in the response (INCLUDE PARAM PLACEHOLDER) (optional)</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="VersionDataListWrapper"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<VersionDataListWrapper>> GetVersionsOnItem2WithHttpInfoAsync(int id, int? startAt = default, int? maxResults = default, List<string> include = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // GET of the version list for "{id}".
            var localVarPath = "/items/{id}/versions";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter
            // startAt omitted when null; startAt 0 with maxResults 20 lists the first 20 versions.
            if (startAt != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "startAt", startAt));
            }
            if (maxResults != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "maxResults", maxResults));
            }
            if (include != null)
            {
                // include is repeated per element.
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("multi", "include", include));
            }
            if (xJamaDateFieldsWithTime != null)
            {
                localVarHeaderParams.Add("x-jama-date-fields-with-time", this.Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime));
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // GET, deserialized into VersionDataListWrapper.
            RestResponse<VersionDataListWrapper> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<VersionDataListWrapper>(localVarPath,
                Method.Get, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "GetVersionsOnItem2".
                Exception _exception = ExceptionFactory("GetVersionsOnItem2", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Headers are dropped; the status code and version page are returned.
            return new ApiResponse<VersionDataListWrapper>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Move items to new parent Move multiple items from one parent to a new parent item in the same project
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Bulk Item location update request parameters.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="AbstractRestResponse"/></returns>
        public async System.Threading.Tasks.Task<AbstractRestResponse> MoveItems2Async(TreeLocationRequest body, System.Threading.CancellationToken cancellationToken = default)
        {
            // Returns only the base response body.
            return (await MoveItems2WithHttpInfoAsync(body, cancellationToken)).Data;
        }

        /// <summary>
        /// Move items to new parent Move multiple items from one parent to a new parent item in the same project
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Bulk Item location update request parameters.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="AbstractRestResponse"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<AbstractRestResponse>> MoveItems2WithHttpInfoAsync(TreeLocationRequest body, System.Threading.CancellationToken cancellationToken = default)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException(400, "Missing required parameter 'body' when calling ItemsApi->MoveItems2");

            // PUT to a fixed path with no path parameters. The items and the new parent are all
            // named in the body.
            var localVarPath = "/items/treeLocation";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
                "application/json"
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            // The TreeLocationRequest is serialized to JSON as the PUT body.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = this.Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // PUT with no query parameters.
            RestResponse<AbstractRestResponse> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<AbstractRestResponse>(localVarPath,
                Method.Put, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "MoveItems2".
                Exception _exception = ExceptionFactory("MoveItems2", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Returns the status code and base response.
            return new ApiResponse<AbstractRestResponse>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Update the fields of an item Make changes to fields on an existing item.  Available for all items types except Sets, Baselines, and Filters. 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="body">Request payload for item patch operations.</param>
        /// <param name="returnItem">Override the </param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="AbstractRestResponse"/></returns>
        public async System.Threading.Tasks.Task<AbstractRestResponse> PatchItemAsync(int id, List<RequestPatchOperation> body, bool? returnItem = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // body is a list of patch operations applied to one item.
            return (await PatchItemWithHttpInfoAsync(id, body, returnItem, xJamaDateFieldsWithTime, cancellationToken)).Data;
        }

        /// <summary>
        /// Update the fields of an item Make changes to fields on an existing item.  Available for all items types except Sets, Baselines, and Filters. 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="body">Request payload for item patch operations.</param>
        /// <param name="returnItem">Override the </param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="AbstractRestResponse"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<AbstractRestResponse>> PatchItemWithHttpInfoAsync(int id, List<RequestPatchOperation> body, bool? returnItem = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException(400, "Missing required parameter 'body' when calling ItemsApi->PatchItem");

            // PATCH on the single-item path shared with GetItem2, PutItem and DeleteItem.
            var localVarPath = "/items/{id}";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
                "application/json"
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter
            // A null returnItem is left out of the query.
            if (returnItem != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "returnItem", returnItem));
            }
            if (xJamaDateFieldsWithTime != null)
            {
                // The date flag goes in a header, added with Add.
                localVarHeaderParams.Add("x-jama-date-fields-with-time", this.Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime));
            }

            // The whole list is serialized as one JSON body. An empty list is not rejected here
            // and is still sent.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = this.Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // PATCH with the serialized operation list.
            RestResponse<AbstractRestResponse> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<AbstractRestResponse>(localVarPath,
                Method.Patch, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "PatchItem".
                Exception _exception = ExceptionFactory("PatchItem", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Returns the base response type with the status code.
            return new ApiResponse<AbstractRestResponse>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Updates the fields of an item Make changes to fields on an existing item.  Available for all item types except Sets, Baselines, and Filters 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Request payload for items patch operations.</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="ObjectResponse"/></returns>
        public async System.Threading.Tasks.Task<ObjectResponse> PatchItemsAsync(List<RequestItemsPatchOperations> body, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // The return type is ObjectResponse, unlike PatchItem.
            return (await PatchItemsWithHttpInfoAsync(body, xJamaDateFieldsWithTime, cancellationToken)).Data;
        }

        /// <summary>
        /// Updates the fields of an item Make changes to fields on an existing item.  Available for all item types except Sets, Baselines, and Filters 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Request payload for items patch operations.</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="ObjectResponse"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<ObjectResponse>> PatchItemsWithHttpInfoAsync(List<RequestItemsPatchOperations> body, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException(400, "Missing required parameter 'body' when calling ItemsApi->PatchItems");

            // PATCH on the collection path shared with AddItem (POST) and GetItems (GET). The
            // targets are identified inside the body.
            var localVarPath = "/items";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
                "application/json"
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            // Only the date header can be added; there are no query parameters.
            if (xJamaDateFieldsWithTime != null)
            {
                localVarHeaderParams.Add("x-jama-date-fields-with-time", this.Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime));
            }

            // The list of RequestItemsPatchOperations is serialized into one JSON body. An empty
            // list is still sent.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = this.Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // PATCH with the serialized list, deserialized into ObjectResponse.
            RestResponse<ObjectResponse> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<ObjectResponse>(localVarPath,
                Method.Patch, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "PatchItems".
                Exception _exception = ExceptionFactory("PatchItems", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Returns ObjectResponse with the status code.
            return new ApiResponse<ObjectResponse>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Update the fields of an item Make changes to fields on an existing item. 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="body">New item and system template request params</param>
        /// <param name="setGlobalIdManually">Controls the use of Global ID when a GlobalID value is specified</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="AbstractRestResponse"/></returns>
        public async System.Threading.Tasks.Task<AbstractRestResponse> PutItemAsync(int id, RequestItem body, bool? setGlobalIdManually = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // This sends a full RequestItem for an existing item.
            return (await PutItemWithHttpInfoAsync(id, body, setGlobalIdManually, xJamaDateFieldsWithTime, cancellationToken)).Data;
        }

        /// <summary>
        /// Update the fields of an item Make changes to fields on an existing item. 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="body">New item and system template request params</param>
        /// <param name="setGlobalIdManually">Controls the use of Global ID when a GlobalID value is specified</param>
        /// <param name="xJamaDateFieldsWithTime">Return dates with time. (optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="AbstractRestResponse"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<AbstractRestResponse>> PutItemWithHttpInfoAsync(int id, RequestItem body, bool? setGlobalIdManually = default, bool? xJamaDateFieldsWithTime = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException(400, "Missing required parameter 'body' when calling ItemsApi->PutItem");

            // PUT on the single-item path. It uses the same RequestItem type as AddItem, which
            // POSTs to "/items".
            var localVarPath = "/items/{id}";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
                "application/json"
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter
            // A null setGlobalIdManually is left out of the query.
            if (setGlobalIdManually != null)
            {
                localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "setGlobalIdManually", setGlobalIdManually));
            }
            if (xJamaDateFieldsWithTime != null)
            {
                localVarHeaderParams.Add("x-jama-date-fields-with-time", this.Configuration.ApiClient.ParameterToString(xJamaDateFieldsWithTime));
            }

            // The RequestItem is serialized to JSON as the PUT body.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = this.Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // PUT with the serialized item and optional setGlobalIdManually.
            RestResponse<AbstractRestResponse> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<AbstractRestResponse>(localVarPath,
                Method.Put, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "PutItem".
                Exception _exception = ExceptionFactory("PutItem", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Returns the base response with the status code.
            return new ApiResponse<AbstractRestResponse>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Remove attachment from item Remove the association of an attachment from the specified item 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="attachmentId">Unique ID of the attachment.</param>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="AbstractRestResponse"/></returns>
        public async System.Threading.Tasks.Task<AbstractRestResponse> RemoveAttachmentFromItemAsync(int attachmentId, int id, System.Threading.CancellationToken cancellationToken = default)
        {
            // The parameter order is attachmentId then id.
            return (await RemoveAttachmentFromItemWithHttpInfoAsync(attachmentId, id, cancellationToken)).Data;
        }

        /// <summary>
        /// Remove attachment from item Remove the association of an attachment from the specified item 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="attachmentId">Unique ID of the attachment.</param>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="AbstractRestResponse"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<AbstractRestResponse>> RemoveAttachmentFromItemWithHttpInfoAsync(int attachmentId, int id, System.Threading.CancellationToken cancellationToken = default)
        {
            // DELETE of the association only, addressed by both ids in the path.
            var localVarPath = "/items/{id}/attachments/{attachmentId}";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            // This fills "{attachmentId}".
            localVarPathParams.Add("attachmentId", this.Configuration.ApiClient.ParameterToString(attachmentId)); // path parameter
            // This fills "{id}", the item the attachment is detached from.
            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // DELETE with no body and no query.
            RestResponse<AbstractRestResponse> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<AbstractRestResponse>(localVarPath,
                Method.Delete, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "RemoveAttachmentFromItem".
                Exception _exception = ExceptionFactory("RemoveAttachmentFromItem", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Returns the status code and base response.
            return new ApiResponse<AbstractRestResponse>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Remove tag from item Remove the association of a tag from the specified item 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="tagId">Unique ID of the tag.</param>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="AbstractRestResponse"/></returns>
        public async System.Threading.Tasks.Task<AbstractRestResponse> RemoveTagFromItemAsync(int tagId, int id, System.Threading.CancellationToken cancellationToken = default)
        {
            // The parameter order is tagId then id, the reverse of the path.
            return (await RemoveTagFromItemWithHttpInfoAsync(tagId, id, cancellationToken)).Data;
        }

        /// <summary>
        /// Remove tag from item Remove the association of a tag from the specified item 
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="tagId">Unique ID of the tag.</param>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="AbstractRestResponse"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<AbstractRestResponse>> RemoveTagFromItemWithHttpInfoAsync(int tagId, int id, System.Threading.CancellationToken cancellationToken = default)
        {
            // DELETE of the association between "{id}" and "{tagId}".
            var localVarPath = "/items/{id}/tags/{tagId}";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            // This fills "{tagId}"; the Add order does not matter.
            localVarPathParams.Add("tagId", this.Configuration.ApiClient.ParameterToString(tagId)); // path parameter
            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // DELETE with no body and no query.
            RestResponse<AbstractRestResponse> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<AbstractRestResponse>(localVarPath,
                Method.Delete, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "RemoveTagFromItem".
                Exception _exception = ExceptionFactory("RemoveTagFromItem", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Returns the status code and base response.
            return new ApiResponse<AbstractRestResponse>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Update a relationship Update a relationship/association.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="linkId">Unique ID of the link.</param>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="body">New Association request params.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="AbstractRestResponse"/></returns>
        public async System.Threading.Tasks.Task<AbstractRestResponse> UpdateItemLinkAsync(int linkId, int id, RequestLink body, System.Threading.CancellationToken cancellationToken = default)
        {
            // The parameter order is linkId, id, then body.
            return (await UpdateItemLinkWithHttpInfoAsync(linkId, id, body, cancellationToken)).Data;
        }

        /// <summary>
        /// Update a relationship Update a relationship/association.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="linkId">Unique ID of the link.</param>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="body">New Association request params.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="AbstractRestResponse"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<AbstractRestResponse>> UpdateItemLinkWithHttpInfoAsync(int linkId, int id, RequestLink body, System.Threading.CancellationToken cancellationToken = default)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException(400, "Missing required parameter 'body' when calling ItemsApi->UpdateItemLink");

            // This is the same path as GetLinkById and DeleteItemLink; PUT replaces the link with
            // the body.
            var localVarPath = "/items/{id}/links/{linkId}";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
                "application/json"
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            // This fills "{linkId}", the relationship being updated.
            localVarPathParams.Add("linkId", this.Configuration.ApiClient.ParameterToString(linkId)); // path parameter
            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter

            // The RequestLink is serialized to JSON as the PUT body.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = this.Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // PUT with the serialized link and no query.
            RestResponse<AbstractRestResponse> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<AbstractRestResponse>(localVarPath,
                Method.Put, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "UpdateItemLink".
                Exception _exception = ExceptionFactory("UpdateItemLink", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Returns the status code and base response.
            return new ApiResponse<AbstractRestResponse>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Reorder an item in the item tree Modify an item&#x27;s location in the physical hierarchy, either to a different parent, or simply changing its sortOrder. The sortOrder is a 0 based index (the first item is 0, second is 1, etc)
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="body">Item location update request parameters.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="AbstractRestResponse"/></returns>
        public async System.Threading.Tasks.Task<AbstractRestResponse> UpdateLocationAsync(int id, RequestMoveLocation body, System.Threading.CancellationToken cancellationToken = default)
        {
            // This moves one item. MoveItems2 moves several at once.
            return (await UpdateLocationWithHttpInfoAsync(id, body, cancellationToken)).Data;
        }

        /// <summary>
        /// Reorder an item in the item tree Modify an item&#x27;s location in the physical hierarchy, either to a different parent, or simply changing its sortOrder. The sortOrder is a 0 based index (the first item is 0, second is 1, etc)
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="body">Item location update request parameters.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="AbstractRestResponse"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<AbstractRestResponse>> UpdateLocationWithHttpInfoAsync(int id, RequestMoveLocation body, System.Threading.CancellationToken cancellationToken = default)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException(400, "Missing required parameter 'body' when calling ItemsApi->UpdateLocation");

            // PUT on the location path. GetLocation reads the same resource.
            var localVarPath = "/items/{id}/location";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
                "application/json"
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            // "{id}" is the item being moved or reordered.
            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter

            // The RequestMoveLocation is serialized to JSON as the PUT body.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = this.Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // PUT with the serialized location request.
            RestResponse<AbstractRestResponse> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<AbstractRestResponse>(localVarPath,
                Method.Put, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "UpdateLocation".
                Exception _exception = ExceptionFactory("UpdateLocation", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Returns the status code and base response.
            return new ApiResponse<AbstractRestResponse>(localVarStatusCode, null, localVarResponse.Data);
        }

        /// <summary>
        /// Update an item&#x27;s lock Lock and Unlock an item.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="body">Unlocking Request Parameters.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="AbstractRestResponse"/></returns>
        public async System.Threading.Tasks.Task<AbstractRestResponse> UpdateLock1Async(int id, RequestLock body, System.Threading.CancellationToken cancellationToken = default)
        {
            // This call both locks and unlocks; the body decides which.
            return (await UpdateLock1WithHttpInfoAsync(id, body, cancellationToken)).Data;
        }

        /// <summary>
        /// Update an item&#x27;s lock Lock and Unlock an item.
        /// </summary>
        /// <exception cref="AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Unique ID of the item.</param>
        /// <param name="body">Unlocking Request Parameters.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse (<see cref="AbstractRestResponse"/>)</returns>
        public async System.Threading.Tasks.Task<AlraNex.Connect.Jama.Components.OpenApi.Client.ApiResponse<AbstractRestResponse>> UpdateLock1WithHttpInfoAsync(int id, RequestLock body, System.Threading.CancellationToken cancellationToken = default)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new AlraNex.Connect.Jama.Components.OpenApi.Client.ApiException(400, "Missing required parameter 'body' when calling ItemsApi->UpdateLock1");

            // PUT on the lock path. GetLock1 reads it.
            var localVarPath = "/items/{id}/lock";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            string[] _contentTypes = new string[] {
                "application/json"
            };
            string localVarContentType = this.Configuration.ApiClient.SelectHeaderContentType(_contentTypes);

            // to determine the Accept header
            string[] _accepts = new string[] {
                "application/json"
            };
            string localVarAccept = this.Configuration.ApiClient.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarHeaderParams.Add("Accept", localVarAccept);

            // "{id}" selects the item whose lock changes.
            localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter

            // The RequestLock is serialized to JSON as the PUT body.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = this.Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // authentication (HTTPBasic) required
            // http basic authentication required
            if (!String.IsNullOrEmpty(this.Configuration.Username) || !String.IsNullOrEmpty(this.Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + AlraNex.Connect.Jama.Components.OpenApi.Client.ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }
            // oauth required
            if (!String.IsNullOrEmpty(this.Configuration.AccessToken))
            {
                localVarHeaderParams["Authorization"] = "Bearer " + this.Configuration.AccessToken;
            }

            // PUT with the serialized lock request.
            RestResponse<AbstractRestResponse> localVarResponse = await this.Configuration.ApiClient.CallApiAsync<AbstractRestResponse>(localVarPath,
                Method.Put, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarContentType, cancellationToken);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Failures raise with the name "UpdateLock1".
                Exception _exception = ExceptionFactory("UpdateLock1", localVarResponse);
                if (_exception != null) throw _exception;
            }

            // Returns the status code and base response, with null headers.
            return new ApiResponse<AbstractRestResponse>(localVarStatusCode, null, localVarResponse.Data);
        }

    }
}
