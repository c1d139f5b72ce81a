/*
 * Holds the details of one product license as a record. Any caller can read its public properties,
 * but only code in this assembly can set them, except IsFloating, InternalStatus and
 * LastErrorMessage, which any caller can set. The constructor fills only the product name,
 * version, status, day count and the two helper objects, and every other property keeps its
 * default until other code assigns it. MapCode is a static lookup that does not touch any
 * instance.
 */
using System;

namespace MelteBex.Components.Licensing.RLM
{
    public sealed class LicenseInfo
    {
        /// <summary>
        /// DaysRemaining of -1 is the value used when the caller passes no day count; Status always
        /// starts as Unknown.
        /// </summary>
        internal LicenseInfo(string productName, string productVersion, int daysRemaining = -1)
        {
            ProductName = productName;
            ProductVersion = productVersion;
            Status = LicenseStatus.Unknown;
            DaysRemaining = daysRemaining;
            // Roaming is get-only, so its instance is created here and is never null after
            // construction.
            Roaming = new RoamingInfo();
            // InternalStatus is also created here, but unlike Roaming it has a public setter, so a
            // caller can replace this instance later.
            InternalStatus = new RmlStatus();
        }
        public string ProductName { get; internal set; }
        public string ProductVersion { get; internal set; }
        public string LicenseProduct { get; internal set; }
        public string LicenseVersion { get; internal set; }
        public int DaysRemaining { get; internal set; }
        public string Expiration { get; internal set; }
        public string Contract { get; internal set; }
        public string Customer { get; internal set; }
        public string Issuer { get; internal set; }
        public string Issued { get; internal set; }
        public Share Share { get; internal set; }
        public int MaxShare { get; internal set; }
        public int HoldTime { get; internal set; }
        public int MinCheckoutTime { get; internal set; }
        public string Options { get; internal set; }
        internal string InternalData { get; set; }
        public Type Type { get; internal set; }
        public LicenseStatus Status { get; internal set; }
        /// <summary>
        /// IsValid is a separate property from Status, so nothing in this class keeps the two
        /// consistent with each other.
        /// </summary>
        public bool IsValid { get; internal set; }
        public bool DetachedDemo { get; internal set; }
        public RoamingInfo Roaming { get; }
        public string DiagnosticLog { get; internal set; }
        public string LicenseServer { get; internal set; }
        public string HostId { get; internal set; }
        public int FloatPolling { get; internal set; }
        public bool IsFloating { get; set; }
        public RmlStatus InternalStatus { get; set; }

        public string LastErrorMessage { get; set; }

        /// <summary>
        /// Only 77, 83, 88 and 91 are mapped, to 9, 7, 6 and 10; every other code, including zero
        /// and negatives, gives -1.
        /// </summary>
        internal static int MapCode(int code)
        {
            switch (code)
            {
                case 77:
                    return 9;
                case 83:
                    return 7;
                case 88:
                    return 6;
                case 91:
                    return 10;
                // Any unmatched code, such as 84, lands here, so -1 is the single result that
                // signals no mapping.
                default:
                    return -1;
            }
        }
    }
}
