namespace AlraNex.Backend.Implementation;

/// <summary>
/// Being const, these strings are copied into each use at compile time. A change only shows after
/// the using code is rebuilt.
/// </summary>
internal class BackendVersionInfo
{
    /// <summary>
    /// Version values of backend
    /// </summary>
    public static class AssemblyValues
    {
        /// <summary>
        /// Name of assembly
        /// </summary>
        public const string Product = "AlraNex.Backend.Implementation";
        /// <summary>
        /// Name of assembly
        /// </summary>
        public const string Title = "AlraNex.Backend.Implementation";
        /// <summary>
        /// Name of assembly
        /// </summary>
        public const string Company = "AlraNex.Backend.Implementation";
        /// <summary>
        /// Build configuration
        /// </summary>
        public const string BuildType = "Release";
        /// <summary>
        /// Version in four-digit semantic versioning format
        /// </summary>
        public const string Version = "5.0.2.0";
        /// <summary>
        /// Version in four-digit semantic versioning format
        /// </summary>
        public const string WsVersion = "5.0.2.0";
        /// <summary>
        /// Version with information about the latest commit and build time
        /// </summary>
        public const string LongVersion = "5.0.2+1ff03cc4f3dd71b746af61269440f053675287be.2026-10-27.1ff03cc4f3dd71b746af61269440f053675287be";
    }
}
