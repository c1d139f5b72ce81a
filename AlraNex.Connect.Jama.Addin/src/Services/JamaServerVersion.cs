using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using NLog;

namespace AlraNex.Connect.Jama.Addin.Services;

/// <summary>
/// Reads the version of a Jama server without signing in. The REST API does not report it, so it
/// is taken from the server's start page (the first "version x.y[.z]" there), as the Polarion
/// client does with Polarion's main page. Empty when the page cannot be read or shows no version.
/// </summary>
public static class JamaServerVersion
{
    private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
    private static readonly HttpClient _httpClient = new() { Timeout = TimeSpan.FromSeconds(30) };
    private static readonly Regex VersionPattern = new(@"version\W{0,10}(\d+\.\d+(?:\.\d+){0,2})", RegexOptions.IgnoreCase);

    public static async Task<string> GetServerVersionAsync(string webUrl, CancellationToken cancellationToken = default)
    {
        try
        {
            string page = await _httpClient.GetStringAsync(webUrl, cancellationToken);
            Match match = VersionPattern.Match(page);
            return match.Success ? match.Groups[1].Value : string.Empty;
        }
        catch (Exception ex) when (ex is HttpRequestException or TaskCanceledException or UriFormatException or InvalidOperationException)
        {
            _logger.Warn($"GetServerVersionAsync({webUrl}) - {ex.Message}");
            return string.Empty;
        }
    }
}
