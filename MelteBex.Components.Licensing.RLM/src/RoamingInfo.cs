namespace MelteBex.Components.Licensing.RLM
{
    /// <summary>
    /// Holds the additional roaming information of the license
    /// To avoid Interop-Problems transfer some informations to a class instead of sending whole license handels
    /// </summary>
    public class RoamingInfo
    {
        /// <summary>
        /// Maximum number of Days
        /// </summary>
        public int MaxDays { get; set; }

        /// <summary>
        /// Maximum number of active roamings 
        /// </summary>
        public int MaxLicenses { get; set; }

        /// <summary>
        /// Set TRUE when License is a roming license
        /// </summary>
        public bool IsRoamingLicense { get; set; }
    }
}
