/*
 * Routes calls meant for the RLM native library to one of two binding classes, RLMWinX64 or
 * RLMLinuxX64, depending on the operating system the process runs on. The static constructor picks
 * the platform once, before any member is first used, and stores it in the read-only
 * currentPlatform field. Every public method then reads that field in a switch, forwards its
 * arguments unchanged and hands back the native result as is. The proxy keeps no other state, adds
 * no argument checks and frees nothing itself, so handles, product lists and buffers stay owned by
 * the caller. Only 64-bit Windows and 64-bit Linux processes are accepted, and anything else fails
 * in the static constructor.
 */
using System;
using System.Runtime.InteropServices;
using Reprise.X64;

namespace MelteBex.Components.Licensing.RLM
{
    /// <summary>
    /// Abstraction Layer for RLM programming interface allows working with Linux and Windows.
    /// This class translates all C# calls into corresponding calls into native environments.
    /// </summary>
    public class RlmInteropProxy
    {
        // Platform enum
        private enum Platform
        {
            /// <summary>
            /// Chosen only when the OS check reports Windows and the process is 64-bit; it selects
            /// the RLMWinX64 branch in every public method.
            /// </summary>
            Windows,
            /// <summary>
            /// Chosen only for a 64-bit process on Linux; it selects the RLMLinuxX64 branch in
            /// every public method.
            /// </summary>
            Linux,
            /// <summary>
            /// Assigned right before the static constructor throws, so it marks the rejected cases;
            /// the public methods map it, together with any value outside this enum, to the same
            /// ApplicationException.
            /// </summary>
            NoSupportedPlatform,
        }

        // Global properties

        private static readonly Platform currentPlatform;

        // Constructor
        static RlmInteropProxy()
        {
            // Windows is tested before Linux, and the operating system is tested before bitness,
            // so each of the three exception messages names the exact reason the process was
            // rejected.
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows))
            {
                // Environment.Is64BitProcess reports the bitness of this process, not of the OS,
                // so a 32-bit process running on 64-bit Windows is refused here as well.
                if (Environment.Is64BitProcess)
                {
                    currentPlatform = Platform.Windows;
                }
                else
                {
                    currentPlatform = Platform.NoSupportedPlatform;
                    // An exception thrown from a static constructor reaches the first caller as a
                    // TypeInitializationException wrapping this one, and the runtime does not
                    // rerun the initializer, so every later use of the class in this process fails
                    // the same way.
                    throw new Exception("Windows 32-Bit RLM is not supported");
                }
            }
            else if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Linux))
            {
                // Same bitness rule as on Windows: a 32-bit process on 64-bit Linux is refused.
                if (Environment.Is64BitProcess)
                {
                    currentPlatform = Platform.Linux;
                }
                else
                {
                    currentPlatform = Platform.NoSupportedPlatform;
                    // Fails type initialization in the same way as the 32-bit Windows case, with
                    // only the message differing.
                    throw new Exception("Linux 32-Bit RLM is not supported");
                }
            }
            else
            {
                // Any OS that reports neither Windows nor Linux, for example macOS, ends here, and
                // the class cannot be used at all in that process.
                currentPlatform = Platform.NoSupportedPlatform;
                throw new Exception("Platform not supported.");
            }
        }

        /// <summary> Function pointer to rlm notification method </summary>
        /// <param name="handle"> RLM handle</param>
        /// <param name="license"> RLM license structure pointer</param>
        /// <param name="status"> heartbeat status [ , SITE_LICENSE.. ]</param>
        public delegate void rlm_hb_notify(nint handle, nint license, int status);

        /// <summary> Variable set by LicenseManager.LogPortUsed (its value is the roam day count) and the name=value separator of rlm_putenv. </summary>
        public const string RLM_ENV_SERVER_PORT = "RLM_ROAM";
        /// <summary>
        /// Joins a variable name and its value into the single string that rlm_putenv takes; with a
        /// roam day count of 7 the two constants give "RLM_ROAM=7".
        /// </summary>
        public const string RLM_ENV_SEPARATOR = "=";

        #region Public interface
        /// <summary>
        /// Forwards the three strings to the native initializer and returns its IntPtr unchanged,
        /// without testing it for zero, so judging whether initialization worked is left to the
        /// caller.
        /// </summary>
        public static IntPtr rlm_init(string lfPath, string progPath, string licString)
        {
            // currentPlatform is fixed by the static constructor before this line can run, so the
            // same branch is taken on every call for the lifetime of the process.
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_init(lfPath, progPath, licString);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_init(lfPath, progPath, licString);

                // Groups NoSupportedPlatform with every value not listed above, so an enum member
                // added without a matching case makes calls fail here instead of silently doing
                // nothing.
                case Platform.NoSupportedPlatform:
                default:
                    // This is an ApplicationException, while the static constructor throws a plain
                    // Exception, so callers that catch by type meet different exception classes at
                    // the two failure points.
                    throw new ApplicationException("RLM called on unkown or not supported platform");

            }
        }

        /// <summary>
        /// Returns the native int as is; the proxy neither interprets nor maps the value, so its
        /// meaning comes entirely from the RLM library.
        /// </summary>
        public static int rlm_stat(IntPtr handle)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_stat(handle);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_stat(handle);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }

        /// <summary>
        /// All three arguments go through unvalidated, so a zero or negative days value is passed
        /// to native code exactly as given.
        /// </summary>
        public static int rlm_detached_demo(IntPtr handle, int days, string license)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_detached_demo(handle, days, license);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_detached_demo(handle, days, license);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }

        /// <summary>
        /// Returns the native pointer itself rather than a managed string, so reading what it
        /// points to, and how long that memory stays valid, is up to the caller and the native
        /// library.
        /// </summary>
        public static IntPtr rlm_license_product(IntPtr license)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_license_product(license);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_license_product(license);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// Same pass-through as rlm_license_product: the IntPtr result is handed back unread.
        /// </summary>
        public static IntPtr rlm_license_ver(IntPtr license)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_license_ver(license);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_license_ver(license);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// Another pointer-returning accessor; nothing is copied or converted on the managed side.
        /// </summary>
        public static IntPtr rlm_license_exp(IntPtr license)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_license_exp(license);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_license_exp(license);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// Int results like this one are returned exactly as native code produced them, with no
        /// range check or conversion in the proxy.
        /// </summary>
        public static int rlm_license_exp_days(IntPtr license)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_license_exp_days(license);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_license_exp_days(license);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// Takes a license pointer and returns the native int untouched.
        /// </summary>
        public static int rlm_license_share(IntPtr license)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_license_share(license);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_license_share(license);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// Same shape as rlm_license_share: one license pointer in, the raw native int out.
        /// </summary>
        public static int rlm_license_max_share(IntPtr license)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_license_max_share(license);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_license_max_share(license);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// Pass-through; the proxy does not compare this value with the count given to
        /// rlm_checkout.
        /// </summary>
        public static int rlm_license_min_checkout(IntPtr license)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_license_min_checkout(license);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_license_min_checkout(license);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// Takes a products pointer rather than a license pointer; both are plain IntPtr, so
        /// passing the wrong kind compiles without complaint and reaches native code as is.
        /// </summary>
        public static IntPtr rlm_product_contract(IntPtr products)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_product_contract(products);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_product_contract(products);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// Returns the native pointer unread, like the other pointer-returning license accessors.
        /// </summary>
        public static IntPtr rlm_license_customer(IntPtr license)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_license_customer(license);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_license_customer(license);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// Raw int from native code, forwarded without interpretation.
        /// </summary>
        public static int rlm_license_hold(IntPtr license)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_license_hold(license);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_license_hold(license);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// The returned int is not mapped to any managed enum; callers compare the raw value
        /// themselves.
        /// </summary>
        public static int rlm_license_type(IntPtr license)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_license_type(license);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_license_type(license);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// Pointer result handed back as is; converting it is the caller's job.
        /// </summary>
        public static IntPtr rlm_license_issued(IntPtr license)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_license_issued(license);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_license_issued(license);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// Same pointer pass-through as rlm_license_issued.
        /// </summary>
        public static IntPtr rlm_license_issuer(IntPtr license)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_license_issuer(license);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_license_issuer(license);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// Returns the native pointer untouched; the proxy does not parse anything it points to.
        /// </summary>
        public static IntPtr rlm_license_options(IntPtr license)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_license_options(license);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_license_options(license);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// Reads from a products pointer; its license-side counterpart, rlm_license_max_roam_count,
        /// takes a license pointer instead.
        /// </summary>
        public static int rlm_product_max_roam_count(IntPtr products)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_product_max_roam_count(products);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_product_max_roam_count(products);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// Products-pointer counterpart of rlm_license_max_roam; both return the native int
        /// untouched.
        /// </summary>
        public static int rlm_product_max_roam(IntPtr products)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_product_max_roam(products);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_product_max_roam(products);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// Pointer pass-through for a license pointer.
        /// </summary>
        public static IntPtr rlm_license_server(IntPtr license)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_license_server(license);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_license_server(license);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// Products-side counterpart of rlm_license_hostid, taking a products pointer.
        /// </summary>
        public static IntPtr rlm_product_hostid(IntPtr products)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_product_hostid(products);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_product_hostid(products);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// Returns the raw int; no conversion to bool happens here, so callers test the value
        /// themselves.
        /// </summary>
        public static int rlm_license_roaming(IntPtr license)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_license_roaming(license);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_license_roaming(license);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }

        /// <summary>
        /// Has no return value, so the proxy gives the caller no sign of whether the native
        /// check-in succeeded.
        /// </summary>
        public static void rlm_checkin(IntPtr license)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    RLMWinX64.rlm_checkin(license);
                    // C# requires every case section to end with a jump statement; return is used
                    // because there is no value to pass back.
                    return;

                case Platform.Linux:
                    RLMLinuxX64.rlm_checkin(license);
                    return;

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// count is forwarded unchecked, so zero or a negative number reaches native code
        /// unchanged; the returned IntPtr is neither inspected nor recorded, so releasing it is
        /// entirely the caller's job.
        /// </summary>
        public static IntPtr rlm_checkout(IntPtr handle, string product, string version, int count)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_checkout(handle, product, version, count);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_checkout(handle, product, version, count);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// Raw int from native code for the given license pointer, returned without mapping.
        /// </summary>
        public static int rlm_license_stat(IntPtr license)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_license_stat(license);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_license_stat(license);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// Void pass-through; nothing in the proxy marks the handle as closed, so a later call with
        /// the same handle still goes to native code.
        /// </summary>
        public static void rlm_close(IntPtr handle)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    RLMWinX64.rlm_close(handle);
                    return;

                case Platform.Linux:
                    RLMLinuxX64.rlm_close(handle);
                    return;

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// diag_file is passed as given; the proxy does no path check or file creation of its own.
        /// </summary>
        public static void rlm_diagnostics(IntPtr handle, string diag_file)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    RLMWinX64.rlm_diagnostics(handle, diag_file);
                    return;

                case Platform.Linux:
                    RLMLinuxX64.rlm_diagnostics(handle, diag_file);
                    return;

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// The int returned by native code is passed back unchanged, and it is the only result the
        /// caller gets from this call.
        /// </summary>
        public static int rlm_putenv(string nvp)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_putenv(nvp);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_putenv(nvp);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// sarray is handed to native code as the caller allocated it; the proxy does not size,
        /// clear or read it, so the buffer length is the caller's responsibility.
        /// </summary>
        public static IntPtr rlm_errstring_num(int code, byte[] sarray)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_errstring_num(code, sarray);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_errstring_num(code, sarray);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// Keeps no cursor of its own; any position in the product list lives behind the products
        /// pointer, so the order of rlm_product_first and rlm_product_next calls is decided
        /// entirely by the caller.
        /// </summary>
        public static int rlm_product_next(IntPtr products)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_product_next(products);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_product_next(products);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// License-pointer accessor returning the native int unchanged.
        /// </summary>
        public static int rlm_license_detached_demo(IntPtr license)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_license_detached_demo(license);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_license_detached_demo(license);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// License-side counterpart of rlm_product_max_roam; both return the native int untouched.
        /// </summary>
        public static int rlm_license_max_roam(IntPtr license)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_license_max_roam(license);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_license_max_roam(license);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// License-side counterpart of rlm_product_hostid, returning a native pointer unread.
        /// </summary>
        public static IntPtr rlm_license_hostid(IntPtr license)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_license_hostid(license);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_license_hostid(license);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// License-side counterpart of rlm_product_contract.
        /// </summary>
        public static IntPtr rlm_license_contract(IntPtr license)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_license_contract(license);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_license_contract(license);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// License-side counterpart of rlm_product_max_roam_count.
        /// </summary>
        public static int rlm_license_max_roam_count(IntPtr license)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_license_max_roam_count(license);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_license_max_roam_count(license);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// The product accessors from here to rlm_product_ver each take the products pointer and
        /// return a native pointer that the caller reads.
        /// </summary>
        public static IntPtr rlm_product_exp(IntPtr products)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_product_exp(products);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_product_exp(products);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// Pointer pass-through; nothing is copied into managed memory.
        /// </summary>
        public static IntPtr rlm_product_name(IntPtr products)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_product_name(products);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_product_name(products);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// Same pointer pass-through as rlm_product_name.
        /// </summary>
        public static IntPtr rlm_product_ver(IntPtr products)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_product_ver(products);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_product_ver(products);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }


        /// <summary>
        /// Returns a products pointer that the proxy does not keep; the rlm_product_ accessors and
        /// rlm_products_free take it back as an argument, and nothing here releases it
        /// automatically.
        /// </summary>
        public static IntPtr rlm_products(IntPtr handle, string product, string version)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_products(handle, product, version);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_products(handle, product, version);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }

        /// <summary>
        /// The proxy does not track freed pointers, so after this call the same pointer is still
        /// accepted by every rlm_product_ method and forwarded to native code.
        /// </summary>
        public static void rlm_products_free(IntPtr products)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    RLMWinX64.rlm_products_free(products);
                    return;

                case Platform.Linux:
                    RLMLinuxX64.rlm_products_free(products);
                    return;

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// Unlike rlm_product_next, this wrapper returns nothing, so callers cannot learn from it
        /// whether the list had a first entry.
        /// </summary>
        public static void rlm_product_first(IntPtr products)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    RLMWinX64.rlm_product_first(products);
                    return;

                case Platform.Linux:
                    RLMLinuxX64.rlm_product_first(products);
                    return;

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// The method returns nothing, so whatever the native call produces can reach the caller
        /// only through the hostid array, which the caller allocates and sizes.
        /// </summary>
        public static void rlm_hostid(IntPtr handle, int type, byte[] hostid)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    RLMWinX64.rlm_hostid(handle, type, hostid);
                    return;

                case Platform.Linux:
                    RLMLinuxX64.rlm_hostid(handle, type, hostid);
                    return;

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// Raw int from native code; no conversion to bool is done here.
        /// </summary>
        public static int rlm_product_isfloating(IntPtr products)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_product_isfloating(products);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_product_isfloating(products);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// The notify delegate is marshaled as a native function pointer, and the marshaler does
        /// not keep the delegate alive, so the caller must hold a reference to it as long as native
        /// code may call it, or the callback can be garbage-collected while still registered.
        /// </summary>
        public static int rlm_auto_hb(IntPtr handle, int period, int auto_reconnect, [MarshalAs(UnmanagedType.FunctionPtr)] rlm_hb_notify notify)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_auto_hb(handle, period, auto_reconnect, notify);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_auto_hb(handle, period, auto_reconnect, notify);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// active is an int, not a bool, and is forwarded unchanged, so any value the caller passes
        /// reaches native code.
        /// </summary>
        public static int rlm_set_active(IntPtr handle, int active)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_set_active(handle, active);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_set_active(handle, active);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// Returns the native int for a license pointer without interpretation.
        /// </summary>
        public static int rlm_get_attr_health(IntPtr license)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    return RLMWinX64.rlm_get_attr_health(license);

                case Platform.Linux:
                    return RLMLinuxX64.rlm_get_attr_health(license);

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }
        /// <summary>
        /// All three strings go to native code unchanged, and the method returns nothing, so any
        /// failure is invisible at this level.
        /// </summary>
        public static void rlm_set_environ(IntPtr handle, string user, string host, string isvString)
        {
            switch (currentPlatform)
            {
                case Platform.Windows:
                    RLMWinX64.rlm_set_environ(handle, user, host, isvString);
                    return;

                case Platform.Linux:
                    RLMLinuxX64.rlm_set_environ(handle, user, host, isvString);
                    return;

                case Platform.NoSupportedPlatform:
                default:
                    throw new ApplicationException("RLM called on unkown or not supported platform");
            }
        }

        #endregion
    }
}
