/*
 * Checks for a newer release by downloading an XML description from an update server and comparing
 * its version with the running one. The static constructor records the start time, a short random
 * id and the current version once per process. Get opens the update address with caching off, adds
 * the values from GetParams as query parameters, deserializes the reply into
 * AvailableUpdateResponse and copies it into an UpdateResponse. Errors are only logged at debug
 * level, so callers get a response left at its defaults instead of an exception.
 */
using System;
using System.IO;
using System.Net;
using System.Xml.Serialization;
using AlraNex.Backend.DataContracts.Models.Responses;
using AlraNex.Backend.Implementation.Models;
using AlraNex.Backend.Implementation.Utils;
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.Manager
{
    public class UpdateManager
    {
        private static readonly ILogger Log = LogManager.CreateLogger<UpdateManager>();
        private static readonly string Id;
        private static readonly DateTime Now;
        private static readonly Version LtVersion;

        /// <summary>
        /// A configured setting takes priority; otherwise main or release builds use the public
        /// version file and every other build uses the internal one.
        /// </summary>
        public static string UpdateUrl
        {
	        get
	        {
		        // The appSettings key "UpdateUrl" points the check at another server (e.g. 127.0.0.1).
		        var url = MelteBex.WeltaTro.WeltaTroSettingsManager.GetSetting("UpdateUrl");
		        if (url != null)
			        return url;

		        if (AlraNexVersion.IsMainOrRelease) 
			        return "https://updates.example/downloads/alranex/AlraNexVersion.xml";
		        
		        return "https://updates.example/downloads/alranex/AlraNexVersion_Internal.xml";
	        }
        }

        static UpdateManager()
        {
            Now = DateTime.Now;
            // Format "N" gives 32 hex digits without hyphens and the first 10 are kept; the id
            // changes on every process start and is not stored.
            Id = Guid.NewGuid().ToString("N").Substring(0, 10); // create a small unique id for each app start
            
            try
            {
                LtVersion = AlraNexVersion.Detailed;
            }
            catch (Exception x)
            {
                Log.LogError(x, "Could not determine current LT version, using 1.0.0 instead.");
                // The fallback keeps LtVersion non-null, so GetParams and the comparison in Get
                // can rely on it.
                LtVersion = new Version(1, 0, 0);
            }
        }

        private static System.Collections.Specialized.NameValueCollection GetParams()
        {
            // Whole minutes since start, rounded down, e.g. 90 seconds gives "1".
            var duration = DateTime.Now - Now;
            var reqparm = new System.Collections.Specialized.NameValueCollection
            {
                // ctxt data
                {"Version", LtVersion.ToString()},
                {"Id", Id},
                {"Duration", Math.Floor(duration.TotalMinutes).ToString()}
                // Duration: minutes since app start
            };
            return reqparm;
        }

        public static UpdateResponse Get()
        {
            var updateresponse = new UpdateResponse();
            try
            {
                using (var client = new WebClient())
                {
                    // NoCacheNoStore makes each check reach the server instead of a cached copy.
                    client.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore);
                    client.Headers[HttpRequestHeader.UserAgent] = "AlraNex.UpdateCheck";
                    client.QueryString.Add(GetParams());

                    XmlSerializer deserializer = new XmlSerializer(typeof(AvailableUpdateResponse));
                    using (Stream stream = client.OpenRead(UpdateUrl))
                    {
                        var result = (AvailableUpdateResponse)deserializer.Deserialize(stream);
                        updateresponse.ReleaseNotesUrl = result.Changelog;
                        updateresponse.AvailableVersion = result.AvailableVersion.ToString(); 
                        updateresponse.DownloadUrl = result.Url;
                        updateresponse.InstalledVersion = LtVersion.ToString();
                        updateresponse.UpdateAvailable = result.AvailableVersion > LtVersion;
                    }
                }
            }
            catch (Exception x)
            {
                // An exception thrown after some fields were assigned leaves the response partly
                // filled.
                Log.LogDebug(x, "Error while checking for update");
            }

            return updateresponse;
        }
    }
}
