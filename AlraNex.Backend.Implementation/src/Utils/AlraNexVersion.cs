/*
 * Turns the build's informational version into a System.Version, tells whether a version string is
 * a main build (three numbers followed by '+') or a beta release, and shortens version strings for
 * display. The two getters read Versioning.InformationalVersion. The other methods work on any
 * string they are given.
 */
using System.Text.RegularExpressions;

namespace AlraNex.Backend.Implementation.Utils;

public class AlraNexVersion
{
  public static Version GetAssemblyVersion()
  {
    return ConvertInformationalVersionToSystemVersion(Versioning.InformationalVersion);
  }

  public static string GetInformationalVersion()
  {
    var informationalVersion = Versioning.InformationalVersion;
    return !string.IsNullOrEmpty(informationalVersion) ? informationalVersion : "Error Retrieving Informational Version";
  }

  private static bool IsMainVersion(string? versionString)
  {
    return
      !string.IsNullOrWhiteSpace(versionString) && Regex.IsMatch(versionString.Trim(), @"^\d+\.\d+\.\d+\+");
  }

  private static bool IsReleaseVersion(string? versionString)
  {
    return !string.IsNullOrWhiteSpace(versionString) &&
           Regex.IsMatch(versionString.Trim(), @"^\d+\.\d+\.\d+\-beta\.\d+");
  }

  public static bool IsMainOrReleaseVersion(string? versionString)
  {
    return IsMainVersion(versionString) || IsReleaseVersion(versionString);
  }

  /// <summary>
  /// Keeps only the text before the first '-' or '+', so "2.3.1-beta.4+abc" parses as 2.3.1. Null,
  /// empty or unparsable input falls back to 1.0.0 rather than throwing.
  /// </summary>
  public static Version ConvertInformationalVersionToSystemVersion(string? informationalVersion)
  {
    var versionString = informationalVersion?.Split('-', '+').First();
    if (string.IsNullOrEmpty(versionString))
      return new Version(1, 0, 0);

    Version.TryParse(versionString, out var version);
    if (version == null)
      return new Version(1, 0, 0);

    return version;
  }

  public static string GetDisplayableVersion(string? versionString)
  {
    if (string.IsNullOrEmpty(versionString))
      return "Version Error";

    if (IsMainVersion(versionString))
      return ConvertInformationalVersionToSystemVersion(versionString).ToString();

    var plusIndex = versionString.IndexOf('+');
    // A '+' at index 0 is not cut. Otherwise the '+' and at most three characters after it are
    // kept, so "1.2.3-beta.1+abcdef" becomes "1.2.3-beta.1+abc".
    if (plusIndex > 0)
      return versionString[..Math.Min(plusIndex + 4, versionString.Length)];

    return versionString;
  }
}
