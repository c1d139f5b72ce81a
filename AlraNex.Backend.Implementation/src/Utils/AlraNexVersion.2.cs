using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;
using AlraNex.Configuration;

namespace AlraNex.Backend.Implementation.Utils;

public class AlraNexVersion
{
    /// <summary>
    /// Taken from this class's own assembly name, not from the entry assembly.
    /// </summary>
    public static Version Short { get => typeof(AlraNexVersion).Assembly.GetName().Version; }

    public static Version Detailed
    {
        get
        {
            // The entry assembly's file version wins over this assembly's. GetEntryAssembly can
            // return null, hence the null-conditional.
            var executingAssemblyInfo = Assembly.GetEntryAssembly()?.GetCustomAttributes<AssemblyFileVersionAttribute>().FirstOrDefault();
            var sharedAssemblyInfo = typeof(AlraNexVersion).Assembly.GetCustomAttributes<AssemblyFileVersionAttribute>().FirstOrDefault();

            if (executingAssemblyInfo != null)
            {
                Version.TryParse(executingAssemblyInfo.Version, out var version);
                return version;
            }

            if (sharedAssemblyInfo != null)
            {
                Version.TryParse(sharedAssemblyInfo.Version, out var version);
                return version;
            }

            return Short;
        }
    }

    public static string SemanticVersion
    {
        get
        {
            try
            {
                var exePath = Path.Combine(AppContext.BaseDirectory, AlraNexConstants.ALRANEX_EXE_FILE_NAME);

                // Check if the file exists in the predefined path
                if (File.Exists(exePath))
                {
                    var fileVersionInfo = FileVersionInfo.GetVersionInfo(exePath);
                    return fileVersionInfo.ProductVersion;
                }
                // Fallback: Check if the file exists in the current execution path (so as developer you don't need to build install)
                else if (File.Exists(AlraNexConstants.ALRANEX_EXE_FILE_NAME))
                {
                    var fileVersionInfo = FileVersionInfo.GetVersionInfo(AlraNexConstants.ALRANEX_EXE_FILE_NAME);
                    return fileVersionInfo.ProductVersion;
                }
            }
            catch
            {
                // ignore: This implicitly falls back to action below.
            }

            return Short.ToString();
        }
    }

    /// <summary>
    /// To convert the Release part into a product version number it is converted on build time. This method returns
    /// true if the given version string has the generated magic number from the build job (given the version string
    /// follows the semantic standard).
    /// E.g:
    ///     - input "3.0.0+...." => true
    ///     - input "3.0.0-beta.0+..." => false
    ///     - input "3.0.0-alpha.0+..." => false
    /// </summary>
    /// <param name="versionString">
    /// Possible examples:
    /// "3.0.0+e9c95"
    /// "3.0.0-beta.1" (and then the replacement by the build-action),
    /// "3.0.0-alpha.0+123",
    /// "3.0.0-alpha.0+e9c95",
    /// "3.0.0-n109.beta1.0+e9c95"
    /// </param>
    public static bool IsMainVersion(string versionString) => !string.IsNullOrWhiteSpace(versionString)
                                                            && Regex.IsMatch(versionString.Trim(), @"^\d+\.\d+\.\d+\+");

    /// <summary>
    /// "-beta." must follow the patch number directly, so "3.0.0-n109.beta1.0+e9c95" does not
    /// match.
    /// </summary>
    public static bool IsReleaseVersion(string versionString) => !string.IsNullOrWhiteSpace(versionString)
                                                               && Regex.IsMatch(versionString.Trim(), @"^\d+\.\d+\.\d+\-beta\.\d+");

    public static bool IsDevelopVersion(string versionString) => !string.IsNullOrWhiteSpace(versionString)
                                                               && Regex.IsMatch(versionString.Trim(), @"^\d+\.\d+\.\d+\-alpha\.\d+");

    /// <summary>
    /// A bare "3.0.0" with no '+' is neither main nor release, so this returns false for it.
    /// </summary>
    public static bool IsMainOrReleaseVersion(string versionString) => IsMainVersion(versionString) || IsReleaseVersion(versionString);

    /// <summary>
    /// Reads SemanticVersion once so both checks test the same string.
    /// </summary>
    public static bool IsMainOrRelease
    {
        get
        {
            var versionString = SemanticVersion;
            return IsMainVersion(versionString) || IsReleaseVersion(versionString);
        }
    }

    /// <summary>
    /// Drops the build metadata after the first '+', so "3.0.0+e9c95" becomes "3.0.0". Strings
    /// without '+' come back unchanged.
    /// </summary>
    public static string DisplayVersion
    {
        get
        {
            var semVer = SemanticVersion;
            if (semVer.Contains('+'))
            {
                var splits = semVer.Split('+');
                if (splits.Any())
                {
                    return splits[0];
                }
            }

            return semVer;
        }
    }
}
