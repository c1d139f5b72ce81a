/*
 * Compile-time constants naming this settings assembly and its version. LogUtils.LogSystemInfo
 * writes AssemblyInformationalVersion to the system and performance logs as the product version.
 */
using System;

namespace AlraNex.Settings
{
    internal class AlraNexSettingsAssemblyInfo
    {
        public const string AssemblyName = "AlraNex.Settings";
        public const string FileName = AssemblyName;
        public const string DisplayName = AssemblyName;
        public const string Artifacts = "Release";
        /// <summary>
        /// A const may refer to one declared later in the same class, so Version takes the
        /// AssemblyVersion value.
        /// </summary>
        public const string Version = AssemblyVersion;
        public const string AssemblyVersion = "5.0.2.0";
        public const string AssemblyInformationalVersion = "5.0.2+1ff03cc4f3dd71b746af61269440f053675287be.2026-10-27.1ff03cc4f3dd71b746af61269440f053675287be";
    }
}
