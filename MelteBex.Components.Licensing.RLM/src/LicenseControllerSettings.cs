/*
 * Holds license controller options as settable properties, with defaults that enable demo mode and
 * first-run license copying, disable roaming, allow 30 days, beat every minute and retry zero
 * times.
 */
using System;

namespace MelteBex.Components.Licensing.RLM
{
    public class LicenseControllerSettings
    {
        public string LogFilePathRLM { get; set; }
        public string ProductName { get; set; }
        public string ProductVersion { get; set; }
        public string DemoVersion { get; set; }
        public bool CopyLicensesOnFirstRun { get; set; } = true;
        public string RelativeLicenseSourcePath { get; set; }
        public string LicensePath { get; set; }
        public bool AllowDemo { get; set; } = true;
        public int DemoMaxDays { get; set; } = 30;
        public bool AllowRoaming { get; set; } = false;
        /// <summary>
        /// Unlike DemoMaxDays, this is nullable, so callers can set it to null instead of a day
        /// count.
        /// </summary>
        public int? RoamMaxDays { get; set; } = 30;
        public TimeSpan HeartbeatInterval { get; set; } = TimeSpan.FromMinutes(1);
        public int RetryCount { get; set; } = 0;
    }
}
