/*
 * Static helpers that map branch values to and from letter codes, choose an icon file for a model
 * source scheme, and check URLs; nothing is shared between them. Normalize writes "M" for a merge,
 * while BranchFromString also accepts "Merged".
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using System;
using System.Net.Http;

namespace AlraNex.Blazor
{
    public class Utils
    {
        /// <summary>
        /// Only a count of exactly one stays singular, so Pluralize("file", 0) gives "files".
        /// </summary>
        public static string Pluralize(string term, int count) => count == 1 ? term : $"{term}s";
        public static string Pluralize(string term, long count) => count == 1 ? term : $"{term}s";

        public static string Normalize(Branch branch)
        {
            switch (branch)
            {
                case Branch.Left:
                    return "A";
                case Branch.Right:
                    return "B";
                case Branch.Merged:
                    return "M";
            }

            // Branch.None and any other value give an empty string, which BranchFromString maps
            // back to Branch.None.
            return "";
        }

        public static string GetIcon(string modelSchema)
        {
            switch (modelSchema)
            {
                case "ea+file://":
                case "eap+file://":
                case "qea+file://":
                case "eap+searchpath://":
                    return "eap.png";
                case "oid://":
                case "mpms://":
                case "rawumm://":
                    return "mpms.ico";
                case "dbms://":
                case "odbc://":
                case "oledb://":
                case "mms3+rest://":
                case "mms4+rest://":
                    return "database.png";
                default:
                    return "file.png";
            }
        }

        public static Branch BranchFromString(string text)
        {
            if (text == "A")
            {
                return Branch.Left;
            }

            if (text == "B")
            {
                return Branch.Right;
            }

            if (text == "M" || text == "Merged")
            {
                return Branch.Merged;
            }

            // Null, lowercase or any other text yields Branch.None.
            return Branch.None;
        }
        
        public static bool IsValidHttpUrl(string url)
        {
            return !string.IsNullOrEmpty(url) && Uri.TryCreate(url, UriKind.Absolute, out Uri uri) &&
                   (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        public static bool IsReachable(string url)
        {
            try
            {
                using var httpClient = new HttpClient();
                httpClient.Timeout = TimeSpan.FromSeconds(15);
                // The call waits synchronously, up to 15 seconds. Any HTTP status, even 404,
                // counts as reachable; only an exception returns false.
                var resp = httpClient.SendAsync(new HttpRequestMessage(HttpMethod.Head, url)).Result;
                return resp != null;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
