/*
 * Appends one line per call to a log file under the temp folder. The file is chosen on first use,
 * and files older than a day are cleared at that point. A lock serializes writers, and I/O
 * failures are swallowed so logging does not throw to the caller.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace MelteBex.Components.MessagingFramework.Contracts;

public static class FileLogger
{
    public static void AddLogEntry(string message,
                                   [CallerMemberName] string memberName = "",
                                   [CallerFilePath] string sourceFilePath = "")
    {
        if(string.IsNullOrEmpty(message))
        {
            return;
        }
        lock(_logLock)
        {
            try
            {
                // Runs until a path has been stored; if setup throws first, the next call tries
                // again.
                if(string.IsNullOrEmpty(_logFilePath))
                {
                    var filePath = Path.Combine(Path.GetTempPath(), "EA_Addin");
                    if(!Directory.Exists(filePath))
                    {
                        Directory.CreateDirectory(filePath);
                    }
                    RemoveOlderLogFiles(filePath);
                    // Named by the 12-hour clock time; for example, a first entry at 14:05:09 goes
                    // to 020509.log.
                    _logFilePath = Path.Combine(filePath, $"{DateTime.Now:hhmmss}.log");
                }

                // For example, a call from Stop in PipeListener.cs writes the time, then
                // |PipeListener|Stop: and the text.
                var logText = $"{DateTime.Now.ToLongTimeString()}|{Path.GetFileNameWithoutExtension(sourceFilePath)}|{memberName}: {message}\n";
                File.AppendAllText(_logFilePath, logText);
            }
            catch
            {
            }
        }
    }

    private static void RemoveOlderLogFiles(string logDirectory)
    {
        var di = new DirectoryInfo(logDirectory);
        var files = di.EnumerateFileSystemInfos();
        // Files are compared by creation time against now minus one day.
        var filesToDelete = files.Where(f => f.CreationTime < DateTime.Now.AddDays(-1));
        foreach(var file in filesToDelete)
        {
            try
            {
                // A failed deletion is ignored so that one locked file does not stop the rest.
                file.Delete();
            }
            catch
            {
            }
        }
    }

    private static string _logFilePath = string.Empty;
    private static object _logLock = new object();
}
