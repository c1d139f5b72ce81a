// Stand-in for Reprise.X64 (RLMWinX64 / RLMLinuxX64, Reprise RLM's bindings of the native rlm
// client library, which can't be had here): the members 032 RlmInteropProxy calls. It plays an
// RLM client that finds no licence data and no licence server, so it always refuses, with the
// status codes RLM gives then: rlm_stat RLM_EH_READ_NOLICENSE (-102), every checkout
// RLM_EL_NOPRODUCT (-1), a detached demo RLM_EH_NO_DEMO_LIC (-139). No key, demo or setting passes.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Reprise.X64
{
    public class RLMWinX64 : RlmRefusingClient { }

    public class RLMLinuxX64 : RlmRefusingClient { }

    public abstract class RlmRefusingClient
    {
        private const int RLM_EL_NOPRODUCT = -1, RLM_EH_NOHANDLE = -101, RLM_EH_READ_NOLICENSE = -102,
                          RLM_EH_BADPARAM = -123, RLM_EH_NO_DEMO_LIC = -139, RLM_HOSTID_ETHER = 3;
        private static readonly ConcurrentDictionary<IntPtr, string> Handles = new();
        private static readonly ConcurrentDictionary<string, IntPtr> Texts = new();
        private static long _lastPointer;

        private static IntPtr NewPointer() => new IntPtr(Interlocked.Increment(ref _lastPointer));
        /// <summary> Native strings live as long as the process, like the library's own. </summary>
        private static IntPtr Ansi(string text) => Texts.GetOrAdd(text, Marshal.StringToHGlobalAnsi);

        private static string ErrorText(int code) => code switch
        {
            0 => "Success",
            RLM_EL_NOPRODUCT => "No authorization for product",
            RLM_EH_NOHANDLE => "No handle supplied to call",
            RLM_EH_READ_NOLICENSE => "Can't read license data",
            RLM_EH_BADPARAM => "Bad parameter passed to RLM function",
            RLM_EH_NO_DEMO_LIC => "No demo license available",
            _ => "Unknown error",
        };

        public static IntPtr rlm_init(string lfPath, string progPath, string licString)
        {
            var handle = NewPointer();
            Handles[handle] = lfPath ?? Environment.GetEnvironmentVariable("RLM_LICENSE") ?? ".";
            return handle;
        }

        public static int rlm_stat(IntPtr handle) => Handles.ContainsKey(handle) ? RLM_EH_READ_NOLICENSE : RLM_EH_NOHANDLE;
        public static void rlm_close(IntPtr handle) => Handles.TryRemove(handle, out _);
        public static void rlm_diagnostics(IntPtr handle, string diag_file) =>
            File.AppendAllText(diag_file, $"{DateTime.Now:u} RLM license path '{Handles.GetValueOrDefault(handle)}': {ErrorText(rlm_stat(handle))} ({rlm_stat(handle)}){Environment.NewLine}");

        public static int rlm_putenv(string nvp)
        {
            int separator = nvp?.IndexOf('=') ?? -1;
            if (separator <= 0)
            {
                return RLM_EH_BADPARAM;
            }
            Environment.SetEnvironmentVariable(nvp[..separator], nvp[(separator + 1)..]);
            return 0;
        }

        /// <summary> Sets the host id type into the buffer; only the ethernet type (MAC address, 12 hex digits) is known here. </summary>
        public static void rlm_hostid(IntPtr handle, int type, byte[] hostid)
        {
            string id = type != RLM_HOSTID_ETHER ? "" : NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString().ToLowerInvariant())
                .FirstOrDefault(mac => mac.Length == 12 && mac != "000000000000") ?? "";
            Encoding.ASCII.GetBytes(id, 0, Math.Min(id.Length, hostid.Length - 1), hostid, 0);
        }

        public static IntPtr rlm_errstring_num(int code, byte[] sarray)
        {
            string text = ErrorText(code);
            int length = Encoding.ASCII.GetBytes(text, 0, Math.Min(text.Length, sarray.Length - 1), sarray, 0);
            sarray[length] = 0;
            return Ansi(text);
        }

        // No licence can be had: every checkout gives a licence handle whose status is a refusal.
        public static IntPtr rlm_checkout(IntPtr handle, string product, string version, int count) => NewPointer();
        public static int rlm_license_stat(IntPtr license) => RLM_EL_NOPRODUCT;
        public static int rlm_get_attr_health(IntPtr license) => RLM_EL_NOPRODUCT;
        public static int rlm_detached_demo(IntPtr handle, int days, string license) => RLM_EH_NO_DEMO_LIC;
        /// <summary> Nothing was checked out, so checkin, deactivation and heartbeats have nothing to act on. </summary>
        public static void rlm_checkin(IntPtr license) { }
        public static int rlm_set_active(IntPtr handle, int active) => 0;
        public static int rlm_auto_hb(IntPtr handle, int period, int auto_reconnect, Delegate notify) => 0;
        public static void rlm_set_environ(IntPtr handle, string user, string host, string isvString) { }

        // A refused licence carries no data: empty texts and zero numbers.
        public static IntPtr rlm_license_product(IntPtr license) => Ansi("");
        public static IntPtr rlm_license_ver(IntPtr license) => Ansi("");
        public static IntPtr rlm_license_exp(IntPtr license) => Ansi("");
        public static IntPtr rlm_license_customer(IntPtr license) => Ansi("");
        public static IntPtr rlm_license_issued(IntPtr license) => Ansi("");
        public static IntPtr rlm_license_issuer(IntPtr license) => Ansi("");
        public static IntPtr rlm_license_options(IntPtr license) => Ansi("");
        public static IntPtr rlm_license_server(IntPtr license) => Ansi("");
        public static IntPtr rlm_license_hostid(IntPtr license) => Ansi("");
        public static IntPtr rlm_license_contract(IntPtr license) => Ansi("");
        public static int rlm_license_exp_days(IntPtr license) => 0;
        public static int rlm_license_share(IntPtr license) => 0;
        public static int rlm_license_max_share(IntPtr license) => 0;
        public static int rlm_license_min_checkout(IntPtr license) => 0;
        public static int rlm_license_hold(IntPtr license) => 0;
        public static int rlm_license_type(IntPtr license) => 0;
        public static int rlm_license_roaming(IntPtr license) => 0;
        public static int rlm_license_detached_demo(IntPtr license) => 0;
        public static int rlm_license_max_roam(IntPtr license) => 0;
        public static int rlm_license_max_roam_count(IntPtr license) => 0;

        // No licence data, so the product list is empty (a null list that has no entries).
        public static IntPtr rlm_products(IntPtr handle, string product, string version) => IntPtr.Zero;
        public static void rlm_products_free(IntPtr products) { }
        public static void rlm_product_first(IntPtr products) { }
        public static int rlm_product_next(IntPtr products) => -1;
        public static IntPtr rlm_product_name(IntPtr products) => Ansi("");
        public static IntPtr rlm_product_ver(IntPtr products) => Ansi("");
        public static IntPtr rlm_product_exp(IntPtr products) => Ansi("");
        public static IntPtr rlm_product_contract(IntPtr products) => Ansi("");
        public static IntPtr rlm_product_hostid(IntPtr products) => Ansi("");
        public static int rlm_product_isfloating(IntPtr products) => 0;
        public static int rlm_product_max_roam(IntPtr products) => 0;
        public static int rlm_product_max_roam_count(IntPtr products) => 0;
    }
}
