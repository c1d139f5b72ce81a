/*
 * Carries the outcome of a license check as a data contract. A serializer writes and reads only
 * the members tagged with DataMember, under the camelCase names given. Public fields and
 * properties with private backing fields both belong to the contract. Every member is settable,
 * but LicensePath can be set only from within this assembly.
 */
using System;

using System.Runtime.Serialization;
namespace MelteBex.Components.Licensing.RLM;

/// <summary>
/// DataContract makes serialization opt-in, so a member added without DataMember is left out of the
/// payload. Members missing from incoming data stay at their default of false, 0 or null.
/// </summary>
[DataContract]
public class LicenseResponse
{
    /// <summary>
    /// Backing fields carry no DataMember, so each value is written once, under the name of the
    /// property that wraps it.
    /// </summary>
    private string licensePath;
    private bool isDemo;

    /// <summary>
    /// The getter is public but the setter is internal, so code outside this assembly can only read
    /// the path.
    /// </summary>
    [DataMember(Name = "licensePath")]
    public string LicensePath
    {
        get
        {
            return licensePath;
        }

        internal set
        {
            licensePath = value;
        }
    }


    [DataMember(Name = "isLicenseValid")]
    public bool IsLicenseValid;
    [DataMember(Name = "isDemoAvailable")]
    public bool IsDemoAvailable;
    [DataMember(Name = "isDemo")]
    public bool IsDemo
    {
        get
        {
            return isDemo;
        }

        set
        {
            isDemo = value;
        }
    }
    /// <summary>
    /// Nothing in this class keeps DaysLeft, IsExpired and ShowExpireMessage consistent with each
    /// other. Each one is assigned independently.
    /// </summary>
    [DataMember(Name = "daysLeft")]
    public int DaysLeft;
    [DataMember(Name = "lastErrorMessage")]
    public string LastErrorMessage;
    [DataMember(Name = "isExpired")]
    public bool IsExpired;
    [DataMember(Name = "customer")]
    public string Customer;
    [DataMember(Name = "contract")]
    public string Contract;
    [DataMember(Name = "productName")]
    public string ProductName;
    /// <summary>
    /// Dates are held as the strings received, so callers must parse IssueDate and EndOfMaintenance
    /// themselves.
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
    [DataMember(Name = "floatingUrl")]
    public string FloatingUrl;
    [DataMember(Name = "minCheckoutTime")]
    public int MinCheckoutTime;
    [DataMember(Name = "maxShare")]
    public int MaxShare;
    [DataMember(Name = "holdTime")]
    public int HoldTime;
    [DataMember(Name = "status")]
    public LicenseStatus Status;

    /// <summary>
    /// Like the fields above, these properties do no validation. Each setter stores its value
    /// unchanged, so any int is accepted, including zero or a negative count.
    /// </summary>
    private bool isFloating;

    [DataMember(Name = "isFloating")]
    public bool IsFloating
    {
        get
        {
            return isFloating;
        }

        set
        {
            isFloating = value;
        }
    }
    private bool isRoaming;
    [DataMember(Name = "isRoaming")]
    public bool IsRoaming
    {
        get
        {
            return isRoaming;
        }

        set
        {
            isRoaming = value;
        }
    }
    private int roamingMaxDays;
    [DataMember(Name = "roamingMaxDays")]
    public int RoamingMaxDays
    {
        get
        {
            return roamingMaxDays;
        }

        set
        {
            roamingMaxDays = value;
        }
    }
    private int roamingMaxLicenses;
    [DataMember(Name = "roamingMaxLicenses")]
    public int RoamingMaxLicenses
    {
        get
        {
            return roamingMaxLicenses;
        }

        set
        {
            roamingMaxLicenses = value;
        }
    }
    private bool isRoamingAvailable;
    [DataMember(Name = "isRoamingAvailable")]
    public bool IsRoamingAvailable
    {
        get
        {
            return isRoamingAvailable;
        }

        set
        {
            isRoamingAvailable = value;
        }
    }
    private bool isRequestOfflineAvailable;
    [DataMember(Name = "isRequestOfflineAvailable")]
    public bool IsRequestOfflineAvailable
    {
        get
        {
            return isRequestOfflineAvailable;
        }

        set
        {
            isRequestOfflineAvailable = value;
        }
    }
    private bool isReturnOfflineAvailable;
    [DataMember(Name = "isReturnOfflineAvailable")]
    public bool IsReturnOfflineAvailable
    {
        get
        {
            return isReturnOfflineAvailable;
        }

        set
        {
            isReturnOfflineAvailable = value;
        }
    }
    private string endOfMaintenance;
    [DataMember(Name = "endOfMaintenance")]
    public string EndOfMaintenance
    {
        get
        {
            return endOfMaintenance;
        }

        set
        {
            endOfMaintenance = value;
        }
    }
    private bool showExpireMessage;
    [DataMember(Name = "showExpireMessage")]
    public bool ShowExpireMessage
    {
        get
        {
            return showExpireMessage;
        }

        set
        {
            showExpireMessage = value;
        }
    }
    private bool hasServerError;
    [DataMember(Name = "hasServerError")]
    public bool HasServerError
    {
        get
        {
            return hasServerError;
        }

        set
        {
            hasServerError = value;
        }
    }
    /// <summary>
    /// Options is kept as one raw string; this class does not split or interpret it.
    /// </summary>
    private string options;
    [DataMember(Name = "options")]
    public string Options
    {
        get
        {
            return options;
        }

        set
        {
            options = value;
        }
    }
    [DataMember(Name = "type")]
    public string Type;
}
