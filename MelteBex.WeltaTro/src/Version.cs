/*
 * Keeps a process-wide version string that the WeltaTro property reports, with a fallback text
 * when none is set.
 */
using System;

namespace MelteBex.WeltaTro
{
    public static class Version
    {
        static string weltaTroVersion;

        /// <summary>
        /// Each call replaces the previous value.
        /// </summary>
        public static void SetWeltaTroVersion(string version)
        {
            weltaTroVersion = version;
        }

        public static string WeltaTro
        {
            get
            {
                // Falls back to "Unknown Version" until SetWeltaTroVersion supplies a non-null
                // value.
                if (weltaTroVersion != null)
                    return weltaTroVersion;
                else
                    return "Unknown Version";
            }
        }
    }
}
