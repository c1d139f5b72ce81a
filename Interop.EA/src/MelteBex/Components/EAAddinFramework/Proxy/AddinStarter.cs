/*
 * Launches a backend executable and reads its standard output line by line until a line that
 * starts with the response marker carries an address, then builds an event sender on that address.
 * StartAndConnectAsync first attaches a local handler that completes a TaskCompletionSource. It
 * then starts the process through the optional starter delegate or Process.Start, begins
 * asynchronous reading and awaits that source. The address and the process id go to
 * StartEventSender, which wraps a MessageRequester in an EAEventSender. Every output event is
 * written to the file logger, and non-empty lines are also queued on the ProxyLog's Info queue.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using MelteBex.Components.EAAddinFramework.Contracts.Pipe;
using MelteBex.Components.Messaging;
using MelteBex.Components.Messaging.Contracts.Pipe;
using MelteBex.Components.MessagingFramework.Contracts;

namespace MelteBex.Components.EAAddinFramework.Proxy {
    public static class AddinStarter {
        /// <summary>
        /// Throws FileNotFoundException before any Process is created when addinExe does not exist.
        /// connectTimeout defaults to TimeSpan.Zero and is passed unchanged to MessageRequester,
        /// and createWindow false sets CreateNoWindow.
        /// </summary>
        public static async Task<EAEventSender> StartAndConnectAsync(
            Func<Process, bool> processStarter,
            string addinExe,
            ProxyLog log,
            bool createWindow = false,
            TimeSpan connectTimeout = default) {
            FileLogger.AddLogEntry($"Create EA event sender for backend addin '{addinExe}'...", nameof(ProxyLog), nameof(AddinStarter));
            try {
                if (!File.Exists(addinExe)) {
                    throw new FileNotFoundException("Backend addin executable not found. Path: " + addinExe);
                }

                // Redirecting standard output requires UseShellExecute to be false. The working
                // directory is the executable's own folder, so relative paths the backend opens
                // resolve against that folder.
                var process = new Process {
                    StartInfo = {
                        FileName = addinExe, 
                        WorkingDirectory = Path.GetDirectoryName(addinExe),
                        CreateNoWindow = !createWindow,
                        UseShellExecute = false,
                        RedirectStandardOutput = true,
                    }
                };

                // Set only through TrySetResult and TrySetException, so the first outcome wins.
                // Later lines, including the closing null, are then ignored instead of throwing
                // InvalidOperationException.
                var receivedLine = new TaskCompletionSource<string>();
                void ReceivedEvent(object sender, DataReceivedEventArgs args) {
                    FileLogger.AddLogEntry("Info: " + args.Data, nameof(ProxyLog), nameof(AddinStarter));
                    // Null arrives when standard output closes and faults the wait if no address
                    // was found; empty lines carry no address and are skipped before matching.
                    if (string.IsNullOrEmpty(args.Data)) {
                        if (args.Data == null) {
                            receivedLine.TrySetException(new Exception("Backend addin does not have a pipe address."));
                        }
                        return;
                    }
                    var line = args.Data ?? "";
                    FileLogger.AddLogEntry(line, nameof(ProxyLog), nameof(AddinStarter));
                    log.Info.Enqueue("AddinOut: " + line);
                    if (!line.StartsWith(Constants.AddinBackendResponse)) {
                        return;
                    }
                    // Replace strips every occurrence of the marker, not only the leading one, and
                    // Trim drops the surrounding whitespace: the marker followed by '  pipe1 '
                    // yields 'pipe1'.
                    var address = line.Replace(Constants.AddinBackendResponse, "").Trim();
                    if (string.IsNullOrWhiteSpace(address)) {
                        FileLogger.AddLogEntry("Continue to listen in next lines, maybe a UDP-Target was specified.", nameof(ProxyLog), nameof(AddinStarter));
                        log.Info.Enqueue("Continue to listen in next lines, maybe a UDP-Target was specified.");
                        // A blank address keeps the wait open, so a later line with an address
                        // can still be used.
                        return;
                    }
                    FileLogger.AddLogEntry("Found pipe address.", nameof(ProxyLog), nameof(AddinStarter));
                    receivedLine.TrySetResult(address);
                }
                // OutputDataReceived is raised only after BeginOutputReadLine, so attaching the
                // handler here, before the start, loses no lines.
                process.OutputDataReceived += ReceivedEvent;

                bool started;
                // A supplied processStarter is expected to start the process itself, and its bool
                // result takes the place of Process.Start's.
                if (null != processStarter) {
                    started = processStarter(process);
                }
                else {
                    started = process.Start();
                }

                // Each of the three branches only logs and neither throws nor returns, so control
                // goes on to BeginOutputReadLine and the await.
                if (!started) {
                    FileLogger.AddLogEntry($"Backend addin '{addinExe}' could not be started. Exit code: {process.ExitCode}", nameof(ProxyLog), nameof(AddinStarter));
                    log.Info.Enqueue($"Backend addin '{addinExe}' could not be started. Exit code: {process.ExitCode}");
                    // could not be started...
                }
                else if (process.HasExited) {
                    FileLogger.AddLogEntry($"Backend addin '{addinExe}' could not be started. Exit code: {process.ExitCode}", nameof(ProxyLog), nameof(AddinStarter));
                    log.Info.Enqueue($"Backend addin '{addinExe}' could not be started. Exit code: {process.ExitCode}");
                }
                else {
                    FileLogger.AddLogEntry($"Backend addin '{addinExe}' started.", nameof(ProxyLog), nameof(AddinStarter));
                    log.Info.Enqueue($"Backend addin '{addinExe}' started.");
                }

                process.BeginOutputReadLine();

                // Completes only when a non-blank address follows the response marker, or faults
                // when standard output closes first; if the process keeps running without printing
                // that line, this await has no timeout and never returns.
                var result = await receivedLine.Task.ConfigureAwait(false);
                // The backend's process id is passed along with the caller's timeout.
                return StartEventSender(result, process.Id, connectTimeout);
            }
            finally {
                FileLogger.AddLogEntry($"Backend addin '{addinExe}' does not work as expected.", nameof(ProxyLog), nameof(AddinStarter));
            }
        }

        /// <summary>
        /// Connects straight to a known address without starting any process. addinProcessId stays
        /// -1 when the caller gives none.
        /// </summary>
        public static EAEventSender StartEventSender(string address, int addinProcessId = -1,
                 TimeSpan connectTimeout = default) {
            var requester = new MessageRequester(address, connectTimeout);
            return new EAEventSender(requester, addinProcessId);
        }
    }
}
