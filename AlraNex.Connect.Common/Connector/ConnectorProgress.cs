// Shared connector library AlraNex.Connect.Common (missing from the code, written from its callers):
// progress of a connector run, reported in named scopes to an optional progress bar.
using NLog;

namespace AlraNex.Connect.Common.Connector.Contract
{
    /// <summary>
    /// The progress bar of a running synchronization: shows a step and its progress and lets the
    /// user pause the run.
    /// </summary>
    public interface IProgressBarScope
    {
        void SetProgress(string step, long value, long total);
        /// <summary>Shows a step without a count.</summary>
        void Update(string step);
        /// <summary>Hides the bar (e.g. while a dialog is open).</summary>
        void Hide();
    }

    public interface IExtendedProgressBarScope : IProgressBarScope
    {
        /// <summary>Returns at once, or when the user resumes a paused run.</summary>
        Task WaitWhilePausedAsync(CancellationToken cancellationToken);
    }

    /// <summary>
    /// Progress of a connector run: opens named scopes and waits while the run is paused.
    /// </summary>
    public interface IConnectorProgress
    {
        bool IsSuccess { get; }
        int TotalSteps { get; }
        string Message { get; }
        ConnectorProgressScope CreateScope(string name, int steps = 0, bool showDetail = true);
        Task PauseAsync(CancellationToken cancellationToken = default);
        /// <summary>Counts one of the run's steps as done.</summary>
        void StepDone();
    }

    public interface IConnectorProgressScope : IDisposable
    {
        string Name { get; }
        ConnectorProgressScope.Detail ScopeDetail { get; }
        void IncreaseProgress(long count = 1);
        void SetProgress(long current, long total);
        Task PauseAsync(CancellationToken cancellationToken = default);
        ConnectorProgressScope CreateSubProgressStep(string name, int steps = 0);
    }

    public class ConnectorProgress : IConnectorProgress
    {
        private readonly IExtendedProgressBarScope? _progressBar;

        public ConnectorProgress(IExtendedProgressBarScope? progressBar)
        {
            _progressBar = progressBar;
            IsSuccess = true;
            Message = string.Empty;
        }

        /// <summary>
        /// The outcome of a load: success, the number of steps done and a closing message.
        /// </summary>
        public ConnectorProgress(bool isSuccess, int totalSteps, string message)
        {
            IsSuccess = isSuccess;
            TotalSteps = totalSteps;
            Message = message;
        }

        public static ConnectorProgress Empty() => new(null);

        private int _stepsDone;

        public bool IsSuccess { get; }
        public int TotalSteps { get; private set; }
        public string Message { get; }
        public int StepsDone => _stepsDone;

        public void StepDone()
        {
            int done = Interlocked.Increment(ref _stepsDone);
            _progressBar?.SetProgress("Loading", done, Math.Max(done, TotalSteps));
        }

        /// <summary>Sets how many steps the run has.</summary>
        public Task SetTotalCountAsync(int totalSteps)
        {
            TotalSteps = totalSteps;
            return Task.CompletedTask;
        }

        public ConnectorProgressScope CreateScope(string name, int steps = 0, bool showDetail = true) =>
            new(LogManager.GetCurrentClassLogger(), name, steps, showDetail ? _progressBar : null, _progressBar);

        public Task PauseAsync(CancellationToken cancellationToken = default) =>
            _progressBar?.WaitWhilePausedAsync(cancellationToken) ?? Task.CompletedTask;
    }

    /// <summary>
    /// One named step of a run with its own progress (current of total); logged when it starts
    /// and ends, and shown on the progress bar when there is one.
    /// </summary>
    public class ConnectorProgressScope : IConnectorProgressScope
    {
        private readonly Logger _logger;
        private readonly IProgressBarScope? _display;
        private readonly IExtendedProgressBarScope? _pauseSource;
        private readonly DateTime _start = DateTime.UtcNow;
        private bool _disposed;

        public ConnectorProgressScope(Logger logger, string name) : this(logger, name, 0, null, null)
        {
        }

        public ConnectorProgressScope(Logger logger, string name, int steps, IProgressBarScope? display, IExtendedProgressBarScope? pauseSource)
        {
            _logger = logger;
            _display = display;
            _pauseSource = pauseSource;
            Name = name;
            ScopeDetail = new Detail(this, steps);
            _logger.Info($"{Name} - started.");
        }

        public string Name { get; }

        public Detail ScopeDetail { get; }

        public void IncreaseProgress(long count = 1) => ScopeDetail.IncrementProgress(count);

        public void SetProgress(long current, long total) => ScopeDetail.SetProgress(current, total);

        public void Advance(long current, long total) => ScopeDetail.SetProgress(current, total);

        public Task PauseAsync(CancellationToken cancellationToken = default) =>
            _pauseSource?.WaitWhilePausedAsync(cancellationToken) ?? Task.CompletedTask;

        public ConnectorProgressScope CreateSubProgressStep(string name, int steps = 0) =>
            new(_logger, $"{Name} / {name}", steps, _display, _pauseSource);

        public void Dispose()
        {
            if (_disposed) return;
            _disposed = true;
            _logger.Info($"{Name} - done: {ScopeDetail.Progress}/{ScopeDetail.Total} ({(DateTime.UtcNow - _start).TotalSeconds:0.0} s).");
        }

        /// <summary>
        /// Current and total count of a scope; thread-safe.
        /// </summary>
        public class Detail
        {
            private readonly ConnectorProgressScope _owner;
            private long _progress, _total;

            internal Detail(ConnectorProgressScope owner, long total)
            {
                _owner = owner;
                _total = total;
            }

            public long Progress => Interlocked.Read(ref _progress);
            public long Total => Interlocked.Read(ref _total);
            public string CurrentStep => _owner.Name;

            public void IncrementProgress(long count = 1)
            {
                Interlocked.Add(ref _progress, count);
                Show();
            }

            public void SetProgress(long current, long total)
            {
                Interlocked.Exchange(ref _progress, current);
                Interlocked.Exchange(ref _total, total);
                Show();
            }

            private void Show() => _owner._display?.SetProgress(_owner.Name, Progress, Total);
        }
    }
}
