using AlraNex.Connect.Common.Settings;
using AlraNex.Connect.Jama.Components.OpenApi.ApiCall;

namespace AlraNex.Connect.Jama.Components.OpenApi.RestApiExtensions;

/// <summary>
/// The Jama rate limits used when no settings are given.
/// </summary>
public class JamaDefaultApiLimiterSettings : IRateLimitSettings
{
    public int RateLimitPerSecond => JamaApiCallLimiter.DEFAULT_MAX_PER_SECOND;
    public int RateLimitPerMinute => JamaApiCallLimiter.DEFAULT_MAX_PER_MINUTE;
}
