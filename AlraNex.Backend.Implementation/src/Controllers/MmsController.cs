/*
 * Talks to an MMS web service over HTTP in one of two API dialects, chosen by the configured
 * version string "3" or "4". It logs in, lists organisations, projects and refs, and builds the
 * query that opens AlraNex on three model versions. Login stores the service URL and returns a
 * ticket or token. Callers pass that token back in encrypted form, and GetHttpResponse and
 * GetItems decrypt it and attach it as an alf_ticket URL parameter for version 3 or as a Bearer
 * header for version 4. Every public method sends failures through PrepareException, which logs
 * them and throws the original exception again.
 */
namespace AlraNex.Backend.Implementation.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Runtime.Serialization;
    using System.Text;
    using System.Web;
    using AlraNex.DiffAndMerge.DataContracts.Model;
    using AlraNex.Backend.Implementation.Utils;

    using Microsoft.Extensions.Logging;

    using Newtonsoft.Json.Linq;

    public class MmsController
    {
        private readonly ILogger m_Logger;

        /// <summary>
        /// Not readonly because Login replaces it. Every URL built afterwards (lists, element
        /// paths) uses the most recent login URL.
        /// </summary>
        private string m_ServiceUrl;
        private readonly string m_ServiceAlias;
        /// <summary>
        /// Only "3" and "4" are handled. Any other value makes Login throw, makes GetProjects take
        /// the version-4 path, sends list requests without credentials, and gives the mms3 scheme
        /// in GetAlraNexQuery.
        /// </summary>
        private readonly string m_MmsVersion;

        /// <summary>
        ///     Initializes a new instance of the MMS-Controller.
        /// </summary>
        /// <param name="loggerFactory"></param>
        /// <param name="serviceUrl"></param>
        /// <param name="serviceAlias">
        ///     Alias to be used for an MMS-Profile.
        /// </param>
        /// <param name="mmsVersion">
        ///     Version of  MMS.
        /// </param>
        public MmsController(ILoggerFactory loggerFactory, string serviceUrl, string serviceAlias, string mmsVersion)
        {
            m_Logger = loggerFactory.CreateLogger<MmsController>();

            m_ServiceUrl = serviceUrl;
            m_ServiceAlias = serviceAlias;
            m_MmsVersion = mmsVersion;

            // The titles live in a static list, so each new instance writes the same four entries
            // again. Their lowercase forms become the query key prefixes in GetAlraNexQuery.
            s_BranchTitles[Branch.Base] = "Base";
            s_BranchTitles[Branch.Theirs] = "Theirs";

            s_BranchTitles[Branch.Mine] = "Mine";
            s_BranchTitles[Branch.Target] = "Merged";
        }

        public MmsLoginResult Login(string serviceUrl, Credentials credentials)
        {
            // The URL passed here overrides the one given to the constructor for all later calls
            // on this instance.
            m_ServiceUrl = serviceUrl;

            m_Logger.LogInformation("Trying to login on MMS service located at " + m_ServiceUrl + " using provided credentials.");
            try
            {
                switch (m_MmsVersion)
                {
                    case "3":
                        return Login_3(credentials);
                    case "4":
                        return Login_4(credentials);
                    default:
                        // This is caught just below, so it is logged by PrepareException before it
                        // reaches the caller.
                        throw new InvalidOperationException("Configuration of MMS is invalid. Please check your appsettings.json.");
                }
            }
            catch (Exception ex)
            {
                throw PrepareException(ex);
            }
        }

        /// <summary>
        /// Version 3 login: posts the credentials to /api/login and reads the ticket from
        /// data.ticket in the response JSON.
        /// </summary>
        private MmsLoginResult Login_3(Credentials credentials)
        {
            // prepare webrequest object
            var postUrl = m_ServiceUrl + "/api/login";
            var request = WebRequest.CreateHttp(postUrl);
            request.Method = "POST";
            // 60000 ms, i.e. 60 seconds, the same limit used by every request in this class.
            request.Timeout = 60000;

            // prepare json body with credentials
            var jCredentials = JObject.FromObject(credentials);
            // JObject.FromObject honours the DataMember names of Credentials, so the body is an
            // object with "username" and "password" keys.
            var body = Encoding.UTF8.GetBytes(jCredentials.ToString());
            request.ContentType = "application/json";
            request.ContentLength = body.Length;
            using (var requestStream = request.GetRequestStream())
            {
                requestStream.Write(body, 0, body.Length);
            }

            // get response from webservice
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                var json = reader.ReadToEnd();
                var loginResult = new MmsLoginResult();

                // GetResponse throws a WebException for 4xx and 5xx statuses, so those go to
                // PrepareException via Login. This else branch only sees other non-200 codes, such
                // as 204.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    m_Logger.LogInformation("Login on MMS service was successful.");
                    dynamic jCredentialsNoMagic = JObject.Parse(json);
                    string ticket = jCredentialsNoMagic.data.ticket;
                    loginResult.Ticket = ticket;
                    loginResult.StatusCode = 200;
                }
                else
                {
                    m_Logger.LogWarning($"Login on MMS service was not successful. MMS service returned status code {response.StatusCode}.");
                    loginResult.StatusCode = (int)response.StatusCode;
                }

                return loginResult;
            }
        }

        /// <summary>
        /// Version 4 login: same request shape as Login_3, but posted to /authentication, with the
        /// token read from a top-level "token" field.
        /// </summary>
        private MmsLoginResult Login_4(Credentials credentials)
        {
            // prepare webrequest object
            var postUrl = m_ServiceUrl + "/authentication";
            var request = WebRequest.CreateHttp(postUrl);
            request.Method = "POST";
            request.Timeout = 60000;

            // prepare json body with credentials
            var jCredentials = JObject.FromObject(credentials);
            var body = Encoding.UTF8.GetBytes(jCredentials.ToString());
            request.ContentType = "application/json";
            request.ContentLength = body.Length;
            using (var requestStream = request.GetRequestStream())
            {
                requestStream.Write(body, 0, body.Length);
            }

            // get response from webservice
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                var json = reader.ReadToEnd();
                var loginResult = new MmsLoginResult();

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    m_Logger.LogInformation("Login on MMS service was successful.");
                    dynamic jCredentialsNoMagic = JObject.Parse(json);
                    loginResult.Ticket = jCredentialsNoMagic.token;
                    loginResult.StatusCode = 200;
                }
                else
                {
                    m_Logger.LogWarning($"Login on MMS service was not successful. MMS service returned status code {response.StatusCode}.");
                    loginResult.StatusCode = (int)response.StatusCode;
                }

                return loginResult;
            }
        }

        /// <summary>
        ///     Retrieve the logged in organisations from MMS.
        /// </summary>
        /// <returns>
        ///     The logged in organisations from MMS.
        /// </returns>
        public List<Item> GetOrganisations(string encryptedToken)
        {
            m_Logger.LogInformation("Trying to get organisations from MMS service.");
            try
            {
                // The response is expected to hold an "orgs" array of objects with id and name.
                // The returned list is sorted by name.
                return GetItems("orgs", m_ServiceUrl + "/orgs", encryptedToken);
            }
            catch (Exception ex)
            {
                throw PrepareException(ex);
            }
        }

        /// <summary>
        ///     Retrieve the logged in projects from MMS.
        /// </summary>
        /// <returns>
        ///     The logged in projects from MMS.
        /// </returns>
        public IEnumerable<Item> GetProjects(string organisationId, string encryptedToken)
        {
            m_Logger.LogInformation("Trying to get projects from MMS service.");
            try
            {
                // Version 3 scopes the project list by organisation in the path and returns it
                // sorted by name.
                if (m_MmsVersion == "3")
                    return GetItems("projects", m_ServiceUrl + "/orgs/"+ organisationId + "/projects", encryptedToken);

                // we need to filter the organisationId from MMS 4 manually
                return GetHttpResponse(m_ServiceUrl + "/projects", encryptedToken)["projects"]
                    .Where((e) => (string)e["orgId"] == organisationId)
                    .Select((e) => new Item((string)e["id"], (string)e["name"]));
            }
            catch (Exception ex)
            {
                throw PrepareException(ex);
            }
        }

        /// <summary>
        ///     Retrieve the logged in refs from MMS.
        /// </summary>
        /// <param name="projectId">
        ///     Project Id
        /// </param>
        /// <param name="encryptedToken">
        ///     Encrypted ticket or token of the MMS session
        /// </param>
        /// <returns>
        ///     The logged in refs from MMS.
        /// </returns>
        public List<Item> GetRefs(string projectId, string encryptedToken)
        {
            m_Logger.LogInformation("Trying to get refs from MMS service.");
            try
            {
                return GetItems("refs", m_ServiceUrl + "/projects/" + projectId + "/refs", encryptedToken);
            }
            catch (Exception ex)
            {
                throw PrepareException(ex);
            }
        }

        /// <summary>
        /// Builds query parameters for Base, Theirs and Mine, four per branch, keyed by the
        /// lowercase branch title: for Base these are baseAdditionalInfo, baseTitle, baseAlias and
        /// base. The Target/"Merged" title is set up in the constructor but not used here.
        /// </summary>
        public System.Collections.Specialized.NameValueCollection GetAlraNexQuery(MmsSessionConfiguration config)
        {
            m_Logger.LogInformation("Trying to get query for invoking AlraNex.");
            var urlSchemeName = "mms3+rest://";
            if (m_MmsVersion == "4")
                urlSchemeName = "mms4+rest://";
            try
            {
                // The builder only supplies an empty query string, so ParseQueryString yields an
                // empty collection to fill. Its ToString produces a URL-encoded query.
                var uid = new UriBuilder("web/index.html") { };
                var query = HttpUtility.ParseQueryString(uid.Query);

                foreach (var branch in s_Branches)
                {
                    var version = config.Versions[branch];
                    var lowercaseBranch = s_BranchTitles[branch].ToLower();
                    query[lowercaseBranch + "AdditionalInfo"] = version.AdditionalInfo;
                    // The ref's name, not Version.Title, becomes the displayed title.
                    query[lowercaseBranch + "Title"] = version.Ref.Name;
                    query[lowercaseBranch + "Alias"] = version.Alias;
                    query[lowercaseBranch] = CreatePathWithoutQuery(urlSchemeName, version);
                }

                return query;
            }
            catch (Exception ex)
            {
                throw PrepareException(ex);
            }
        }

        /// <summary>
        /// Authenticated GET that returns the whole response body as a JObject, or an empty JObject
        /// when the body is empty.
        /// </summary>
        private JObject GetHttpResponse(string url, string encryptedToken)
        {
            var fullUrl = url;

            HttpWebRequest request;
            // The ticket is appended with "?", so the given URL must not already carry a query. If
            // decryption returns null, the request goes out without a ticket.
            if (m_MmsVersion == "3")
            {
                // add url parameter
                var ticket = CredentialObfuscation.Decrypt(encryptedToken, m_Logger);
                if (ticket != null)
                    fullUrl = url + "?alf_ticket=" + ticket;
            }

            request = WebRequest.CreateHttp(fullUrl);
            request.Method = "GET";
            request.Timeout = 60000;

            // Version 4 sends the decrypted token as a Bearer Authorization header instead of a
            // URL parameter.
            if (m_MmsVersion == "4")
            {
                // add http header with authorization bearer contents to HTTP request
                var bearer = CredentialObfuscation.Decrypt(encryptedToken, m_Logger);
                if (bearer != null)
                    request.Headers.Add(HttpRequestHeader.Authorization, "Bearer " + bearer);
            }

            // execute request
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                var json = reader.ReadToEnd();
                return !string.IsNullOrEmpty(json)
                    ? JObject.Parse(json)
                    : new JObject();
            }
        }

        /// <summary>
        /// Same authentication as GetHttpResponse, but turns the array under the given key into
        /// Items (id, name). An empty body yields an empty list.
        /// </summary>
        private List<Item> GetItems(string key, string url, string encryptedToken)
        {
            var items = new List<Item>();

            var fullUrl = url;

            HttpWebRequest request;
            if (m_MmsVersion == "3")
            {
                // add url parameter
                var ticket = CredentialObfuscation.Decrypt(encryptedToken, m_Logger);
                if (ticket != null)
                    fullUrl = url + "?alf_ticket=" + ticket;
            }

            request = WebRequest.CreateHttp(fullUrl);
            request.Method = "GET";
            request.Timeout = 60000;

            if (m_MmsVersion == "4")
            {
                // add http header with authorization bearer contents to HTTP request
                var bearer = CredentialObfuscation.Decrypt(encryptedToken, m_Logger);
                if (bearer != null)
                    request.Headers.Add(HttpRequestHeader.Authorization, "Bearer " + bearer);
            }

            // execute request
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                var json = reader.ReadToEnd();
                if (!string.IsNullOrEmpty(json))
                {
                    dynamic parsedJson = JObject.Parse(json);

                    foreach (var item in parsedJson[key])
                    {
                        items.Add(new Item((string)item.id, (string)item.name));
                    }

                    // Null names compare as empty strings, so unnamed items sort first. CompareTo
                    // is culture-sensitive rather than ordinal.
                    items.Sort((x, y) => (x.Name ?? "").CompareTo(y.Name ?? ""));
                }
            }

            return items;
        }

        /// <summary>
        /// Declared to return an Exception for the callers' throw statements, but it ends by
        /// throwing e itself, so it never returns normally.
        /// </summary>
        private Exception PrepareException(Exception e)
        {
            m_Logger.LogInformation(e, "Exception while querying server");
            if (e is WebException exception)
            {
                List<string> allData = new List<string>();
                // Collects the exception's Data entries as key:value pairs for the debug log.
                foreach (var key in exception.Data.Keys)
                {
                    allData.Add($"{key}:{exception.Data[key]}");
                }
                m_Logger.LogDebug("Web exception status: '{0}', message: '{1}'", exception.Status, exception.Message, string.Join(",", allData));

                // Disposing the error response releases the connection held by the failed request.
                using (var errorResponse = exception.Response as HttpWebResponse)
                {
                    if (errorResponse != null)
                    {
                        if (errorResponse.StatusCode == HttpStatusCode.Unauthorized)
                            m_Logger.LogWarning("MMS service returned status code 401 Unauthorized.");
                        if (errorResponse.StatusCode == HttpStatusCode.Forbidden)
                            m_Logger.LogWarning("MMS service returned status code 403 Forbidden.");
                    }
                    else
                    {
                        m_Logger.LogWarning(exception, "Response was not of type HttpWebResponse");
                    }
                }
                m_Logger.LogWarning("MMS Service returned {0}", exception);
            }
            throw e;
        }

        private string CreatePathWithoutQuery(string protocol, Version version)
        {
            return protocol + GetModelElementsUrl(version);
        }

        private string GetModelElementsUrl(Version version)
        {
            return $"{m_ServiceUrl}/projects/{version.Project.Id}/refs/{version.Ref.Id}/elements";
        }

        /// <summary>
        /// The three input branches that GetAlraNexQuery turns into query parameters, in this
        /// order.
        /// </summary>
        private static readonly Branch[] s_Branches = new Branch[]
        {
            Branch.Base,
            Branch.Theirs,
            Branch.Mine
        };

        /// <summary>
        /// Titles for all four branches, filled in the constructor.
        /// </summary>
        private static readonly TinyKeyValueList<string> s_BranchTitles = new TinyKeyValueList<string>(3);

        /// <summary>
        ///     Represents a generic Item of results from MMS.
        /// <para>
        ///     E.g. an Organisation.
        /// </para>
        /// </summary>
        [DataContract]
        public class Item
        {

            #region -- Class member --

            private string m_Id;
            private string m_Name;
            #endregion

            #region -- Constructors --

            public Item(string id, string name)
            {
                Id = id;
                Name = name;
            }

            #endregion

            #region -- Properties --

            [DataMember(Name = "id")]
            public string Id
            {
                get => m_Id;
                set => m_Id = value;
            }

            [DataMember(Name = "name")]
            public string Name
            {
                get => m_Name;
                set => m_Name = value;
            }
            #endregion
        }

        [DataContract]
        public class MmsSessionConfiguration
        {
            public readonly TinyKeyValueList<Version> Versions = new TinyKeyValueList<Version>(3);
        }

        [DataContract]
        public class Version
        {
            [DataMember(Name = "title")]
            public string Title { get; set; }

            [DataMember(Name = "alias")]
            public string Alias { get; set; }

            [DataMember(Name = "refId")]
            public Item Ref { get; set; }

            [DataMember(Name = "projectId")]
            public Item Project { get; set; }

            [DataMember(Name = "additionalInfo")]
            public string AdditionalInfo { get; set; }

        }

        [DataContract]
        public class Credentials
        {
            [DataMember(Name = "username")]
            public string Name { get; set; }

            [DataMember(Name = "password")]
            public string Password { get; set; }
        }

        /// <summary>
        /// Ticket is set only when the status is 200. Otherwise StatusCode holds the code the
        /// service returned.
        /// </summary>
        public class MmsLoginResult
        {
            public string Ticket { get; set; }

            public int StatusCode { get; set; }
        }
    }
}
