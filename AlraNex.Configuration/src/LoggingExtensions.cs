using System.Text.RegularExpressions;

namespace AlraNex.Configuration;

public static class LoggingExtensions
{
    /// <summary>
    /// Masks word characters after each key, only where the key follows a URL-encoded semicolon;
    /// password keys are also masked at the start of the string, up to the next URL-encoded semicolon.
    /// For example, "%3BPWD%3Dsecret%3B" becomes "%3BPWD%3D****%3B". Keys are matched
    /// case-sensitively.
    /// </summary>
    public static string SanitizeUrlEncodedConnectionString(this string encodedConnectionString)
    {
        encodedConnectionString = Regex.Replace(encodedConnectionString, "(%3B)(User%20ID%3D)(\\w*)", "$1$2****");
        encodedConnectionString = Regex.Replace(encodedConnectionString, "(%3B)(User%3D)(\\w*)", "$1$2****");
        encodedConnectionString = Regex.Replace(encodedConnectionString, "(%3B)(UID%3D)(\\w*)", "$1$2****");
        encodedConnectionString = Regex.Replace(encodedConnectionString, "(^|%3B)(Password%3D)((?:(?!%3B).)*)", "$1$2****");
        encodedConnectionString = Regex.Replace(encodedConnectionString, "(^|%3B)(PWD%3D)((?:(?!%3B).)*)", "$1$2****");
        return encodedConnectionString;
    }
}
