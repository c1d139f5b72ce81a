// Add-in part of the shared connector library (missing from the code, written from the callers in
// 031 Polarion and 044 Jama): user settings, server settings, server info and stored credentials.
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Common.ApiConnector.Settings.Credentials;
using AlraNex.Connect.Common.Authentication;
using AlraNex.Connect.Common.Authentication.Contracts;
using UserCredentials = AlraNex.Connect.Common.ApiConnector.Settings.Credentials.UserCredentials;
using Newtonsoft.Json;

namespace AlraNex.Connect.Common.Addin.Features
{
    /// <summary>Optional functions of an add-in; each add-in turns on the ones it supports.</summary>
    public enum Feature
    {
        /// <summary>Links from model elements to the server items.</summary>
        Links,
        /// <summary>Checking a mapping's item types against the server.</summary>
        Types,
        CreateElements,
        /// <summary>Deleting remote elements from the model.</summary>
        DeleteElements,
    }

    /// <summary>
    /// A set of enabled features: adding one twice has no effect, and any feature not added counts
    /// as disabled.
    /// </summary>
    public class AddinFeatures
    {
        private readonly HashSet<Feature> _features = new();

        public void Add(Feature feature) => _features.Add(feature);

        /// <summary>Turns each listed feature on or off; an already set feature changes only with overwrite.</summary>
        public void AddFeatures(IDictionary<Feature, bool> features, bool overwrite)
        {
            // Example: with Links on, the input {Links: false, Types: true} with overwrite false
            // keeps Links and turns Types on; with overwrite true, Links is removed. A feature
            // that is not currently in the set is always processed, so a false value for it leaves
            // it off.
            foreach (KeyValuePair<Feature, bool> feature in features)
            {
                if (_features.Contains(feature.Key) && !overwrite)
                    continue;
                if (feature.Value)
                    _features.Add(feature.Key);
                else
                    _features.Remove(feature.Key);
            }
        }

        public bool IsEnabled(Feature feature) => _features.Contains(feature);
    }
}

namespace AlraNex.Connect.Common.Addin.Settings
{
    public class RateLimitSetting
    {
        /// <summary>Calls per second; 0 keeps the connector's default.</summary>
        public int PerSecond { get; set; }
        public int PerMinute { get; set; }
    }

    /// <summary>One configured server; its secrets are kept in the Windows credential store, not in the file.</summary>
    public class ServerSetting
    {
        /// <summary>
        /// Every new instance gets a fresh GUID. Deserializing a saved server replaces it with the
        /// stored id, and the credential key depends on that id.
        /// </summary>
        public string Id { get; set; } = Guid.NewGuid().ToString();
        public string ServerUrl { get; set; } = string.Empty;
        public AuthenticationType AuthenticationType { get; set; }
        public int HttpRequestTimeout { get; set; }
        /// <summary>
        /// Empty until SetCredentialManagerId runs during a save; an empty key makes the credential
        /// read return empty credentials.
        /// </summary>
        public string CredentialManagerId { get; set; } = string.Empty;
        /// <summary>
        /// JsonIgnore keeps the secrets out of the settings file; they are filled in from the
        /// credential store after loading.
        /// </summary>
        [JsonIgnore] public UserCredentials UsernameCredentials { get; set; } = new();
        [JsonIgnore] public UserCredentials AccessTokenCredentials { get; set; } = new();
        [JsonIgnore] public ApiCredentials ApiCredentials { get; set; } = new();

        /// <summary>The key under which this server's secrets are stored.</summary>
        public void SetCredentialManagerId() => CredentialManagerId = $"AlraNex.Connect:{Id}";

        /// <summary>
        /// Copies all three credential sets, whatever the authentication type. For access tokens,
        /// the token is the password of AccessTokenCredentials, which is how LoadCredentials stores
        /// it.
        /// </summary>
        public IServerAuthentication GetAuthentication() => new ServerAuthentication
        {
            ServerUrl = ServerUrl,
            AuthenticationType = AuthenticationType,
            AccessToken = AccessTokenCredentials.Password,
            UserCredential = UsernameCredentials,
            ApiCredential = ApiCredentials,
            HttpRequestTimeout = HttpRequestTimeout,
        };

        /// <summary>
        /// Lists and text views of a server show its URL.
        /// </summary>
        public override string ToString() => ServerUrl;
    }

    /// <summary>A server whose version may be set by hand when the server does not report it.</summary>
    public class VersionServerSetting : ServerSetting
    {
        /// <summary>
        /// Empty means the server is asked for its version; UseOverridenServerVersion applies this
        /// value only when it is non-empty.
        /// </summary>
        public string OverrideServerVersion { get; set; } = string.Empty;
    }

    public class UserSettings<TServerSetting> where TServerSetting : ServerSetting, new()
    {
        /// <summary>
        /// These defaults are also what ApplySettings falls back to, and a "{}" file keeps all of
        /// them.
        /// </summary>
        public List<TServerSetting> ServerList { get; set; } = new();
        public string ActiveServerId { get; set; } = string.Empty;
        public string DiagramImageFileExtension { get; set; } = "png";
        /// <summary>
        /// Defaults to the machine's processor count; a value of 0 or less fails SettingsAreValid.
        /// </summary>
        public int MaxConcurrentTasks { get; set; } = Environment.ProcessorCount;
        public RateLimitSetting RateLimit { get; set; } = new();
        public bool UseSuspectedFlagOnConnectors { get; set; }
        public bool ExtendedLogging { get; set; }

        /// <summary>The server chosen in the settings dialog (the first one when none is chosen).</summary>
        [JsonIgnore]
        public TServerSetting? ActiveServer => ServerList.FirstOrDefault(s => s.Id == ActiveServerId) ?? ServerList.FirstOrDefault();

        /// <summary>
        /// Copies every stored setting from another instance, and null is ignored. The server list
        /// and the rate limit are assigned by reference, so both instances share them afterwards.
        /// The method is virtual, so derived settings can copy their own fields.
        /// </summary>
        public virtual void TransferSettings(UserSettings<TServerSetting>? settingsToCopy)
        {
            if (settingsToCopy == null)
                return;
            ServerList = settingsToCopy.ServerList;
            ActiveServerId = settingsToCopy.ActiveServerId;
            DiagramImageFileExtension = settingsToCopy.DiagramImageFileExtension;
            MaxConcurrentTasks = settingsToCopy.MaxConcurrentTasks;
            RateLimit = settingsToCopy.RateLimit;
            UseSuspectedFlagOnConnectors = settingsToCopy.UseSuspectedFlagOnConnectors;
            ExtendedLogging = settingsToCopy.ExtendedLogging;
        }
    }

    /// <summary>A version as a server reports it ("3.25.12", "9.13.0 (build 42)"); unreadable gives 0.0.</summary>
    public class ServerVersion
    {
        public ServerVersion(string? text)
        {
            Text = text ?? string.Empty;
            Match match = Regex.Match(Text, @"\d+(\.\d+){0,3}");
            string number = match.Success ? match.Value : "0";
            // Version.TryParse rejects a single number, so "7" becomes "7.0". Text with no digits
            // gives "0" and therefore 0.0. A component too large for an int fails parsing and also
            // gives 0.0.
            Version = Version.TryParse(number.Contains('.') ? number : number + ".0", out Version? version) ? version : new Version(0, 0);
        }

        public string Text { get; }
        public Version Version { get; }

        /// <summary>
        /// Prefers the server's own text; the parsed number is shown only when no text was given.
        /// </summary>
        public string ToUsableString() => string.IsNullOrEmpty(Text) ? Version.ToString() : Text;
        public override string ToString() => ToUsableString();
    }

    /// <summary>What a server reported about itself: its version and whether the connector supports it.</summary>
    public abstract record ServerInfo : IServerInfo
    {
        /// <summary>
        /// The minimum version, parsed with the same rules as the reported one, so unreadable text
        /// gives 0.0.
        /// </summary>
        protected readonly Version _serverMinVersion;

        /// <summary>Info known without asking the server (taken as valid).</summary>
        protected ServerInfo(string serverVersion, string originalServerUrl, bool isValid, string serverMessage)
            : this(serverVersion, serverVersion, isValid, serverMessage, false, string.Empty, false, null)
        {
            // Runs after the chained constructor, which set OriginalServerUrl to null because it
            // received no server setting; this line replaces that with the given URL. The reported
            // version is also passed as the minimum version.
            OriginalServerUrl = originalServerUrl;
        }

        protected ServerInfo(string serverVersion, string serverVersionMin, bool isValid, string serverMessage, bool showHelpPageLink,
            string helpPageUri, bool useOverridenVersion, ServerSetting? serverSetting)
        {
            ServerVersion = new ServerVersion(serverVersion);
            _serverMinVersion = new ServerVersion(serverVersionMin).Version;
            IsValid = isValid;
            ServerMessage = serverMessage;
            ShowHelpPageLink = showHelpPageLink;
            HelpPageUri = helpPageUri;
            UseOverridenVersion = useOverridenVersion;
            ServerSetting = serverSetting;
            // Null when no server setting is given.
            OriginalServerUrl = serverSetting?.ServerUrl;
        }

        public ServerVersion ServerVersion { get; }
        public bool IsValid { get; }
        public string ServerMessage { get; }
        public bool ShowHelpPageLink { get; }
        public string HelpPageUri { get; }
        public bool UseOverridenVersion { get; }
        public ServerSetting? ServerSetting { get; }
        public string? OriginalServerUrl { get; }
        /// <summary>
        /// Evaluated on every read by the derived class's check.
        /// </summary>
        public bool IsSupported => IsServerVersionSupported();

        protected abstract bool IsServerVersionSupported();
    }

    /// <summary>A server as listed in the server settings dialog.</summary>
    public class ServerModel<TServerSetting> where TServerSetting : ServerSetting, new()
    {
        public ServerModel(TServerSetting setting) => Setting = setting;

        public TServerSetting Setting { get; }
        public string DisplayName => Setting.ServerUrl;
        public override string ToString() => DisplayName;
    }
}

namespace AlraNex.Connect.Common.ApiConnector.Settings.Credentials
{
    /// <summary>User name and password (or token) of a server, as kept in the credential store.</summary>
    public class UserCredentials : Authentication.Contracts.UserCredentials
    {
    }

    /// <summary>Reads, writes and removes server secrets in the Windows credential store (generic credentials).</summary>
    public static class CommonExtensionMethods
    {
        /// <summary>
        /// The Windows values for generic credentials and for local-machine persistence, which
        /// keeps an entry for this user on this computer across sign-ins.
        /// </summary>
        private const int CRED_TYPE_GENERIC = 1, CRED_PERSIST_LOCAL_MACHINE = 2;
        private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Field order and types mirror Windows' CREDENTIALW structure and must not change, because
        /// the marshaller lays the fields out in this sequence.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct Credential
        {
            public int Flags, Type;
            public string TargetName, Comment;
            public System.Runtime.InteropServices.ComTypes.FILETIME LastWritten;
            public int CredentialBlobSize;
            public IntPtr CredentialBlob;
            public int Persist, AttributeCount;
            public IntPtr Attributes;
            public string TargetAlias, UserName;
        }

        [DllImport("advapi32.dll", EntryPoint = "CredReadW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool CredRead(string target, int type, int flags, out IntPtr credential);

        [DllImport("advapi32.dll", EntryPoint = "CredWriteW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool CredWrite(ref Credential credential, int flags);

        [DllImport("advapi32.dll", EntryPoint = "CredDeleteW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool CredDelete(string target, int type, int flags);

        [DllImport("advapi32.dll")]
        private static extern void CredFree(IntPtr buffer);

        /// <summary>The credentials stored under the key; empty when none are stored.</summary>
        public static UserCredentials FromCredentialManager(string target)
        {
            var result = new UserCredentials();
            try
            {
                // An empty key, or a failed read such as a missing entry, returns empty
                // credentials.
                if (string.IsNullOrEmpty(target) || !CredRead(target, CRED_TYPE_GENERIC, 0, out IntPtr pointer))
                    return result;
                try
                {
                    var credential = Marshal.PtrToStructure<Credential>(pointer);
                    result.Username = credential.UserName ?? string.Empty;
                    // CredentialBlobSize is in bytes and the blob is UTF-16, so halving it gives
                    // the character count: 6 bytes give 3 characters.
                    result.Password = credential.CredentialBlobSize > 0 ? Marshal.PtrToStringUni(credential.CredentialBlob, credential.CredentialBlobSize / 2) : string.Empty;
                }
                finally
                {
                    // The buffer that Windows allocated is released even when reading the
                    // structure throws.
                    CredFree(pointer);
                }
            }
            catch (Exception ex) when (ex is DllNotFoundException or EntryPointNotFoundException)
            {
                // Without the store's DLL or entry point, the result stays empty instead of the
                // call throwing.
                _logger.Warn($"No credential store: {ex.Message}");
            }
            return result;
        }

        public static bool ToCredentialManager(string target, IUserCredential credentials)
        {
            // The password is copied to unmanaged UTF-16 memory, and null is stored as an empty
            // string.
            IntPtr blob = Marshal.StringToCoTaskMemUni(credentials.Password ?? string.Empty);
            try
            {
                // The size is in bytes, so a 3-character password gives 6. CredWrite replaces any
                // existing entry with the same key.
                var credential = new Credential
                {
                    Type = CRED_TYPE_GENERIC, TargetName = target, UserName = credentials.Username ?? string.Empty, Persist = CRED_PERSIST_LOCAL_MACHINE,
                    CredentialBlob = blob, CredentialBlobSize = (credentials.Password ?? string.Empty).Length * 2,
                };
                // A refused write throws Win32Exception with the Windows error code; only a
                // missing DLL or entry point is turned into false.
                if (!CredWrite(ref credential, 0))
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                return true;
            }
            catch (Exception ex) when (ex is DllNotFoundException or EntryPointNotFoundException)
            {
                _logger.Warn($"No credential store: {ex.Message}");
                return false;
            }
            finally
            {
                // The unmanaged copy of the password is zeroed before it is freed, on success and
                // on failure alike.
                Marshal.ZeroFreeCoTaskMemUnicode(blob);
            }
        }

        public static void RemoveCredentialManager(string target)
        {
            try
            {
                // The result of CredDelete is not checked, so removing an absent key does nothing
                // visible, and an empty key skips the call.
                if (!string.IsNullOrEmpty(target))
                    CredDelete(target, CRED_TYPE_GENERIC, 0);
            }
            catch (Exception ex) when (ex is DllNotFoundException or EntryPointNotFoundException)
            {
                _logger.Warn($"No credential store: {ex.Message}");
            }
        }
    }
}
