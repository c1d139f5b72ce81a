/*
 * Snapshot of license state sent to a client: validity, demo and trial flags, remaining days,
 * customer and issuer details, floating and roaming limits, offline availability and display
 * hints. Each member is serialized under the camelCase name given in its DataMember attribute.
 * Public fields and auto-properties are mixed, and both take part because each carries DataMember,
 * so turning a field into a property or back leaves the wire name unchanged.
 */
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    [DataContract]
    public class LicenseResponse
    {
        [DataMember(Name = "licenseValid")]
        public bool LicenseValid;
        
        [DataMember(Name = "isDemo")]
        public bool IsDemo { get; set; }
        
        [DataMember(Name = "trialMode")]
        public bool TrialMode;
        
        [DataMember(Name = "trialAvailable")]
        public bool TrialAvailable;
        
        [DataMember(Name = "isFloating")]
        public bool IsFloating { get; set; }
        
        /// <summary>
        /// DaysLeft and Expired are separate members that are set independently, and nothing here
        /// keeps them consistent.
        /// </summary>
        [DataMember(Name = "daysLeft")]
        public int DaysLeft;
        
        [DataMember(Name = "lastErrorMessage")]
        public string LastErrorMessage;
        
        [DataMember(Name = "expired")]
        public bool Expired;
        
        [DataMember(Name = "customer")]
        public string Customer;
        
        [DataMember(Name = "productName")]
        public string ProductName;
        
        /// <summary>
        /// Dates travel as strings, here and in EndOfMaintenance, so the format is whatever the
        /// producer writes and clients must parse it.
        /// </summary>
        [DataMember(Name = "issueDate")]
        public string IssueDate;
        
        [DataMember(Name = "hostId")]
        public string HostId;
        
        [DataMember(Name = "issuer")]
        public string Issuer;
        
        [DataMember(Name = "licenseType")]
        public string LicenseType;
        
        [DataMember(Name = "share")]
        public string Share;
        
        [DataMember(Name = "isRoaming")]
        public bool IsRoaming { get; set; }
        
        [DataMember(Name = "floatingUrl")]
        public string FloatingUrl;
        
        /// <summary>
        /// Counts and times are plain ints, and no unit or range is given for them here.
        /// </summary>
        [DataMember(Name = "minCheckoutTime")]
        public int MinCheckoutTime;
        
        [DataMember(Name = "maxShare")]
        public int MaxShare;
        
        [DataMember(Name = "roamingMaxDays")]
        public int RoamingMaxDays { get; set; }
        
        [DataMember(Name = "roamingMaxLicenses")]
        public int RoamingMaxLicenses { get; set; }
        
        [DataMember(Name = "holdTime")]
        public int HoldTime;
        
        [DataMember(Name = "status")]
        public string Status;
        
        [DataMember(Name = "type")]
        public string Type;
        
        [DataMember(Name = "requestOfflineAvailable")]
        public bool RequestOfflineAvailable { get; set; }
        
        [DataMember(Name = "returnOfflineAvailable")]
        public bool ReturnOfflineAvailable { get; set; }
        
        [DataMember(Name = "showExpireMessage")]
        public bool ShowExpireMessage { get; set; }
        
        [DataMember(Name = "endOfMaintenance")]
        public string EndOfMaintenance { get; set; }
        
        [DataMember(Name = "options")]
        public string Options { get; set; }
    }
}
