// Shared connector library AlraNex.Connect.Common (missing from the code, written from its callers):
// only the members the connectors use.
using System.Net.Http;
using NLog;

namespace AlraNex.Connect.Common.Settings
{
    /// <summary>
    /// Calls allowed per second and per minute; 0 or less keeps the connector's default.
    /// </summary>
    public interface IRateLimitSettings
    {
        int RateLimitPerSecond { get; }
        int RateLimitPerMinute { get; }
    }
}

namespace AlraNex.Connect.Common.RestApi.ApiCall
{
    using AlraNex.Connect.Common.Settings;

    /// <summary>
    /// Runs server calls under a rate limit and retries transient failures.
    /// </summary>
    public interface IApiCallLimiter
    {
        Task<T> ExecuteAsync<T>(Func<Task<T>> action, CancellationToken cancellationToken = default);
        Task<T> ExecuteAsync<T>(Func<CancellationToken, Task<T>> action, CancellationToken cancellationToken = default);
        Task ExecuteAsync(Func<Task> action, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Keeps the calls started in the last second and minute under the limits, and retries a call
    /// that failed with a transient error (no answer, 429 or 5xx) after a wait, up to the attempt limit.
    /// </summary>
    public class ApiCallLimiter : IApiCallLimiter
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private static readonly TimeSpan OneSecond = TimeSpan.FromSeconds(1), OneMinute = TimeSpan.FromMinutes(1);
        private readonly int _maxPerSecond, _maxPerMinute, _maxAttempts;
        private readonly TimeSpan _exceptionWait;
        /// <summary>
        /// Start times (UTC) of the calls of the last minute, oldest first: each is appended under
        /// _lock with the current time, and WaitForSlotAsync drops entries a minute old or more.
        /// </summary>
        private readonly List<DateTime> _calls = new();
        /// <summary>
        /// Lets one caller at a time check and book a slot; it stays held through the wait, so
        /// later callers queue behind the waiting one.
        /// </summary>
        private readonly SemaphoreSlim _lock = new(1, 1);

        public ApiCallLimiter(IRateLimitSettings? rateLimit, int defaultMaxPerSecond, int defaultMaxPerMinute, int maxNumberOfAttempts, int exceptionWaitTimeInSeconds)
        {
            // A null setting or a value of 0 or less makes the lifted comparison false and picks
            // the default; e.g. RateLimitPerSecond 0 with a default of 5 gives 5.
            _maxPerSecond = rateLimit?.RateLimitPerSecond > 0 ? rateLimit.RateLimitPerSecond : defaultMaxPerSecond;
            _maxPerMinute = rateLimit?.RateLimitPerMinute > 0 ? rateLimit.RateLimitPerMinute : defaultMaxPerMinute;
            // The attempt count includes the first call, so it is at least one even when the given
            // count is 0 or negative, and 1 means no retry.
            _maxAttempts = Math.Max(1, maxNumberOfAttempts);
            _exceptionWait = TimeSpan.FromSeconds(exceptionWaitTimeInSeconds);
        }

        /// <summary>
        /// The action never sees the token, but the slot waits and retry delays still observe it.
        /// </summary>
        public Task<T> ExecuteAsync<T>(Func<Task<T>> action, CancellationToken cancellationToken = default) => ExecuteAsync(_ => action(), cancellationToken);

        /// <summary>
        /// Wraps the void action in one returning true so it goes through the same retry loop as
        /// the generic overload.
        /// </summary>
        public Task ExecuteAsync(Func<Task> action, CancellationToken cancellationToken = default) => ExecuteAsync(async _ => { await action(); return true; }, cancellationToken);

        public async Task<T> ExecuteAsync<T>(Func<CancellationToken, Task<T>> action, CancellationToken cancellationToken = default)
        {
            // The loop has no condition: each pass returns, throws or retries after the delay, and
            // every attempt, retries included, books its own slot first.
            for (int attempt = 1; ; attempt++)
            {
                await WaitForSlotAsync(cancellationToken).ConfigureAwait(false);
                try
                {
                    // A transient failure before the last attempt and without cancellation is
                    // logged and retried after _exceptionWait; any other exception goes to the
                    // second catch or propagates unchanged.
                    return await action(cancellationToken).ConfigureAwait(false);
                }
                catch (Exception ex) when (attempt < _maxAttempts && !cancellationToken.IsCancellationRequested && IsTransient(ex))
                {
                    _logger.Warn($"Call failed (attempt {attempt}/{_maxAttempts}), retrying in {_exceptionWait.TotalSeconds:0}s: {ex.Message}");
                    await Task.Delay(_exceptionWait, cancellationToken).ConfigureAwait(false);
                }
                catch (Exception ex) when (ex is Flurl.Http.FlurlHttpException { StatusCode: 429 } || ex is HttpRequestException { StatusCode: System.Net.HttpStatusCode.TooManyRequests })
                {
                    // Reached for a 429 on the last attempt or after cancellation was requested,
                    // because the first filter then fails; a 429 on an earlier attempt is retried
                    // instead.
                    throw new TooManyRequestException(ex);
                }
            }
        }

        private static bool IsTransient(Exception ex)
        {
            // Maps the exception to a status: 0 when no answer came (no status code, or a
            // timeout), null for any other exception type; e.g. 503 and 429 are transient, 404 and
            // an InvalidOperationException are not.
            int? status = ex switch
            {
                Flurl.Http.FlurlHttpException fex => fex.StatusCode ?? 0,
                HttpRequestException hex => (int?)hex.StatusCode ?? 0,
                TimeoutException => 0,
                _ => null
            };
            return status is 0 or 429 or >= 500;
        }

        private async Task WaitForSlotAsync(CancellationToken cancellationToken)
        {
            // Waiting for the lock happens outside the try, so a cancelled wait does not release a
            // lock it never got.
            await _lock.WaitAsync(cancellationToken).ConfigureAwait(false);
            try
            {
                while (true)
                {
                    DateTime now = DateTime.UtcNow;
                    // Entries a minute old or more no longer count against either limit.
                    _calls.RemoveAll(c => now - c >= OneMinute);
                    TimeSpan wait = TimeSpan.Zero;
                    // At the minute limit, waits until the entry _maxPerMinute from the end leaves
                    // the window; e.g. limit 3, calls at 0s, 10s and 20s, now 30s: 0 + 60 - 30 =
                    // 30s.
                    if (_calls.Count >= _maxPerMinute)
                        wait = _calls[_calls.Count - _maxPerMinute] + OneMinute - now;
                    int inLastSecond = _calls.Count(c => now - c < OneSecond);
                    if (inLastSecond >= _maxPerSecond)
                    {
                        // The list is in time order, so with at least _maxPerSecond calls in the
                        // last second the entry _maxPerSecond from the end is inside it; e.g.
                        // limit 2, calls at 0.2s and 0.7s, now 0.9s gives 0.3s. The longer of the
                        // two waits is kept.
                        TimeSpan secondWait = _calls[_calls.Count - _maxPerSecond] + OneSecond - now;
                        if (secondWait > wait) wait = secondWait;
                    }
                    if (wait <= TimeSpan.Zero)
                    {
                        // The slot is booked with the time of the check, before the action runs.
                        _calls.Add(now);
                        return;
                    }
                    // After the delay the loop reads the clock and the list again, so a wait that
                    // is still too short is simply repeated.
                    await Task.Delay(wait, cancellationToken).ConfigureAwait(false);
                }
            }
            finally
            {
                _lock.Release();
            }
        }
    }

    /// <summary>The server still answered 429 (too many requests) after the last attempt.</summary>
    public class TooManyRequestException : Exception
    {
        public TooManyRequestException(Exception innerException) : base("The server refused the call: too many requests.", innerException) { }
    }
}
