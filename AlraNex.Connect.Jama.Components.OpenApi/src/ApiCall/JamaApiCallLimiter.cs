using AlraNex.Connect.Common.RestApi.ApiCall;
using AlraNex.Connect.Common.Settings;

namespace AlraNex.Connect.Jama.Components.OpenApi.ApiCall;

/// <summary>
/// Passes the service's rate, retry and wait defaults to the shared limiter.
/// </summary>
public class JamaApiCallLimiter : ApiCallLimiter
{
    public JamaApiCallLimiter(IRateLimitSettings rateLimit)
        : base(rateLimit, DEFAULT_MAX_PER_SECOND, DEFAULT_MAX_PER_MINUTE, MAX_NUMBER_OF_ATTEMPTS, EXCEPTION_WAIT_TIME_IN_SECONDS)
    {
    }

    /// <summary>
    /// Default Rate Limit for Jama API
    /// Increased mainly for data-heavy chunked fetching (e.g. getting a 1000 items of page size 10, but 1000 fetchItem API calls at once)
    /// </summary>
    public const int DEFAULT_MAX_PER_SECOND = 10;
    /// <summary>
    /// 1000 per minute averages under 17 per second, so the per-second cap of 10 is the one met
    /// first.
    /// </summary>
    public const int DEFAULT_MAX_PER_MINUTE = 1000;
    /// <summary>
    /// Wait after an exception before the next try, up to the attempt limit below.
    /// </summary>
    protected const int EXCEPTION_WAIT_TIME_IN_SECONDS = 3;
    protected const int MAX_NUMBER_OF_ATTEMPTS = 10;
}
