namespace AlraNex.UI.Components
    {
    using System;
    using System.Threading;
    using System.Windows.Forms;
    using System.Windows.Threading;

    using Microsoft.Extensions.Logging;

    /// <summary>
    /// Shows a progress indicator.
    /// </summary>
    public class ProgressHelper
        {
        #region Fields

        /// <summary>
        /// The wait handle.
        /// </summary>
        private readonly AutoResetEvent waitSignal = new AutoResetEvent(false);

        /// <summary>
        /// The lock.
        /// </summary>
        private readonly object syncRoot = new();

        /// <summary>
        /// The thread.
        /// </summary>
        private volatile Thread thread;

        /// <summary>
        /// The indicator.
        /// </summary>
        private volatile ProgressIndicator indicator;

        private readonly ILoggerFactory loggerFactory;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressHelper"/> class.
        /// </summary>
        /// <param name="loggerFactory">The logger factory.</param>
        public ProgressHelper(ILoggerFactory loggerFactory)
            {
            this.loggerFactory = loggerFactory;
            }

        #endregion

        #region Events
        /// <summary>
        /// Occurs when the [shutdown requested].
        /// </summary>
        public event Action ShutdownRequested;

        /// <summary>
        /// On the shutdown requested.
        /// </summary>
        private void OnShutdownRequested()
            {
            this.ShutdownRequested?.Invoke();
            }
        #endregion

        #region Public methods

        /// <summary>
        /// Shows the specified title.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="isAbortable">if set to <c>true</c> [is abortable].</param>
        /// <param name="delay">The delay.</param>
        /// <param name="noText">if set to <c>true</c> [no text].</param>
        /// <param name="topMost">if set to <c>true</c> [top most].</param>
        public void Show(string title, bool isAbortable, int delay = 0, bool noText = false, bool topMost = false)
            {
            lock (this.syncRoot)
                {
                // An earlier indicator is closed without waiting, so only one progress thread and
                // window exist at a time.
                if (this.indicator != null)
                    {
                    this.Close(false, false);
                    }

                // Clears any leftover close signal so it cannot end the delay of this new
                // indicator early.
                this.waitSignal.Reset();

                // Released by the worker once the indicator exists, so Show returns only after
                // this.indicator is assigned and later calls can reach it.
                var signal = new AutoResetEvent(false);
                // The indicator lives on its own STA thread with its own dispatcher, so it stays
                // responsive while the calling thread is busy.
                this.thread = new Thread(readySignal =>
                {
                    this.indicator = new ProgressIndicator(this.loggerFactory, title, isAbortable, noText, topMost);
                    this.indicator.Abort += () => this.OnShutdownRequested();
                    // With a delay, the window appears only if Close does not set waitSignal
                    // first, e.g. delay 500 with work that takes 200 shows nothing.
                    if (delay > 0)
                        {
                        // display progress window in case the delay is over
                        ((AutoResetEvent)readySignal).Set();

                        // only display the progress window just in case the process is still running, e.g. not finished yet
                        var closeReceived = this.waitSignal.WaitOne(delay);

                        // if closed within the delay time, no progress indicator is displayed
                        if (!closeReceived && !this.indicator.IsDisposed)
                            {
                            this.indicator.Show();
                            }
                        }
                    else
                        {
                        // show indicator directly
                        this.indicator.Show();
                        ((AutoResetEvent)readySignal).Set();
                        }

                    // Keeps this thread pumping messages for the indicator until
                    // BeginInvokeShutdown is called from Close.
                    try
                        {
                        // run thread until aborted
                        Dispatcher.Run();
                        }
                    catch
                        {
                        // Ignore broken operations
                        }
                });

                // The indicator is created on this thread, and Windows Forms requires STA for
                // that.
                this.thread.SetApartmentState(ApartmentState.STA);
                // Background, so a pumping indicator thread never keeps the process alive on exit.
                this.thread.IsBackground = true;
                this.thread.Start(signal);
                signal.WaitOne();
                }
            }

        /// <summary>
        /// Closes the specified wait for confirmation.
        /// </summary>
        /// <param name="waitForConfirmation">if set to <c>true</c> [wait for confirmation].</param>
        /// <param name="wasSuccessful">if set to <c>true</c> [was successful].</param>
        public void Close(bool waitForConfirmation, bool wasSuccessful)
            {
            // wait until close event received
            var waitClosed = new ManualResetEvent(false);
            void CloseEventHandler(object _, EventArgs __)
                {
                waitClosed.Set();
                }

            lock (this.syncRoot)
                {
                // No indicator yet: only the dispatcher is stopped, if one is already running, and
                // nothing is dismissed.
                if (this.indicator == null)
                    {
                    // in case the progress did not display yet, it was not final, return
                    var dispatcher = Dispatcher.FromThread(this.thread);
                    if (dispatcher != null)
                        {
                        dispatcher.BeginInvokeShutdown(DispatcherPriority.Normal);
                        }

                    return;
                    }

                // Wakes a worker still inside its delay wait so the window is never shown;
                // confirmation waits leave it waiting.
                if (!waitForConfirmation)
                    {
                    this.waitSignal.Set();
                    }

                // Subscribed before Dismiss so the Closed event cannot be missed.
                this.indicator.Closed += CloseEventHandler;

                try
                    {
                    this.indicator.Invoke((Action)(() => this.indicator.Dismiss(waitForConfirmation, wasSuccessful)));

                    // Blocks while holding the lock until the window has closed, so SetProgress
                    // and SetTitle block too.
                    waitClosed.WaitOne();

                    return;
                    }
                catch
                    {
                    // ignore all related errors during close dialog
                    // do nothing in UI, AlraNex continues to work
                    }
                finally
                    {
                    // Runs on both success and failure so the dispatcher loop ends and the worker
                    // thread finishes.
                    Dispatcher.FromThread(this.thread)?.BeginInvokeShutdown(DispatcherPriority.Normal);
                    this.indicator = null;
                    }
                }
            }

        /// <summary>
        /// Sets the progress.
        /// </summary>
        /// <param name="value">The value.</param>
        public void SetProgress(double value)
            {
            lock (this.syncRoot)
                {
                if (this.indicator == null)
                    {
                    return;
                    }

                // A value of 0.0 to 1.0 maps to a percentage, e.g. 0.42 becomes 42; the cast
                // truncates.
                this.indicator.Invoke((Action)(() => this.indicator.Progress = (int)(value * 100d)));
                }
            }

        /// <summary>
        /// Sets the title.
        /// </summary>
        /// <param name="title">The title.</param>
        public void SetTitle(string title)
            {
            lock (this.syncRoot)
                {
                if (this.indicator == null)
                    {
                    return;
                    }

                this.indicator.Invoke((Action)(() => this.indicator.Text = "AlraNex - " + title + "..."));
                }
            }

        #endregion
        }
    }
