/*
 * Wraps the native RLM client behind a per-instance session handle: the constructor opens the
 * session lazily through GetRlmHandle, probes it with rlm_stat, enables diagnostics and maps the
 * probe result into LicenseInfo. Checkouts push license handles into a FIFO queue, FillLicenseInfo
 * copies the oldest handle's attributes into LicenseInfo, and ProcessStatusCode turns the checkout
 * status into a LicenseStatus and an error text, while ReleaseLicense checks handles back in
 * oldest first. Native calls on the session run under one static lock shared by all instances, and
 * the logger and heartbeat callback are static as well. Static helpers test server reachability
 * and probe demo or roaming availability on short-lived sessions of their own.
 */
#pragma warning disable MEN002  // Line is too long
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Extensions.Logging;

namespace MelteBex.Components.Licensing.RLM;

/// <summary>
/// Wrapper module for RLM internal module.
/// </summary>
internal class LicenseManager : IDisposable
{
   /// <summary>
   /// Port used by TestServerConnection when the server string carries no "port@" prefix.
   /// </summary>
   internal const int DefaultPort = 5053;

   /// <summary>
   /// FIFO of checkout handles: internalCheckoutLicense enqueues one per checkout, whatever its
   /// status, FillLicenseInfo reads the oldest with Peek, and ReleaseLicense checks the oldest back
   /// in first.
   /// </summary>
   private readonly Queue<IntPtr> _licenseHandles = new Queue<IntPtr>();

   /// <summary>
   /// Static, so it serializes native calls across every LicenseManager instance, not just within
   /// one.
   /// </summary>
   private static readonly object LockObject = new object();

   /// <summary>
   /// Static and overwritten by each constructor, so the static helpers log through the logger of
   /// the most recently constructed instance.
   /// </summary>
   private static ILogger _logger = null!;
   /// <summary>
   /// Session handle from rlm_init; IntPtr.Zero means not opened yet, and GetRlmHandle opens it on
   /// the next use.
   /// </summary>
   private IntPtr         _lHandle;
   private const  int     DemoDurationInDays      = 30;
   private const  string  ModeNetworkRoamingValue = "RLM_ROAM";

   private readonly string _licensePath;
   private readonly bool _logLicenseInfo;

   public LicenseInfo LicenseInfo { get; internal set; }

   /// <summary>
   /// Initializes a new object of <see cref="LicenseManager"/>.
   /// </summary>
   /// <param name="loggerFactory">The logger factory to create the logger from.</param>
   /// <param name="licensePath">
   /// Full path to license directory. May either point to full path for license file or to port@host.
   /// </param>
   /// <param name="product">The product this instance is for.</param>
   /// <param name="diagnosticLogPath">The path, the diagnostics should be logged in.</param>
   /// <param name="requestedPort"></param>
   /// <param name="logLicenseInfo"></param>
   public LicenseManager(ILoggerFactory loggerFactory, string licensePath, Product product, string diagnosticLogPath, int? requestedPort, bool logLicenseInfo)
   {
      // The handle starts empty here, so the first GetRlmHandle call in the try below performs
      // rlm_init.
      _lHandle = IntPtr.Zero;
      _logger = loggerFactory.CreateLogger<LicenseManager>();
      _logger.LogInformation("Using LicensePath '{LicensePath}'", licensePath);

      // Must be set before LogPortUsed, which returns early when this flag is false.
      _logLicenseInfo = logLicenseInfo;

      LogPortUsed(requestedPort);

      _licensePath = licensePath;
      LicenseInfo = new LicenseInfo(product.Name, product.Version, -1);

      // Try to find the license..
      int status = 0;
      // If rlm_stat or rlm_init throws, status keeps its initial 0 and the switch below treats it
      // like success.
      try
      {
         lock (LockObject) // workaround locking rlm client != threadsafe
         {
            status = RlmInteropProxy.rlm_stat(GetRlmHandle());
         }
      }
      catch(Exception ex)
      {
         _logger.LogError(ex, ex.Message);
      }

      // Enabling diagnostics reuses the session opened by the rlm_stat probe; an empty result
      // means no log file is active.
      LicenseInfo.DiagnosticLog = EnableLogFile(diagnosticLogPath);

      switch(status)
      {
         case -142:
            _logger.LogInformation("License found but the maintenance expired for: {RlmLicensePath}  {ErrorCode}", licensePath, GetErrorMessage(status));

            // Resetting the handle makes the next GetRlmHandle call run rlm_init again rather than
            // reuse this session.
            LicenseInfo.Status = LicenseStatus.ServerError;
            _lHandle = IntPtr.Zero;
            LicenseInfo.IsValid = false;
            break;
         case -102:
            _logger.LogInformation("License found but the server is not started for: {RlmLicensePath}  {ErrorCode}", licensePath, GetErrorMessage(status));

            LicenseInfo.Status = LicenseStatus.LicenseDataNotFound;
            LicenseInfo.IsValid = false;
            break;
         // On success the LicenseInfo built above is left as it is.
         case (int) RlmReturnStatus.RLM_SUCCESS:
            // everything is fine.
            break;
         default:
            LicenseInfo.IsValid = false;
            _logger.LogError("Could not find license for {RlmLicensePath}  {ErrorCode}", licensePath, GetErrorMessage(status));
            break;
      }
   }

   /// <summary>
   /// Keeps only product name, version and diagnostic log path; every other field returns to its
   /// initial value.
   /// </summary>
   public void ResetLicenseInfo()
   {
      string productName = LicenseInfo.ProductName;
      string productVersion = LicenseInfo.ProductVersion;
      string diagnosticLog = LicenseInfo.DiagnosticLog;
      LicenseInfo = new LicenseInfo(productName, productVersion, -1) { DiagnosticLog = diagnosticLog };
   }

   /// <summary>
   /// Lazily opens the session and caches it. Callers hold LockObject around the call. Returns
   /// IntPtr.Zero when rlm_init throws, so the next call tries again.
   /// </summary>
   private IntPtr GetRlmHandle()
   {
      try
      {
         if(_lHandle != IntPtr.Zero)
         {
            return _lHandle;
         }
         _lHandle = RlmInteropProxy.rlm_init(_licensePath, null, null);
      }
      catch(Exception ex)
      {
         _logger.LogError(ex, ex.Message);
      }

      return _lHandle;
   }

   /// <summary>
   /// Runs through GetRlmHandle, so when no session is open one is created first and then closed;
   /// the cached handle is cleared afterwards either way.
   /// </summary>
   private void CloseRLMHandle()
   {
      _logger.LogDebug("Releasing handle");
      try
      {
         lock(LockObject) // workaround locking rlm client != threadsafe
         {
            RlmInteropProxy.rlm_close(GetRlmHandle());
            _lHandle = IntPtr.Zero;
         }
      }
      catch(Exception ex)
      {
         _logger.LogError(ex, ex.Message);
      }
   }

   /// <summary>
   /// Reads and returns the HostId of the given type.
   /// </summary>
   /// <param name="type">The type.</param>
   /// <returns></returns>
   public string GetHostId(int type = 3)
   {
      return internalGetHostId(type);
   }

   /// <summary>
   /// rlm_hostid fills a 76-byte buffer with ASCII; the text stops at the first zero byte. If the
   /// call throws, the buffer stays zero and an empty string is returned.
   /// </summary>
   private string internalGetHostId(int type = 3)
   {
      byte[] hostIdByte = new byte[76];
      try
      {
         lock(LockObject) // workaround locking rlm client != threadsafe
         {
            RlmInteropProxy.rlm_hostid(GetRlmHandle(), type, hostIdByte);
         }
      }
      catch(Exception ex)
      {
         _logger.LogError(ex, ex.Message);
      }

      // For example, a buffer holding the ASCII bytes of "abc" followed by zeros gives "abc".
      string hostid = Encoding.ASCII.GetString(hostIdByte.TakeWhile(x => x != 0).ToArray());

      return hostid;
   }

   /// <summary>
   /// Starts a session within specific time, height in seconds. Algorithm is demo license for 30 days, if there was
   /// never demo before, then start demo with demoDuration, otherwise demo run with 0 seconds. No roaming license file
   /// needed to start demo.
   /// </summary>
   /// <param name="demoProduct"></param>
   public void StartDemo(Product demoProduct)
   {
      // Uses DemoDurationInDays, 30, as the duration argument to rlm_detached_demo.
      internalStartDemo(DemoDurationInDays, demoProduct);
   }

   /// <summary>
   /// Starts a session within specific time, height in seconds. Algorithm is demo license for demoDuration, if there was
   /// never demo before, then start demo with demoDuration, otherwise demo run with 0 seconds. No roaming license file
   /// needed to start demo.
   /// </summary>
   /// <param name="demoDuration"></param>
   /// <param name="demoProduct"></param>
   public void StartDemo(int demoDuration, Product demoProduct)
   {
      internalStartDemo(demoDuration, demoProduct);
   }

   /// <summary>
   /// Builds the RLM "name[version]" argument, e.g. Name "App" and Version "2.1" give "App[2.1]".
   /// Unlike the other entry points, the native call here is not wrapped in a try, so an exception
   /// reaches the caller.
   /// </summary>
   private void internalStartDemo(int demoDuration, Product demoProduct)
   {
      String prodVersion = demoProduct.Name + @"[";
      prodVersion += demoProduct.Version + @"]";

      int status = 0;
      lock(LockObject) // workaround locking rlm client != threadsafe
      {
         status = RlmInteropProxy.rlm_detached_demo(GetRlmHandle(), demoDuration, prodVersion);
      }
      _logger.LogTrace("rlm_detached_demo retried in status: " + status);

      if(status == (int) RlmReturnStatus.RLM_SUCCESS)
      {
         // Drops any queued handles without checking them in, so FillLicenseInfo, which reads the
         // oldest entry, sees the demo checkout made next.
         _licenseHandles.Clear();
         CheckoutLicense(demoProduct);
         // Cleared after CheckoutLicense, so any text ProcessStatusCode stored there is
         // overwritten with an empty message.
         LicenseInfo.LastErrorMessage = "";
      }
      else
      {
         LicenseInfo.IsValid = false;
         LicenseInfo.Status = LicenseStatus.LicenseDemoNotAvailable;
         LicenseInfo.LastErrorMessage = GetErrorMessage(status, "Demo license is not available");
      }
   }

   /// <summary>
   /// Checkout license for product and product version.
   /// </summary>
   /// <param name="product">Name of the product.</param>
   public void CheckoutLicense(Product product)
   {
      internalCheckoutLicense(product);
   }

   /// <summary>
   /// Always asks for one license. The handle is enqueued before its status is read, so even failed
   /// checkouts occupy a queue slot until ReleaseLicense removes them.
   /// </summary>
   private void internalCheckoutLicense(Product product)
   {
      _logger.LogDebug("internalCheckoutLicense");

      int count = 1;
      // Stays 0 if the native calls throw, which ProcessStatusCode then handles as success.
      int status = 0;
      try
      {
         LicenseInfo.ProductName = product.Name;
         LicenseInfo.ProductVersion = product.Version;

         lock(LockObject) // workaround locking rlm client != threadsafe
         {
            IntPtr license = RlmInteropProxy.rlm_checkout(GetRlmHandle(), product.Name, product.Version, count);
            _licenseHandles.Enqueue(license);
            status = RlmInteropProxy.rlm_license_stat(license);
         }
      }
      catch(Exception ex)
      {
         _logger.LogError(ex, ex.Message);
      }

      if(status != 0)
      {
         _logger.LogWarning("Checkout license failed. Status {ErrorText}", GetErrorMessage(status, ""));
      }
      else
      {
         _logger.LogInformation("Checkout license successful.");
      }

      // FillLicenseInfo must run first: ProcessStatusCode reads the DetachedDemo and Type values
      // it fills in.
      FillLicenseInfo();
      ProcessStatusCode(status);
   }

#pragma warning disable MEN013 // Method is too long
   /// <summary>
   /// Maps an RLM status to IsValid, InternalStatus, Status and LastErrorMessage. Also called from
   /// the heartbeat callback with the status it reports. On success Status is only changed for
   /// demos; other statuses keep their earlier value.
   /// </summary>
   private void ProcessStatusCode(int status)
   {
      string errorText = string.Empty;
      LicenseInfo.IsValid = (status == (int) RlmReturnStatus.RLM_SUCCESS);
      LicenseInfo.InternalStatus.SetCode(status);

      switch(status)
      {
         case (int) RlmReturnStatus.RLM_SUCCESS:
            // A detached demo overrides whatever type the license reports, so it is always shown
            // as a running demo.
            if(LicenseInfo.DetachedDemo)
            {
               LicenseInfo.Type = Type.Demo;
            }

            if(LicenseInfo.Type == Type.Demo)
            {
               LicenseInfo.Status = LicenseStatus.LicenseDemoRunning;
            }

            _logger.LogTrace("License is valid, days remaining: " + LicenseInfo.DaysRemaining);
            break;
         case -2:
         case -1:
            // Statuses -1 and -2 map to LicenseWrongProduct; the error text combines the fallback
            // message with RLM's own description.
            LicenseInfo.Status = LicenseStatus.LicenseWrongProduct;
            _logger.LogTrace("License status is "
                             + status
                             + ". Ignored. See https://w1.reprisesoftware.com/88778lh/help/rlm/rlmerrors.htm");
            errorText = GetErrorMessage(status, "License for this product is not found");
            break;
         case -3:
            LicenseInfo.Status = LicenseStatus.LicenseExpired;
            errorText = GetErrorMessage(status, "License for this product is not found");
            break;
         case -6:
            LicenseInfo.Status = LicenseStatus.LicenseWrongVersion;
            errorText = GetErrorMessage(status, "License for this product is not found");
            break;
         case -49:
            LicenseInfo.Status = LicenseStatus.LicenseDemoExpired;
            _logger.LogTrace("License demo expired");
            errorText = GetErrorMessage(status, "License for this product is not found");
            break;
         case -137:
            LicenseInfo.Status = LicenseStatus.LicenseDemoRunning;
            _logger.LogTrace("License demo is running");
            errorText = GetErrorMessage(status, "License for this product is not found");
            break;
         case -17:
         case -43:
            LicenseInfo.Status = LicenseStatus.ServerError;
            _logger.LogTrace("License unknown network error");
            errorText = GetErrorMessage(status, "License for this product is not found");
            // Clearing the handle without rlm_close makes the next GetRlmHandle call open a fresh
            // session.
            _lHandle = IntPtr.Zero;
            break;
         case -7:
         case -40:
            LicenseInfo.Status = LicenseStatus.TamperingAttemptDetected;
            errorText = GetErrorMessage(status, "License for this product is not found");
            _logger.LogWarning("License status is "
                               + status
                               + ". License file was tampered. See https://w1.reprisesoftware.com/88778lh/help/rlm/rlmerrors.htm");
            break;
         case -22:
            LicenseInfo.Status = LicenseStatus.AllLicensesInUse;
            errorText = GetErrorMessage(status, "Something is wrong with your licensing");
            _logger.LogTrace("License status is "
                             + status
                             + ". Roaming not anymore available. See https://w1.reprisesoftware.com/88778lh/help/rlm/rlmerrors.htm");
            break;
         case -31:
            LicenseInfo.Status = LicenseStatus.NoRoamingLicenseAvailable;
            errorText = GetErrorMessage(status, "Something is wrong with your licensing");
            _logger.LogTrace("License status is "
                             + status
                             + ". Roaming not supported. See https://w1.reprisesoftware.com/88778lh/help/rlm/rlmerrors.htm");
            break;
         case -32:
            LicenseInfo.Status = LicenseStatus.RoamingMaxDaysTooBig;
            errorText = GetErrorMessage(status, "Something is wrong with your licensing");
            _logger.LogTrace("License status is "
                             + status
                             + ". Roaming not supported. See https://w1.reprisesoftware.com/88778lh/help/rlm/rlmerrors.htm");
            break;
         case -18:
            LicenseInfo.Status = LicenseStatus.NotSupported;
            errorText = GetErrorMessage(status, "Something is wrong with your licensing");
            _logger.LogTrace("License status is "
                             + status
                             + ". Not supported. See https://w1.reprisesoftware.com/88778lh/help/rlm/rlmerrors.htm");
            break;
         case -66:
         case -65:
         case -64:
         case -63:
         case -57:
         case -34:
         case -33:
         case -30:
         case -29:
         case -28:
         case -27:
            LicenseInfo.Status = LicenseStatus.RoamingError;
            errorText = GetErrorMessage(status, "Something is wrong with your licensing");
            _logger.LogTrace("License status is "
                             + status
                             + ". Roaming not supported. See https://w1.reprisesoftware.com/88778lh/help/rlm/rlmerrors.htm");
            break;
         default:
            // Unlisted codes also reset DaysRemaining to -1, replacing the value FillLicenseInfo
            // read.
            LicenseInfo.Status = LicenseStatus.Error;
            LicenseInfo.DaysRemaining = -1;
            errorText = GetErrorMessage(status, "Something is wrong with your licensing");
            _logger.LogTrace("Unknown license error "
                             + status
                             + ". See https://w1.reprisesoftware.com/88778lh/help/rlm/rlmerrors.htm");
            break;
      }

      // On success errorText is still empty, so a previous error message is cleared.
      LicenseInfo.LastErrorMessage = errorText;
   }

   /// <summary>
   /// Asks RLM for the description of a status in a fresh 512-byte buffer and returns "fallback
   /// description (status)"; e.g. status -3 with "License for this product is not found" gives that
   /// text, RLM's description and "(-3)". With the default empty fallback the result starts with a
   /// space.
   /// </summary>
   internal static string GetErrorMessage(int status, string errorText = "")
   {
      _logger.LogDebug("GetErrorMessage");
      IntPtr statusNumMemPointer = RlmInteropProxy.rlm_errstring_num(status, new byte[512]);
      string errString = Marshal.PtrToStringAnsi(statusNumMemPointer);
      return $"{errorText} {errString} ({status})";
   }

   /// <summary>
   /// Copies attributes of the oldest queued handle into LicenseInfo; strings are read from native
   /// pointers as ANSI.
   /// </summary>
   private void FillLicenseInfo()
   {
      IntPtr options;

      // Peek sits outside the try, so it is not covered by the catch below.
      IntPtr licenseHandle = _licenseHandles.Peek();
      try
      {
         lock(LockObject)
         {
            options = RlmInteropProxy.rlm_license_options(licenseHandle);
            LicenseInfo.LicenseProduct = Marshal.PtrToStringAnsi(RlmInteropProxy.rlm_license_product(licenseHandle));
            LicenseInfo.Customer = Marshal.PtrToStringAnsi(RlmInteropProxy.rlm_license_customer(licenseHandle));
            LicenseInfo.Expiration = Marshal.PtrToStringAnsi(RlmInteropProxy.rlm_license_exp(licenseHandle));
            LicenseInfo.HostId = Marshal.PtrToStringAnsi(RlmInteropProxy.rlm_license_hostid(licenseHandle));
            LicenseInfo.Issued = Marshal.PtrToStringAnsi(RlmInteropProxy.rlm_license_issued(licenseHandle));
            LicenseInfo.Contract = Marshal.PtrToStringAnsi(RlmInteropProxy.rlm_license_contract(licenseHandle));
            LicenseInfo.Issuer = Marshal.PtrToStringAnsi(RlmInteropProxy.rlm_license_issuer(licenseHandle));
            LicenseInfo.Options = Marshal.PtrToStringAnsi(options);
            LicenseInfo.DaysRemaining = RlmInteropProxy.rlm_license_exp_days(licenseHandle);
            LicenseInfo.Type = (Type) RlmInteropProxy.rlm_license_type(licenseHandle);
            LicenseInfo.LicenseVersion = Marshal.PtrToStringAnsi(RlmInteropProxy.rlm_license_ver(licenseHandle));
            // The native getters return integers; 1 is read as true for the roaming and
            // detached-demo flags, any other value as false.
            LicenseInfo.Roaming.IsRoamingLicense = RlmInteropProxy.rlm_license_roaming(licenseHandle) == 1;
            LicenseInfo.Roaming.MaxDays = RlmInteropProxy.rlm_license_max_roam(licenseHandle);
            LicenseInfo.Roaming.MaxLicenses = RlmInteropProxy.rlm_license_max_roam_count(licenseHandle);
            LicenseInfo.HoldTime = RlmInteropProxy.rlm_license_hold(licenseHandle);
            LicenseInfo.Share = (Share) RlmInteropProxy.rlm_license_share(licenseHandle);
            LicenseInfo.MaxShare = RlmInteropProxy.rlm_license_max_share(licenseHandle);
            LicenseInfo.MinCheckoutTime = RlmInteropProxy.rlm_license_min_checkout(licenseHandle);
            LicenseInfo.DetachedDemo = RlmInteropProxy.rlm_license_detached_demo(licenseHandle) == 1;
            LicenseInfo.LicenseServer = Marshal.PtrToStringAnsi(RlmInteropProxy.rlm_license_server(licenseHandle));
         }
      }
      catch(Exception ex)
      {
         _logger.LogError(ex, ex.Message);
      }

      // Floating only when both a host id and a license server are present; either one empty gives
      // false.
      LicenseInfo.IsFloating = !string.IsNullOrEmpty(LicenseInfo.HostId)
                               && !string.IsNullOrEmpty(LicenseInfo.LicenseServer);
   }

   /// <summary>
   /// Checks in the oldest queued handle; when the queue is empty afterwards, rlm_set_active is
   /// called with 0 on the session, also when there was nothing to dequeue.
   /// </summary>
   public void ReleaseLicense()
   {
      _logger.LogDebug("ReleaseLicense");

      IntPtr license;
      try
      {
         lock(LockObject) // workaround locking rlm client != threadsafe
         {
            if(_licenseHandles.Count > 0)
            {
               license = _licenseHandles.Dequeue();
               RlmInteropProxy.rlm_checkin(license);
            }

            if(_licenseHandles.Count == 0)
            {
               RlmInteropProxy.rlm_set_active(GetRlmHandle(), 0);
            }
         }
      }
      catch(Exception ex)
      {
         _logger.LogError(ex, ex.Message);
      }
   }

   private static string ConvertStringPtrToStringAnsi(IntPtr value)
   {
      return Marshal.PtrToStringAnsi(value);
   }

   /// <summary>
   /// Tests connection to given server
   /// </summary>
   /// <param name="server">server name or port@host.</param>
   /// <returns>true if server is reachable</returns>
   /// <exception cref="ArgumentException">Thrown if hostname is empty or null.</exception>
   public static bool TestServerConnection(string server)
   {
      if(string.IsNullOrEmpty(server))
      {
         throw new ArgumentException("Server parameter may not be empty or null, sample of server: port@host");
      }

      string[] hosts = server.Split('@'); //// [port]@host
      int port;
      switch(hosts.Length)
      {
         case 1:
            port = DefaultPort;
            server = hosts[0];
            break;
         case 2:
            port = Convert.ToInt32(hosts[0]);
            server = hosts[1];
            break;
         default:
            throw new ArgumentException("Server parameter may not be empty or null, sample of server: port@host");
      }

      return TestServerConnection(server, port);
   }

   /// <summary>
   /// Tests connection to given server
   /// </summary>
   /// <param name="server">server name.</param>
   /// <param name="port">The port where the licensing server is running.</param>
   /// <returns>true if server is reachable</returns>
   public static bool TestServerConnection(string server, int port)
   {
      _logger.LogDebug("Testing server connection to " + server + ":" + port);
      try
      {
         TcpClient empty = new TcpClient();
         empty.Connect(server, port);
         empty.Close();
         return true;
      }
      catch
      {
         return false;
      }
   }

   public static bool IsDemoLicenseAvailable(string licensePath, string productVersion)
   {
      return internalIsDemoLicenseAvailable(licensePath, productVersion);
   }

   /// <summary>
   /// Uses its own session from rlm_init, not an instance's, and checks out one license of the
   /// hard-coded product. Proceeds only when rlm_stat returns 0 or -102, the code the constructor
   /// logs as server not started.
   /// </summary>
   private static bool internalIsDemoLicenseAvailable(string licensePath, string productVersion)
   {
      _logger.LogDebug("internalIsDemoLicenseAvailable");
      const string licensedProduct = "ReqPilot";
      int status = 0;

      try
      {
         IntPtr rlmHandle = RlmInteropProxy.rlm_init(licensePath, null, null);
         int result = RlmInteropProxy.rlm_stat(rlmHandle);
         if(result == 0 || result == -102)
         {
            IntPtr licensehandle = RlmInteropProxy.rlm_checkout(rlmHandle, licensedProduct, productVersion, 1);
            status = RlmInteropProxy.rlm_license_stat(licensehandle);
            RlmInteropProxy.rlm_checkin(licensehandle);
            RlmInteropProxy.rlm_close(rlmHandle);
         }
         else
         {
            _logger.LogError("rlm_init failed with return of {Result}", result);
            return false;
         }
      }
      catch(Exception ex)
      {
         _logger.LogError(ex, ex.Message);
      }

      // Any status other than -139 and -1 counts as available. If an exception occurs, status
      // stays 0 and the result is true.
      return status != -139 && status != -1;
   }

   /// <summary>
   /// Returns the log path only when its directory exists or could be created; otherwise an empty
   /// string and RLM diagnostics are not enabled. A bare file name has no directory part, so
   /// nothing is created.
   /// </summary>
   private string EnableLogFile(String logFile)
   {
      if(string.IsNullOrEmpty(logFile))
      {
         return string.Empty;
      }

      string directory = string.Empty;

      try
      {
         directory = Path.GetDirectoryName(logFile);
         if(!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
         {
            Directory.CreateDirectory(directory);
         }
      }
      catch(Exception e)
      {
         _logger.LogWarning(e, "Could not create logfile directory '{Directory}' for {LogFile}", directory, logFile);
         return string.Empty;
      }

      try
      {
         lock(LockObject)
         {
            RlmInteropProxy.rlm_diagnostics(GetRlmHandle(), logFile);
         }
      }
      catch(Exception ex)
      {
         _logger.LogError(ex, ex.Message);
      }

      // Returned even if rlm_diagnostics threw, since that failure is only logged.
      return logFile;
   }

   /// <summary>
   /// Sets the RLM server-port environment variable, with an empty value when no port is requested,
   /// but only when logLicenseInfo was set.
   /// </summary>
   internal void LogPortUsed(int? requestedPort)
   {
      string portUsed = requestedPort == null ? "" : Convert.ToString(requestedPort);

      if(!_logLicenseInfo)
      {
         return;
      }

      RlmSetEnv(RlmInteropProxy.RLM_ENV_SERVER_PORT, portUsed);
   }

   /// <summary>
   /// Passes "variable" + RLM_ENV_SEPARATOR + "value" to rlm_putenv. Only ExternalException is
   /// caught, and then status stays 0, so the failure log below is skipped.
   /// </summary>
   private static int RlmSetEnv(string variable, string value)
   {
      _logger.LogInformation("{Variable} environment is set to {Value}", variable, value);

      int status = 0;
      try
      {
         lock(LockObject) // workaround locking rlm client != threadsafe
         {
            status = RlmInteropProxy.rlm_putenv(variable + RlmInteropProxy.RLM_ENV_SEPARATOR + value);
         }
      }
      catch(ExternalException ex)
      {
         _logger.LogError(ex, ex.Message);
      }

      if(status != (int) RlmReturnStatus.RLM_SUCCESS)
      {
         _logger.LogError("Setting RLM environment failed with {Status}", status);
      }

      return status;
   }

   /// <summary>
   /// Sets RLM_ROAM for the next checkouts: days to roam, a negative value returns a roaming
   /// license, null clears it.
   /// </summary>
   public void SetRoamingOption(int? maxRoamingDays)
   {
      // For example, 5 sets RLM_ROAM to "5" and null sets it to an empty value; this affects later
      // checkouts, not handles already queued.
      RlmSetEnv(ModeNetworkRoamingValue, maxRoamingDays == null ? "" : Convert.ToString(maxRoamingDays));
   }

   public void SetHost(string host)
   {
      internalSetHost(host);
   }

   private void internalSetHost(string host)
   {
      _logger.LogDebug($"internalSetHost = {host}");
      try
      {
         lock(LockObject) // workaround locking rlm client != threadsafe
         {
            // Passes only the host argument to rlm_set_environ; the other two are null.
            RlmInteropProxy.rlm_set_environ(GetRlmHandle(), null, host, null);
         }
      }
      catch(Exception ex)
      {
         _logger.LogError(ex, ex.Message);
      }
   }

   public static bool IsRoamingLicenseAvailable(string licensePath, string productVersion = "1.0")
   {
      return internalIsRoaming(licensePath, productVersion);
   }

   /// <summary>
   /// Same probe as the demo check on a separate session, but returns true for every status except
   /// -1; when an exception occurs, status stays 0 and the result is true.
   /// </summary>
   private static bool internalIsRoaming(string licensePath, string licenseVersion = "1.0")
   {
      _logger.LogDebug("internalIsRoaming");

      const string licensedProduct = "ReqPilot";
      int           status = 0;

      try
      {
         IntPtr rlmHandle = RlmInteropProxy.rlm_init(licensePath, null, null);
         int    result    = RlmInteropProxy.rlm_stat(rlmHandle);
         if(result != 0 && result != -102)
         {
            _logger.LogError("rlm_init failed with return of {Result}", result);
            return false;
         }

         IntPtr licenseHandle = RlmInteropProxy.rlm_checkout(rlmHandle, licensedProduct, licenseVersion, 1);
         status = RlmInteropProxy.rlm_license_stat(licenseHandle);
         RlmInteropProxy.rlm_checkin(licenseHandle);
         RlmInteropProxy.rlm_close(rlmHandle);
      }
      catch(Exception ex)
      {
         _logger.LogError(ex, ex.Message);
      }

      return status != -1;
   }

   /// <summary>
   /// Registers a native heartbeat callback on the session. The delegate is kept in a static field
   /// so it stays reachable while native code holds it.
   /// </summary>
   public void StartAutoHeartbeat(int period, bool autoReconnect, System.Threading.CountdownEvent retriesLeft,
                                  Action notifyAction)
   {
      _logger.LogDebug("StartAutoHeartbeat");
      // Assigned only on the first call across all instances, so later calls register the callback
      // that captured the first call's retriesLeft and notifyAction.
      if(_rlHbNotify == null)
      {
         _rlHbNotify = RlmHearbeatNotify;
      }

      try
      {
         lock(LockObject) // workaround locking rlm client != threadsafe
         {
            RlmInteropProxy.rlm_auto_hb(GetRlmHandle(), period, Convert.ToInt32(autoReconnect), _rlHbNotify);
         }
      }
      catch(Exception ex)
      {
         _logger.LogError(ex, ex.Message);
      }

      void RlmHearbeatNotify(IntPtr agentHandle, IntPtr lHandle, int lStat)
      {
         // When the countdown decides so, the reported status is applied to LicenseInfo before the
         // caller is notified.
         bool needsHeartBeatTriggering = CompareAndExchange(retriesLeft, notifyAction, lStat);

         if(needsHeartBeatTriggering)
         {
            ProcessStatusCode(lStat);
            notifyAction();
         }
      }

      // While the countdown is not set, signals it once and resets it to its initial count.
      // Notifies only when the signal did not reach zero and the status is non-zero: with an
      // initial count of 3, a failing heartbeat takes it to 2, so Signal returns false and a
      // notification follows. An initial count of 1 reaches zero at once, so no notification. Any
      // exception from the countdown, such as it being disposed, also notifies.
      bool CompareAndExchange(System.Threading.CountdownEvent retriesLeft, Action notifyAction, int lStat)
      {
         bool shouldNotifyHeartbeatFailed = false;

         try
         {
            if(!retriesLeft.IsSet)
            {
               if(!retriesLeft.Signal() && lStat != 0)
               {
                  shouldNotifyHeartbeatFailed = true;
               }

               retriesLeft.Reset();
            }
         }
#pragma warning disable S2486
         catch
#pragma warning restore S2486
         {
            shouldNotifyHeartbeatFailed = true;
         }

         return shouldNotifyHeartbeatFailed;
      }
   }

   private static RlmInteropProxy.rlm_hb_notify? _rlHbNotify;

#region IDisposable

   public void Dispose()
   {
      Dispose(true);
      GC.SuppressFinalize(this);
   }

   private bool _disposed;

   /// <summary>
   /// Runs once, guarded by _disposed. Closes the session, then empties the queue without calling
   /// rlm_checkin on the handles.
   /// </summary>
   protected virtual void Dispose(bool disposing)
   {
      if(_disposed)
      {
         return;
      }

      CloseRLMHandle();
      while(_licenseHandles.Count > 0)
      {
         _licenseHandles.Dequeue();
      }

      _disposed = true;
   }

   /// <summary>
   /// The finalizer takes the same path, so it also logs and calls into RLM under the static lock.
   /// </summary>
   ~LicenseManager()
   {
      Dispose(false);
   }

#endregion
}
