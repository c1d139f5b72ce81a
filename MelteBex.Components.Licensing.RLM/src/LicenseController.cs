/*
 * Wraps a LicenseManager so callers can check, apply, demo and release product licenses, turning
 * each LicenseInfo into a LicenseResponse that is logged, raised through LicenseChanged and
 * usually stored in the LicenseResponse property. The constructor resolves the license directory,
 * can copy bundled license files into it, prepares the RLM log path and builds one long-lived
 * manager. A check runs CheckLicense → CheckLicenseWithProduct → ChangeProductVersion →
 * InitLicense, which sets roaming, checks out when the status is Unknown and starts a heartbeat
 * whose callback runs the same check again; CheckCopiedLicense can then fall back to the demo
 * product. New keys and floating servers are written to timestamped files, validated with a
 * throwaway manager, and then either kept (older key files go to History) or deleted. A static
 * lock serializes this work across every instance in the process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Extensions.Logging;

using MelteBex.Components.Licensing.RLM.Properties;

namespace MelteBex.Components.Licensing.RLM
{
    /// <summary>
    /// Finalizable and disposable: both paths dispose the manager, but the request counter is
    /// disposed only by an explicit Dispose.
    /// </summary>
    public class LicenseController : IDisposable
    {
        public delegate void LicenseChangedDelegate(LicenseResponse licenseResponse);

        /// <summary>
        /// Raised synchronously from CreateLicenseResponse, which in every shown caller runs while
        /// SyncLock is held, so a handler that waits on another thread needing that lock will
        /// block.
        /// </summary>
        public event LicenseChangedDelegate LicenseChanged;
        /// <summary>
        /// Set by CheckLicense, RequestOfflineFloating, ReturnOfflineFloating and by successful key
        /// or floating applications; StartDemo and heartbeat checks return or raise a response
        /// without storing it here.
        /// </summary>
        public LicenseResponse LicenseResponse { get; private set; }

        private const string LicenseFileExtension = ".lic";
        /// <summary>
        /// Used as an exact file name: IsRoamingEnabled requires this file to exist in the license
        /// directory, and MoveToHistory excludes it.
        /// </summary>
        private const string RoamingFilePrefix = "roaming.lic";
        /// <summary>
        /// Also an exact file name, copied from the bundled source folder when demos are allowed
        /// and excluded from history moves.
        /// </summary>
        private const string DemoFilePrefix = "demo.lic";
        /// <summary>
        /// ApplyFloatingLicense appends a timestamp and LicenseFileExtension to this, so the
        /// written name holds ".lic" twice, and it never matches the "license-*.lic" pattern that
        /// MoveToHistory searches.
        /// </summary>
        private const string FloatingFilePrefix = "floating-.lic";
        /// <summary>
        /// Serves both as the exact bundled source file name copied on first run and as the start
        /// of every timestamped key file that ApplyLicenseKey writes.
        /// </summary>
        private const string DefaultFilePrefix = "license-";
        /// <summary>
        /// SetRoaming lowers any positive roaming day count to this value whenever it is not in
        /// offline mode.
        /// </summary>
        private const int MinRoamMaxDays = 0;
        /// <summary>
        /// Default DaysLeft for a response whose license is invalid, and the day count
        /// ReturnOfflineFloating passes to give a roaming license back.
        /// </summary>
        private const int RoamOfflineMaxDays = -1;
        private const int RoamOnlineMaxDays = 90;

        /// <summary>
        /// Static, so all controllers share it; Monitor locks are reentrant, which lets nested
        /// calls such as CheckLicenseWithProduct → InitLicense take it again on the same thread.
        /// </summary>
        private static readonly object SyncLock = new object();
        private static readonly Regex IPornamePortRegex = new Regex(@"\d+\.\d+\.\d+\.\d+|\w+[\.\w+]+");

        /// <summary>
        /// Built from ProductVersion; _demoProduct uses DemoVersion. InitLicensePath rebuilds both.
        /// </summary>
        private Product _product;
        private Product _demoProduct;
        /// <summary>
        /// Absolute form of settings.LicensePath; it may name a directory or a .lic file, which
        /// IsRoamingEnabled handles.
        /// </summary>
        private string _targetLicenseDir;
        private readonly LicenseManager _licenseManager;
        private readonly ILogger _logger;
        /// <summary>
        /// Static, so the most recently constructed controller's "Options" logger is the one all
        /// instances write to.
        /// </summary>
        private static ILogger _optionLogger;
        /// <summary>
        /// Stays null when LogFilePathRLM is blank or its directory can't be created; only the
        /// temporary managers receive it.
        /// </summary>
        private string _rlmLogPath;
        private readonly LicenseControllerSettings _settings;
        /// <summary>
        /// Replaced on every InitLicense with a counter of RetryCount and handed to the heartbeat.
        /// </summary>
        private CountdownEvent _requestCounter = new CountdownEvent(0);
        private bool _disposed;
        /// <summary>
        /// Set by CheckLicense and passed to the manager only when a checkout happens.
        /// </summary>
        private string _hostId;
        private readonly ILoggerFactory _loggerFactory;

        public LicenseController(LicenseControllerSettings settings, ILoggerFactory loggerFactory)
        {
            lock (SyncLock)
            {
                _logger = loggerFactory.CreateLogger<LicenseController>();
                _logger.LogDebug("RLM LicenseController created");

                _optionLogger = loggerFactory.CreateLogger("Options");

                _settings = settings;
                // Caps the demo period at 90 days by writing into the caller's settings object, so
                // the caller sees the cap too.
                if (_settings.DemoMaxDays > 90)
                {
                    _settings.DemoMaxDays = 90;
                }

                _loggerFactory = loggerFactory;

                // Must run before the directory check below, because it sets _targetLicenseDir and
                // both product objects.
                InitLicensePath();

                // Also checking File.Exists stops a directory being created when the path names an
                // existing license file.
                if (!File.Exists(_targetLicenseDir)
                    && !Directory.Exists(_targetLicenseDir))
                {
                    Directory.CreateDirectory(_targetLicenseDir);
                }

                if (_settings.CopyLicensesOnFirstRun)
                {
                    // Exceptions from copying are not caught, so a failed copy aborts
                    // construction.
                    CopyLicenseFilesToServer();
                }

                // always create RLM log
                CreateRlmLogPath();

                // The manager gets settings.LicensePath as given, not the resolved
                // _targetLicenseDir, and a null log path; it is the only manager later calls
                // reuse.
                _licenseManager = new LicenseManager(_loggerFactory, 
                                                     _settings.LicensePath, 
                                                     new Product(_settings.ProductName, _settings.ProductVersion), 
                                                     null, 
                                                     _settings.RoamMaxDays, 
                                                     _settings.AllowRoaming);
            }
        }

        ~LicenseController()
        {
            // Runs Dispose(false), which still disposes the license manager and takes SyncLock.
            Dispose(false);
        }

        private void CallLicenseChanged(LicenseResponse licenseResponse)
        {
            _logger.LogDebug("CallLicenseChanged");

            // Copying the delegate first means a handler that unsubscribes after the null check
            // can't cause a NullReferenceException.
            var temp = LicenseChanged;
            if (temp == null)
                return;

            temp(licenseResponse);
        }

        /// <summary>
        /// Only the log file's parent directory is created; on any failure _rlmLogPath keeps its
        /// previous value and a warning is logged.
        /// </summary>
        private void CreateRlmLogPath()
        {
            lock (SyncLock)
            {
                _logger.LogDebug("CreateRlmLogPath()");

                try
                {
                    if (!string.IsNullOrWhiteSpace(_settings.LogFilePathRLM))
                    {
                        var path = GetAbsoluteLocation(_settings.LogFilePathRLM);
                        // GetDirectoryName returns null for a root path, so CreateDirectory throws
                        // there and the catch below logs it.
                        Directory.CreateDirectory(Path.GetDirectoryName(path!));

                        _rlmLogPath = path;
                        _logger.LogDebug("{0} was created", _rlmLogPath);
                    }
                    else
                    {
                        _logger.LogError("_settings.LogFilePathRLM was empty or whitespace");
                    }
                }
                catch (Exception e)
                {
                    _logger.LogWarning(e,"Couldn't create RLM log directory");
                }
            }
        }

        private void CopyLicenseFilesToServer()
        {
            _logger.LogDebug("CopyLicenseFilesToServer");

            // The source is the application's base directory, not a per-user data folder.
            var localAppDataDir = AppContext.BaseDirectory;
            var relativeLicenseSourcePath = _settings.RelativeLicenseSourcePath;
            if (string.IsNullOrEmpty(relativeLicenseSourcePath))
            {
                // Fallback source folder relative to the base directory, written with a backslash
                // separator.
                relativeLicenseSourcePath = "DefaultData\\License";
            }
            var sourceDir = Path.Combine(localAppDataDir,
                                        relativeLicenseSourcePath);
            var filePrefixList = new List<string>()
                {
                    DefaultFilePrefix
                };
            if (_settings.AllowDemo)
            {
                filePrefixList.Add(DemoFilePrefix);
            }

            foreach (var filePrefix in filePrefixList)
            {
                
                // Each prefix is used as a whole file name, so the source must contain files named
                // exactly "license-" and "demo.lic".
                var sourceFile = new FileInfo(Path.Combine(sourceDir, filePrefix));
                var targetFile = new FileInfo(Path.Combine(_targetLicenseDir, filePrefix));
                if (!sourceFile.Exists)
                {
                    _logger.LogError("Couldn't find " + sourceFile.FullName + " - continuing check for other file prefixes...");
                    continue;
                }
                if (!Directory.Exists(_targetLicenseDir))
                {
                    Directory.CreateDirectory(_targetLicenseDir);
                }
                // Copies when the target is missing or the source is newer, overwriting; an older
                // or equal source leaves the target alone.
                if (!targetFile.Exists ||
                    sourceFile.LastWriteTime > targetFile.LastWriteTime)
                {
                    // Logged before CopyTo runs, so the message appears even if the copy then
                    // throws.
                    _logger.LogDebug("Copied " + sourceFile.FullName + " to " + targetFile.FullName);
                    sourceFile.CopyTo(targetFile.FullName, true);
                    continue;
                }
                _logger.LogDebug("File " + sourceFile.FullName + " was not copied to " + targetFile.FullName);
            }
        }

        /// <summary>
        /// Blank input is returned unchanged. An existing directory (checked against the working
        /// directory) or a rooted path becomes a full path; anything else goes under the roaming
        /// ApplicationData folder, e.g. "Licenses" becomes ApplicationData\RLM\Licenses.
        /// </summary>
        private static string GetAbsoluteLocation(string location)
        {
            if (string.IsNullOrWhiteSpace(location))
            {
                return location;
            }
            if (Directory.Exists(location) || Path.IsPathRooted(location))
            {
                return Path.GetFullPath(location);
            }

            var localAppDataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            return Path.GetFullPath(Path.Combine(localAppDataDir, "RLM", location));
        }

        /// <summary>
        /// Every check passes through here: it resets the retry counter, applies roaming, checks
        /// out only when nothing has been checked out yet, and restarts the heartbeat.
        /// </summary>
        private void InitLicense(Product activeProduct, int? maxRoamingDays = null, bool isOfflineMode = false)
        {
            _logger.LogDebug("InitLicense");

            // Force serialized execution across multiple calling threads to avoid license server overload
            lock (SyncLock)
            {
                // Disposes the previous counter before replacing it, so the counter handed to an
                // earlier StartAutoHeartbeat call is disposed here.
                _requestCounter?.Dispose();
                _requestCounter = new CountdownEvent(_settings.RetryCount);
                SetRoaming(maxRoamingDays, isOfflineMode);
                // When the status is anything but Unknown, the existing checkout is reused and
                // only the heartbeat is restarted; the host id is applied only on this branch.
                if (_licenseManager.LicenseInfo.Status == LicenseStatus.Unknown)
                {
                    _licenseManager.SetHost(_hostId);
                    _licenseManager.CheckoutLicense(activeProduct);
                }

                // The interval is truncated to whole seconds. The callback re-enters
                // CheckLicenseWithProduct, which calls InitLicense again, so each callback resets
                // the counter and calls StartAutoHeartbeat anew; its response is discarded but
                // LicenseChanged still fires.
                _licenseManager.StartAutoHeartbeat((int) _settings.HeartbeatInterval.TotalSeconds, true, 
                    _requestCounter, () =>
                    {
                        CheckLicenseWithProduct(activeProduct);
                    });
            }
        }

        /// <summary>
        /// Does nothing when roaming is disabled. Online, a positive day count is lowered to 0,
        /// while null and values ≤ 0 pass through; offline, the value is kept. With RoamMaxDays 30:
        /// online sends 0, offline sends 30, and ReturnOfflineFloating sends -1.
        /// </summary>
        private void SetRoaming(int? maxRoamingDaysParam, bool isOfflineModus)
        {
            _logger.LogDebug("SetRoaming");

            if (!_settings.AllowRoaming)
            {
                return;
            }

            int? maxRoamingDays = maxRoamingDaysParam;
            if (!isOfflineModus)
            {
                // A null int? compares false here, so null reaches SetRoamingOption unchanged.
                if (maxRoamingDays > MinRoamMaxDays)
                {
                    maxRoamingDays = MinRoamMaxDays;
                }
            }
            _licenseManager.SetRoamingOption(maxRoamingDays);
        }

        private void MoveToHistory(string path)
        {
            // Only files named "license-*.lic" are moved, and the file just written is excluded by
            // exact path comparison; this works because both paths are built from
            // _targetLicenseDir.
            var files = Directory.GetFiles(_targetLicenseDir, "license-*.lic")  // get current files
                                 .Where(
                                        currentFilePath => currentFilePath != path
                                        && Path.GetFileName(currentFilePath) != DemoFilePrefix 
                                        && Path.GetFileName(currentFilePath) != RoamingFilePrefix)
                                 .ToList();

            // Returns before logging or creating History when there is nothing to move.
            if (!files.Any())
            {
                return;
            }

            _logger.LogDebug("MoveToHistory");

            var historyDir = Path.Combine(_targetLicenseDir, "History");
            Directory.CreateDirectory(historyDir);

            foreach (var file in files)
            {
                var targetFilePath = string.Empty;
                try
                {
                    targetFilePath = Path.Combine(historyDir, Path.GetFileName(file));
                    if (File.Exists(targetFilePath))
                    {
                        // On a name clash the file is renamed with a 12-hour "hh" timestamp and a
                        // ".- deleted" suffix: a "license-" file becomes "license-" plus the
                        // stamp, and any other becomes its base name plus ".lic" plus the stamp. A
                        // second clash within the same second makes File.Move throw, which is
                        // logged, and the file stays in place.
                        var newName = (Path.GetFileNameWithoutExtension(file).StartsWith(DefaultFilePrefix)
                                           ? DefaultFilePrefix
                                           : Path.GetFileNameWithoutExtension(file) + ".lic") + DateTime.Now.ToString("yyyyMMdd_hhmmss") + ".- deleted";
                        targetFilePath = Path.Combine(historyDir, newName);
                    }
                    File.Move(file, targetFilePath);
                    _logger.LogInformation($"Moved old license file to: {targetFilePath}");
                }
                catch (Exception exception)
                {
                    _logger.LogWarning(exception, "Couldn't move file {0} to {1}", file, targetFilePath);
                }
            }
        }

        private bool Valid(LicenseInfo newLicenseInfo)
        {
            // Feeds ShowExpireMessage: true for a valid license with days left that is either
            // roaming or within DemoMaxDays. With DemoMaxDays 30, a non-roaming license with 12
            // days gives true, and one with 45 days gives false.
            return newLicenseInfo.IsValid && newLicenseInfo.DaysRemaining > 0 && (newLicenseInfo.Roaming.IsRoamingLicense || newLicenseInfo.DaysRemaining <= _settings.DemoMaxDays);
        }

        /// <summary>
        /// Is the License Floating
        /// </summary>
        private static bool IsFloating(LicenseInfo licenseInfo)
        {
            // Counts roaming licenses as floating too, which drives the response's IsFloating flag
            // and LicenseType.
            return licenseInfo.IsFloating || licenseInfo.Roaming.IsRoamingLicense;
        }

        /// <summary>
        /// A demo is offered only if demos are allowed, the license is invalid with a definite
        /// status that is not a demo state (expired, unavailable or running), and the manager finds
        /// a demo license for DemoVersion in the directory.
        /// </summary>
        private bool IsDemoAvailable(LicenseInfo licenseInfo)
        {
            _logger.LogDebug("CheckDemo");

            if (!_settings.AllowDemo)
            {
                return false;
            }

            if (!licenseInfo.IsValid
                && licenseInfo.Status != LicenseStatus.Unknown
                && licenseInfo.Status != LicenseStatus.LicenseDemoExpired)
            {
                return licenseInfo.Status != LicenseStatus.LicenseDemoNotAvailable
                    && licenseInfo.Status != LicenseStatus.LicenseDemoRunning
                    && LicenseManager.IsDemoLicenseAvailable(_targetLicenseDir, _settings.DemoVersion);
            }

            return false;
        }

        /// <summary>
        /// Rerun by ApplyLicenseKey, so changed path or product settings take effect there; the
        /// existing _licenseManager is not rebuilt.
        /// </summary>
        private void InitLicensePath()
        {
            _targetLicenseDir = GetAbsoluteLocation(_settings.LicensePath);

            _product = new Product(_settings.ProductName, _settings.ProductVersion);
            _demoProduct = new Product(_settings.ProductName, _settings.DemoVersion);
        }

        /// <summary>
        /// Always an online re-initialization using RoamMaxDays, so SetRoaming lowers a positive
        /// value to 0.
        /// </summary>
        private void ChangeProductVersion(Product activeProduct)
        {
            _logger.LogDebug("ChangeProductVersion");

            InitLicense(activeProduct, _settings.RoamMaxDays);
        }

        private LicenseInfo GetLicenseInfoFromFile(string filepath)
        {
            _logger.LogDebug("GetLicenseInfoFromFile");

            // A throwaway manager opened on the given file with the full product (never the demo
            // product) and the RLM log path, so the main manager's state is untouched.
            var tempLicenseManager = new LicenseManager(_loggerFactory, filepath, _product, _rlmLogPath, _settings.RoamMaxDays, _settings.AllowRoaming);
            if (tempLicenseManager.LicenseInfo.Status == LicenseStatus.Unknown)
                tempLicenseManager.CheckoutLicense(_product);

            var licenseInfo = tempLicenseManager.LicenseInfo;
            // The info is read before the checkout is released.
            tempLicenseManager.ReleaseLicense();

            return licenseInfo;
        }

        private void InitFloatingLicense(string serverUrl, string targetFile)
        {
            _logger.LogDebug("_InitFloatingLicense");

            try
            {
                var uses = SplitIpAndPort(serverUrl, -1);
                var url = uses.Item1;
                var value = url;
                if (uses.Item2 > -1) 
                    value += "@" + uses.Item2;

                File.WriteAllText(targetFile, $@"floating@{value}");
            }
            catch (Exception ex)
            {
                // Write failures are only logged, so the caller then validates a file that may not
                // exist.
                _logger.LogError(ex, ex.Message);
            }
        }

        /// <summary>
        /// Split the IpAndPort string that is defined in the Options-file
        /// and split it into a Ip and a port
        /// </summary>
        /// <param name="defaultPort">The RLM's default port</param>
        /// <returns>A <see cref="Tuple"/>. The first entry is the Ip. The second is the Port. The Port is <paramref name="defaultPort"/> if not set</returns>
        private Tuple<string, int> SplitIpAndPort(string ipAndPort, int defaultPort = 5053)
        {
            // The match sequence is enumerated twice. The ip is the first token containing a dot;
            // the port text is the first token after any leading dotted ones. For "myserver:5053",
            // which has no dot, the ip is null and "myserver" fails to parse, so the default port
            // is used.
            var ipPornames = IPornamePortRegex.Matches(ipAndPort).OfType<Match>().Select(m => m.Value);

            var ip = ipPornames.SkipWhile(ipporname => !ipporname.Contains(".")).FirstOrDefault();
            var portText = ipPornames.SkipWhile(ipporname => ipporname.Contains(".")).FirstOrDefault();
            var port = int.TryParse(portText, out var parsedPort) ? parsedPort : defaultPort;

            return new Tuple<string, int>(ip, port);
        }

        /// <summary>
        /// Is Roaming enabled?
        /// </summary>
        /// <param name="licenseInfo">License data</param>
        /// <returns>True, if Roaming is possible</returns>
        private bool IsRoamingEnabled(LicenseInfo licenseInfo)
        {
            // Roaming is offered only when it is allowed, the license is valid, roaming.lic exists
            // beside the licenses, the manager reports a roaming license for the product version,
            // and the license is floating or already roaming.
            _logger.LogDebug("IsRoamingEnabled");

            if (!_settings.AllowRoaming)
            {
                // roaming is disabled via options
                return false;
            }
            
            var result = licenseInfo.IsValid;
            if (!result)
            {
                // license is no valid license
                return false;
            }

            if (result)
            {
                // target license dir is valid
                var targetFile = _targetLicenseDir;
                if (!string.IsNullOrWhiteSpace(_targetLicenseDir))
                {
                    // When the configured path names a .lic file, its directory is searched for
                    // roaming.lic instead.
                    if (Path.GetExtension(targetFile).Equals(LicenseFileExtension, StringComparison.InvariantCultureIgnoreCase))
                    {
                        targetFile = Path.GetDirectoryName(targetFile);
                    }
                    result &= File.Exists(Path.Combine(targetFile, RoamingFilePrefix));
                }
                else
                {
                    return false;
                }
            }

            // This check receives _targetLicenseDir unchanged, even when it names a .lic file.
            result &= LicenseManager.IsRoamingLicenseAvailable(_targetLicenseDir, _product.Version);

            // floating or roaming license
            result &= (licenseInfo.IsFloating || licenseInfo.Roaming.IsRoamingLicense);

            return result;
        }

        /// <summary>
        /// Falls back to the demo product only for three failure statuses; other invalid states,
        /// such as an expired license, keep the current result.
        /// </summary>
        private void CheckCopiedLicense()
        {
            _logger.LogDebug("CheckCopiedLicense");

            if (!_licenseManager.LicenseInfo.IsValid && _settings.AllowDemo)
            {
                // do this if no valid license is found
                if (_licenseManager.LicenseInfo.Status == LicenseStatus.LicenseDataNotFound ||
                    _licenseManager.LicenseInfo.Status == LicenseStatus.LicenseWrongProduct ||
                    _licenseManager.LicenseInfo.Status == LicenseStatus.ServerError)
                {
                    _licenseManager.ResetLicenseInfo();
                    _licenseManager.ReleaseLicense();
                    // Called without a day count, so SetRoaming passes null through.
                    InitLicense(_demoProduct);
                }
            }
        }

        /// <summary>
        /// Test if a connection is possible
        /// </summary>
        /// <param name="url">IP or PORT is valid</param>
        /// <returns>true, if connection is possible</returns>
        public bool TestConnection(string url)
        {
            var result = false;
            try
            {
                // The default port of 5053 applies when the URL has none; any exception is logged
                // and reported as false.
                var uses = SplitIpAndPort(url);
                result = LicenseManager.TestServerConnection(uses.Item1, uses.Item2);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, ex.Message);
            }
            return result;
        }

        public StatusMessage ApplyLicenseFile(string filePath)
        {
            _logger.LogDebug("ApplyLicenseFile");

            // This invalid-path result is returned untouched when the path is blank or the file
            // doesn't exist.
            var status = new StatusMessage { Success = false, Message = Resources.AppyLicenseFile_Invalid_Path_File };
            try
            {
                if (!String.IsNullOrWhiteSpace(filePath))
                {
                    if (File.Exists(filePath))
                    {
                        // The file's whole text is treated as the license key.
                        status = ApplyLicenseKey(File.ReadAllText(filePath));
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "ApplyLicenseFile");
                status.Success = false;
                // The message carries the full exception text, including the stack trace.
                status.Message = ex.ToString();
            }
            return status;
        }

        public StatusMessage ApplyLicenseKey(string licenseKey)
        {
            _logger.LogDebug("ApplyLicenseKey");

            StatusMessage statusMessage;
            lock (SyncLock)
            {
                try
                {
                    // Rereads settings each time, so a changed LicensePath or product version
                    // applies to the new file.
                    InitLicensePath();

                    if (!Directory.Exists(_targetLicenseDir))
                    {
                        Directory.CreateDirectory(_targetLicenseDir);
                    }

                    // The name is stamped to the second with a 12-hour hour field, so two
                    // applications in the same second collide and fail through the exception
                    // below.
                    string targetFile = Path.Combine(_targetLicenseDir, DefaultFilePrefix + DateTime.Now.ToString("yyyyMMdd_hhmmss") + LicenseFileExtension);
                    if (File.Exists(targetFile))
                    {
                        throw new InvalidOperationException("Couldn't write to license file: " + targetFile);
                    }

                    File.WriteAllText(targetFile, licenseKey);

                    // The main manager's checkout is released before validation and is not checked
                    // out again here; that waits for the next check or heartbeat.
                    _licenseManager?.ReleaseLicense();

                    var newLicenseInfo = GetLicenseInfoFromFile(targetFile);
                    if (newLicenseInfo.IsValid)
                    {
                        // Only once the new key proves valid are the older "license-" files moved,
                        // and the new response is published and stored.
                        MoveToHistory(targetFile);
                        LicenseResponse = CreateLicenseResponse(newLicenseInfo);
                        statusMessage = new StatusMessage { Success = true, Message = Resources.ApplyLicenseKey_is_valid };
                    }
                    else
                    {
                        // An invalid key leaves no file behind, and its status is mapped to a
                        // user-facing message.
                        File.Delete(targetFile);
                        statusMessage = new StatusMessage
                        {
                            Success = false,
                            Message = this.GetLicenseResponseMessage(newLicenseInfo.Status)
                        };
                    }
                }
                catch (Exception e)
                {
                    _logger.LogError(e, e.Message);
                    statusMessage = new StatusMessage { Success = false, Message = e.ToString() };
                }
            }

            return statusMessage;
        }

        /// <summary>
        /// Gives a dedicated message only for expired and wrong-version statuses; every other
        /// status, including Unknown, gets the generic invalid message.
        /// </summary>
        private string GetLicenseResponseMessage(LicenseStatus licenseStatus)
        {
            switch (licenseStatus)
            {
                case LicenseStatus.LicenseExpired:
                    {
                        return Resources.LicenseExpired;
                    }
                case LicenseStatus.LicenseWrongVersion:
                    {
                        return Resources.LicenseWrongVersion;
                    }
                default:
                    {
                        return Resources.LicenseInvalid;
                    }
            }
        }

        /// <summary>
        /// Unlike ApplyLicenseKey, this neither refreshes settings nor creates the directory nor
        /// releases the main manager, and it returns the raw LicenseInfo rather than a response.
        /// </summary>
        public LicenseInfo ApplyFloatingLicense(string serverUrl)
        {
            lock (SyncLock)
            {
                if (string.IsNullOrWhiteSpace(serverUrl))
                {
                    // Thrown while SyncLock is held; the lock is released as the exception leaves
                    // the block.
                    throw new ArgumentNullException(nameof(serverUrl));
                }

                _logger.LogDebug("ApplyFloatingLicense for " + serverUrl);

                var targetFile = Path.Combine(_targetLicenseDir, FloatingFilePrefix + DateTime.Now.ToString("yyyyMMdd_hhmmss") + LicenseFileExtension);

                InitFloatingLicense(serverUrl, targetFile);

                var info = GetLicenseInfoFromFile(targetFile);

                // Success also requires a status other than LicenseExpired; on failure the written
                // file is deleted, and a delete error is only logged.
                if (info.IsValid && info.Status != LicenseStatus.LicenseExpired)
                {
                    MoveToHistory(targetFile);
                    LicenseResponse = CreateLicenseResponse(info);

                    return info;
                }

                try
                {
                    File.Delete(targetFile);
                }
                catch (Exception e)
                {
                    _logger.LogWarning(e, e.Message);
                }

                return info;
            }
        }

        public LicenseResponse StartDemo()
        {
            _logger.LogDebug("StartDemo");

            lock (SyncLock)
            {
                // With demos disallowed, the call only reports the current state; either way the
                // response is published but not stored.
                if (_settings.AllowDemo)
                {
                    _licenseManager.StartDemo(_settings.DemoMaxDays, _demoProduct);
                }

                return CreateLicenseResponse(_licenseManager.LicenseInfo);
            }
        }

        /// <summary>
        /// Checkout license for Online and Roaming
        /// </summary>
        private LicenseResponse CheckLicenseWithProduct(Product activeProduct)
        {
            _logger.LogDebug("CheckLicenseWithProduct");

            lock (SyncLock)
            {
                ChangeProductVersion(activeProduct);
                if (_settings.AllowDemo)
                {
                    CheckCopiedLicense();
                }
                return CreateLicenseResponse(_licenseManager.LicenseInfo);
            }
        }

        private LicenseResponse CreateLicenseResponse(LicenseInfo licenseInfo)
        {
            // Starts from defaults, most of which are overwritten below; DaysLeft stays -1 unless
            // the license is valid.
            var licenseResponse = new LicenseResponse
                                      {
                                          IsLicenseValid = false,
                                          IsDemoAvailable = false,
                                          DaysLeft = RoamOfflineMaxDays,
                                          IsDemo = false,
                                          Customer = string.Empty,
                                          Contract = string.Empty,
                                          Issuer = string.Empty,
                                          IssueDate = string.Empty,
                                          IsExpired = false,
                                          ProductName = string.Empty,
                                          LicenseType = "Online",
                                          Share = string.Empty,
                                          LastErrorMessage = string.Empty,
                                          HostId = string.Empty,
                                          Status = LicenseStatus.Unknown
                                      };

            licenseResponse.Issuer = licenseInfo.Issuer;
            licenseResponse.IssueDate = licenseInfo.Issued;
            licenseResponse.IsExpired = licenseInfo.Status == LicenseStatus.LicenseExpired;
            licenseResponse.ProductName = licenseInfo.ProductName;
            licenseResponse.LicensePath = _targetLicenseDir;
            // Overwritten at the later IsDemo assignment, so the response's final IsDemo value
            // comes from DetachedDemo.
            licenseResponse.IsDemo = licenseInfo.Status == LicenseStatus.LicenseDemoRunning;
            licenseResponse.IsFloating = IsFloating(licenseInfo);
            licenseResponse.IsRoaming = licenseInfo.Roaming.IsRoamingLicense;
            licenseResponse.RoamingMaxDays = licenseInfo.Roaming.MaxDays;
            licenseResponse.RoamingMaxLicenses = licenseInfo.Roaming.MaxLicenses;
            // A floating license gives "Floating", a roaming one "Floating - Offline" because
            // IsFloating also counts roaming, and any other "Online".
            licenseResponse.LicenseType = (IsFloating(licenseInfo) ? "Floating" : "Online") + (licenseInfo.Roaming.IsRoamingLicense ? " - Offline" : "");
            // Enum.GetName returns null when the value is not a defined Share member.
            licenseResponse.Share = Enum.GetName(typeof(Share), licenseInfo.Share);
            licenseResponse.HoldTime = licenseInfo.HoldTime;
            licenseResponse.MinCheckoutTime = licenseInfo.MinCheckoutTime;
            licenseResponse.MaxShare = licenseInfo.MaxShare;
            licenseResponse.FloatingUrl = licenseInfo.LicenseServer;
            licenseResponse.Customer = licenseInfo.Customer;
            licenseResponse.Contract = licenseInfo.Contract;
            // Prefers the host id given to CheckLicense and otherwise asks the manager; it is null
            // if there is no manager.
            licenseResponse.HostId = (string.IsNullOrEmpty(_hostId) ? _licenseManager?.GetHostId() : _hostId);
            licenseResponse.Status = licenseInfo.Status;
            licenseResponse.Type = licenseInfo.Type.ToString();
            licenseResponse.LastErrorMessage = licenseInfo.LastErrorMessage;
            licenseResponse.HasServerError = licenseInfo.Status == LicenseStatus.ServerError;
            licenseResponse.IsDemoAvailable = IsDemoAvailable(licenseInfo);
            licenseResponse.IsDemo = licenseInfo.DetachedDemo;
            // Offline requests are offered only for plain licenses, and returns only for roaming
            // ones.
            licenseResponse.IsRequestOfflineAvailable = !licenseInfo.IsFloating && !licenseInfo.Roaming.IsRoamingLicense;
            licenseResponse.IsReturnOfflineAvailable = licenseInfo.Roaming.IsRoamingLicense;
            licenseResponse.IsLicenseValid = licenseInfo.IsValid;
            if (licenseInfo.IsValid)
            {
                licenseResponse.DaysLeft = licenseInfo.DaysRemaining;
            }

            licenseResponse.IsRoamingAvailable = IsRoamingEnabled(licenseInfo);
            licenseResponse.ShowExpireMessage = Valid(licenseInfo);
            // For a "permanent" expiration, compared case-insensitively, maintenance is reported
            // as the license version; otherwise it is the expiration text.
            licenseResponse.EndOfMaintenance = (string.Equals(licenseInfo.Expiration, "permanent", StringComparison.CurrentCultureIgnoreCase)
                                                    ? licenseInfo.LicenseVersion
                                                    : licenseInfo.Expiration);
            licenseResponse.Options = licenseInfo.Options;

            // Every response, including those from heartbeats, demo starts and temporary
            // validations, is logged and raised.
            this.LogLicenseResponse(licenseResponse, licenseInfo);
            this.CallLicenseChanged(licenseResponse);

            return licenseResponse;
        }

        /// <summary>
        /// Writes one Information entry per field to the shared static "Options" logger; boolean
        /// fields print as yes or no, and an empty error prints as "No Error".
        /// </summary>
        private void LogLicenseResponse(LicenseResponse licenseResponseParam, LicenseInfo licenseInfoParam)
        {
            _optionLogger.LogInformation("HostId: {0}", licenseResponseParam.HostId);
            _optionLogger.LogInformation("VS LicenseDir: {0}", _targetLicenseDir);
            _optionLogger.LogInformation("ProductName: {0}", licenseInfoParam.ProductName);
            _optionLogger.LogInformation("ProductVersion: {0}", licenseInfoParam.ProductVersion);
            _optionLogger.LogInformation("LicenseProduct: {0}", licenseInfoParam.LicenseProduct);
            _optionLogger.LogInformation("LicenseVersion: {0}", licenseInfoParam.LicenseVersion);
            _optionLogger.LogInformation("Issuer: {0}", licenseInfoParam.Issuer);
            _optionLogger.LogInformation("Issued: {0}", licenseInfoParam.Issued);
            _optionLogger.LogInformation("DaysLeft: {0}", licenseResponseParam.DaysLeft);
            _optionLogger.LogInformation("Expiration: {0}", licenseInfoParam.Expiration);
            _optionLogger.LogInformation("Customer: {0}", licenseInfoParam.Customer);
            _optionLogger.LogInformation("Contract: {0}", licenseInfoParam.Contract);
            _optionLogger.LogInformation("FloatPolling: {0}", licenseInfoParam.FloatPolling);
            _optionLogger.LogInformation("Floating.HoldTime: {0}", licenseInfoParam.HoldTime);
            _optionLogger.LogInformation("Floating.MinCheckoutTime: {0}", licenseInfoParam.MinCheckoutTime);
            _optionLogger.LogInformation("CheckLicense.Share: {0}", licenseInfoParam.Share);
            _optionLogger.LogInformation("CheckLicense.MaxShare: {0}", licenseInfoParam.MaxShare);
            _optionLogger.LogInformation("Options: {0}", licenseInfoParam.Options);
            _optionLogger.LogInformation("Type: {0}", licenseInfoParam.Type);
            _optionLogger.LogInformation("LicenseResponse.Status: {0}", licenseResponseParam.Status);
            _optionLogger.LogInformation("LicenseInfo.Status: {0}", licenseInfoParam.Status);
            _optionLogger.LogInformation("DetachedDemo: {0}", licenseInfoParam.DetachedDemo);
            _optionLogger.LogInformation("DiagnosticLog: {0}", licenseInfoParam.DiagnosticLog);
            _optionLogger.LogInformation("Floating.LicenseServer: {0}", licenseInfoParam.LicenseServer);
            _optionLogger.LogInformation("Roaming.IsRoamingLicense: {0}", licenseInfoParam.Roaming.IsRoamingLicense);
            _optionLogger.LogInformation("Roaming.MaxDays: {0}", licenseInfoParam.Roaming.MaxDays);
            _optionLogger.LogInformation("Roaming.MaxLicenses: {0}", licenseInfoParam.Roaming.MaxLicenses);
            _optionLogger.LogInformation("LicenseResponse.IsLicenseValid: {0}",licenseResponseParam.IsLicenseValid ? "yes" : "no");
            _optionLogger.LogInformation("LicenseResponse.IsDemo: {0}", licenseResponseParam.IsDemo ? "yes" : "no");
            _optionLogger.LogInformation("LicenseResponse.IsDemoAvailable: {0}", licenseResponseParam.IsDemoAvailable ? "yes" : "no");
            _optionLogger.LogInformation("LicenseResponse.LastErrorMessage: {0}", String.IsNullOrWhiteSpace(licenseResponseParam.LastErrorMessage) ? "No Error" : licenseResponseParam.LastErrorMessage);
        }

        /// <summary>
        /// Run the main Logic
        /// </summary>
        /// <param name="hostId">
        /// The HostId of the machine.
        /// Note: Only used by the floating server. Leave empty, if you are not using the floating server
        /// </param>
        public LicenseResponse CheckLicense(string? hostId = null)
        {
            // Stored for later checkouts; passing null clears a host id set earlier.
            _hostId = hostId;
            _logger.LogDebug("CheckLicense()");
            LicenseResponse = CheckLicenseWithProduct(_product);
            return LicenseResponse;
        }

        /// <summary>
        /// Request Floating- or Roaming License
        /// </summary>
        public LicenseResponse RequestOfflineFloating()
        {
            _logger.LogDebug("RequestOfflineFloating");

            lock (SyncLock)
            {
                // Offline mode keeps a positive RoamMaxDays; if that yields a valid license,
                // ChangeProductVersion reinitializes online, and CheckLicenseWithProduct then
                // reinitializes online again.
                InitLicense(_product, _settings.RoamMaxDays, true);

                if (_licenseManager.LicenseInfo.IsValid)
                {
                    ChangeProductVersion(_product);
                }

                LicenseResponse = CheckLicenseWithProduct(_product);
            }

            return LicenseResponse;
        }

        public LicenseResponse ReturnOfflineFloating()
        {
            _logger.LogDebug("ReturnOfflineFloating");

            // Passing -1 in offline mode sends -1 to SetRoamingOption. This method takes no lock
            // of its own, so another thread can run between InitLicense and the check.
            InitLicense(_product, RoamOfflineMaxDays, true);
            LicenseResponse = CheckLicenseWithProduct(_product);
            return LicenseResponse;
        }

        public void ReleaseLicense()
        {
            _logger.LogDebug("ReleaseLicense");

            lock (SyncLock)
            {
                // Doing nothing when there is no manager lets this be called at any point after
                // construction.
                if (_licenseManager == null)
                {
                    return;
                }

                _licenseManager.ReleaseLicense();
            }
        }

        #region Implementation of IDisposable

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization stops the finalizer from running Dispose(false) again
            // later.
            GC.SuppressFinalize(this);
        }

        #endregion

        protected virtual void Dispose(bool disposing)
        {
            lock (SyncLock)
            {
                // Logs before the _disposed check, so repeated calls still log but return without
                // further work.
                _logger.LogDebug($"Dispose({disposing})");

                if (_disposed)
                    return;

                _licenseManager?.Dispose();

                if (disposing)
                {
                    // Only an explicit Dispose frees the counter; the finalizer path leaves it
                    // alone.
                    _requestCounter?.Dispose();
                }

                _disposed = true;
            }
        }
    }
}
