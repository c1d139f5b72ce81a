/*
 * Checks a remote XML feed for a newer release. The type initializer sets up static state once per
 * process: a logger, the start time, a short random id and the installed version.
 * GetUserCollection turns that state into query parameters. Get sends them with an uncached
 * request to the feed chosen by UpdateUrl and compares the advertised version with the installed
 * one.
 */
using System.Collections.Specialized;
using System.Net;
using System.Net.Cache;
using System.Xml.Serialization;
using AlraNex.Backend.DataContracts.Models.Responses;
using AlraNex.Backend.Implementation.Models;
using AlraNex.Backend.Implementation.Utils;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.Manager
{
    public class UpdateManager
    {
        private static readonly ILogger Logger;
        private static readonly string GuidPart;
        private static readonly DateTime StartTime;
        private static readonly Version AlraNexVersion;

        public static string UpdateUrl
        {
            get 
            { 
                // Builds whose informational version is not a main or release version are pointed
                // at the internal feed. All others use the public feed.
                return !AlraNex.Backend.Implementation.Utils.AlraNexVersion.IsMainOrReleaseVersion(AlraNex.Backend.Implementation.Utils.AlraNexVersion.GetInformationalVersion())
                    ? "https://updates.vendor.example/downloads/alranex/AlraNexVersion_Internal.xml"
                    : "https://updates.vendor.example/downloads/alranex/AlraNexVersion.xml";
            }
        }

        static UpdateManager()
        {
            Logger = LogManager.CreateLogger<UpdateManager>();
            
            StartTime = DateTime.Now;
            // The "N" format gives 32 hex digits without hyphens, of which the first 10 are kept.
            // A new id is made per process and stays the same for its lifetime.
            GuidPart = Guid.NewGuid().ToString("N").Substring(0, 10);

            try
            {
                AlraNexVersion = AlraNex.Backend.Implementation.Utils.AlraNexVersion.GetAssemblyVersion();
            }
            catch (Exception e)
            {
                Logger.LogError(e, "Could not determine current LT version, using 1.0.0 instead.");
                // The 1.0.0 fallback keeps the version comparison in Get working when the assembly
                // version cannot be read.
                AlraNexVersion = new Version(1, 0, 0);
            }
        }

        private static NameValueCollection GetUserCollection()
        {            
            // Duration is whole minutes since the type initializer ran, rounded down. For example,
            // 95 seconds is 1.58 minutes, which is sent as "1".
            TimeSpan sinceStart = DateTime.Now - StartTime;
            return new NameValueCollection
                   {
                       { "Version", AlraNexVersion.ToString() },
                       { "Id", GuidPart },
                       { "Duration", Math.Floor(sinceStart.TotalMinutes).ToString() }
                   };
        }

        public static UpdateResponse Get()
        {
            // The response starts empty. If anything below throws, whatever fields were already
            // set are returned, and UpdateAvailable keeps its default value.
            UpdateResponse ret = new UpdateResponse();

            try
            {
                using (var webClient = new WebClient())
                {
                    // NoCacheNoStore makes each check go to the server instead of using a cached
                    // copy of the feed.
                    webClient.CachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);
                    webClient.Headers[HttpRequestHeader.UserAgent] = "AlraNex.UpdateCheck";
                    webClient.QueryString.Add(GetUserCollection());

                    var serializer = new XmlSerializer(typeof(AvailableUpdateResponse));
                    using (var stream = webClient.OpenRead(UpdateUrl))
                    {                                               
                        var availableUpdate = (AvailableUpdateResponse)serializer.Deserialize(stream);
                        ret.ReleaseNotesUrl = availableUpdate.Changelog;
                        ret.AvailableVersion = availableUpdate.AvailableVersion.ToString();
                        ret.DownloadUrl = availableUpdate.Url;
                        ret.InstalledVersion = AlraNexVersion.ToString();
                        // An update is reported only when the feed's version is strictly greater,
                        // so an equal version gives false.
                        ret.UpdateAvailable = (availableUpdate.AvailableVersion > AlraNexVersion);
                    }
                }
            }
            catch(Exception e)
            {
                // Failures, such as network or XML errors, are logged at debug level only and
                // never reach the caller.
                Logger.LogDebug(e, "Error while checking for update");
            }

            return ret;
        }
    }
}
