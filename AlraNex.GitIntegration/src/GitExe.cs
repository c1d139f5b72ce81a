/*
 * Finds a git executable and runs git commands as child processes, returning exit code and
 * combined output. Candidates come from a custom path, PATH and Windows install folders; each is
 * probed with "git version", and the first at or above 2.35 is cached in a static field shared by
 * all instances. RunCommand starts git directly, while RunShellCommand goes through cmd.exe or
 * /bin/sh and can stream stdout to a file. Both gather stdout and stderr under one static lock
 * into a GitCommandStatus and wrap start or I/O failures in GitExeException. The issue methods
 * turn a missing or outdated git into display text.
 */
using AlraNex.Configuration.Shared;
using AlraNex.GitIntegration.Exceptions;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace AlraNex.GitIntegration
{
    public class GitExe
    {
        /// <summary>
        /// Compared with the major.minor pair parsed from "git version" output, so any 2.35.x or
        /// later release passes and 2.34.x does not.
        /// </summary>
        private static readonly Version MINIMUM_GIT_VERSION = new Version(2, 35);

        /// <summary>
        /// File name used for the PATH search and in messages; the install-folder searches use
        /// "git.exe" directly.
        /// </summary>
        private static readonly string GIT_EXE = OperatingSystem.IsWindows() ? "git.exe" : "git";

        public enum ExitCode
        {
            Unknown = -1,
            Success = 0,
            Error = 1
        }

        private static string customGitPath = "";
        /// <summary>
        /// Resolved git path cached by GetPath for all instances; empty means not yet found, and
        /// the lookup runs again on the next call.
        /// </summary>
        private static string path = "";

        /// <summary>
        /// One lock for every command in every instance, so concurrent commands also serialize
        /// their output appends.
        /// </summary>
        private static readonly object s_syncObj = new();

        /// <summary>
        /// gitLogger (category GitExe) receives debug output and warnings; logger (GitSystemLogger)
        /// receives the readable start, path, command and exit-code transcript of each command.
        /// </summary>
        private readonly ILogger gitLogger;
        private readonly ILogger logger;

        /// <summary>
        /// Read by the candidate search only while no path is cached, so setting it after GetPath
        /// has found a git doesn't change which git runs.
        /// </summary>
        public static string CustomGitPath { get => customGitPath; set => customGitPath = value; }

        public GitExe(ILoggerFactory loggerFactory)
        {
            gitLogger = loggerFactory.CreateLogger<GitExe>();
            logger = loggerFactory.CreateLogger("GitSystemLogger");
        }

        public string GetAllIssues(string noIssuesReturn = "None")
        {
            var sb = new StringBuilder();
            sb.AppendLine(GetGitExeIssues());
            sb.AppendLine(GetSelectedGitIssues());
            // Each AppendLine adds a newline, so with no issues the builder holds only 2 to 4
            // characters, which the test for more than 10 treats as nothing to report.
            if (sb.Length > 10)
                return sb.ToString();
            else
                return noIssuesReturn;
        }

        /// <summary>
        /// issues holds the first supported path only as a found marker; the method returns empty
        /// when one exists, the requirement message when none does, and the exception text if the
        /// search fails.
        /// </summary>
        public string GetGitExeIssues()
        {
            try
            {
                var issues = String.Empty;
                foreach (var path in GetGitPaths(GetCandidatePaths()))
                {
                    // A null version from an unreadable probe never compares as >= the minimum, so
                    // it falls to the warning branch.
                    if (path.Value >= MINIMUM_GIT_VERSION)
                    {
                        if (string.IsNullOrEmpty(issues))
                        {
                            issues = path.Key;
                        }
                    }
                    else
                    {
                        logger.LogWarning($"Ignoring '{path.Key}' since it's of unsupported version {path.Value} --- must be >= {MINIMUM_GIT_VERSION}");
                    }
                }

                if (string.IsNullOrEmpty(issues))
                {
                    return $"Git is required for the AlraNex EA Addin, but can't be found with supported version >= {MINIMUM_GIT_VERSION}.";
                }
            }
            catch (Exception ex)
            {
                // Any exception from the search becomes the returned issue text instead of
                // propagating.
                return ex.Message;
            }

            return String.Empty;
        }

        public string GetSelectedGitIssues()
        {
            var actualGitPath = GetPath();
            // A custom path that differs from the resolved one is treated as rejected: a missing
            // file gives the not-found text, an existing one the version text.
            if (!string.IsNullOrEmpty(CustomGitPath) && CustomGitPath != actualGitPath)
            {
                if (!File.Exists(CustomGitPath))
                {
                    logger.LogWarning($"Could not find user defined {GIT_EXE} in path: '{CustomGitPath}'");
                    return $"Warning: Could not find user defined {GIT_EXE} in path: '{CustomGitPath}'";
                }
                else
                {
                    logger.LogWarning($"User defined '{CustomGitPath}' was not provided with supported version >= {MINIMUM_GIT_VERSION}");
                    return $"Warning: '{CustomGitPath}' was not provided with supported version >= {MINIMUM_GIT_VERSION}";
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Distinct keeps ToDictionary from throwing when the custom path is also found through
        /// PATH; nulls from searches that found nothing and nonexistent files are dropped, and each
        /// remaining file is probed with GetVersion.
        /// </summary>
        private IDictionary<string, Version?> GetGitPaths(IEnumerable<string> candidatePaths) =>
            candidatePaths.Distinct().Where(p => p != null && File.Exists(p)).ToDictionary(p => p, GetVersion);

        /// <summary>
        /// Resolves once and caches; an empty cache triggers a full search and version probe, and a
        /// failure is logged and leaves the cache empty, so callers get an empty string and the
        /// command methods throw GitNotFoundException.
        /// </summary>
        public string GetPath()
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                try
                {
                    var candidatePaths = GetCandidatePaths();

                    var paths = GetGitPaths(candidatePaths);

                    if (paths.Any(p => p.Value >= MINIMUM_GIT_VERSION))
                    {
                        path = paths.First(p => p.Value >= MINIMUM_GIT_VERSION).Key;
                    }
                }
                catch (Exception ex)
                {
                    gitLogger.LogWarning(ex, ex.Message);
                }
            }
            return path;
        }

        /// <summary>
        /// Candidate order is custom path, PATH, Program Files, then the per-user Local AppData
        /// install; searches that find nothing yield null for GetGitPaths to filter.
        /// </summary>
        private IEnumerable<string> GetCandidatePaths()
        {
            if (!string.IsNullOrWhiteSpace(CustomGitPath))
            {
                // A rejection here uses yield break, which ends the whole sequence, so a custom
                // path that is set but missing or too old leaves no other location searched.
                if (!File.Exists(CustomGitPath))
                {
                    gitLogger.LogWarning("Configured custom git path points to a non-existing file.");
                    yield break;
                }
                // A null version compares as lower than the minimum, so an unreadable probe is
                // rejected like an old git.
                if (GetVersion(CustomGitPath) < MINIMUM_GIT_VERSION)
                {
                    gitLogger.LogWarning("Configured custom git path points to a git with a version below the minimum required.");
                    yield break;
                }
                yield return CustomGitPath;
            }

            yield return GetGitPath_FromPath();
            yield return GetGitPath_FromDefaultInstallation();
            yield return GetGitPath_FromUserInstallation();
        }

        /// <summary>
        /// Looks under %LOCALAPPDATA%\Programs, trying Git\cmd before Git\bin, and returns the
        /// first existing file or null.
        /// </summary>
        private static string? GetGitPath_FromUserInstallation()
        {
            var programFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Programs");
            foreach (var dir in new string[] { programFolder })
            {
                foreach (var subpath in new[] {
                    "Git\\cmd\\git.exe",
                    "Git\\bin\\git.exe"
                })
                {
                    var path = Path.Combine(dir, subpath);
                    if (File.Exists(path))
                    {
                        return path;
                    }
                }
            }

            return null;
        }

        private static string? GetGitPath_FromDefaultInstallation()
        {
            // Path.Combine of a single element returns that element unchanged.
            var programFilesX86 = Path.Combine([Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86)]);
            // ProgramW6432 names the 64-bit Program Files even in a 32-bit process; without it, "
            // (x86)" is stripped, e.g. "C:\Program Files (x86)" becomes "C:\Program Files".
            var programFilesX64 = Path.Combine([Environment.GetEnvironmentVariable("ProgramW6432") ?? Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles).Replace(" (x86)", "")]);

            // The 64-bit folder is tried first, and in each folder Git\cmd before Git\bin.
            foreach (var dir in new string[] { programFilesX64, programFilesX86 })
            {
                foreach (var subpath in new[] {
                    "Git\\cmd\\git.exe",
                    "Git\\bin\\git.exe"
                })
                {
                    var path = Path.Combine(dir, subpath);
                    if (File.Exists(path))
                    {
                        return path;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Walks PATH in order, split with the platform separator, and returns the first directory
        /// that holds GIT_EXE, or null.
        /// </summary>
        private static string? GetGitPath_FromPath()
        {
            var paths = (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator);
            foreach (var x in paths)
            {
                var path = Path.Combine(x, GIT_EXE);
                if (File.Exists(Path.Combine(x, GIT_EXE)))
                    return path;
            }

            return null;
        }

        /// <summary>
        /// Runs "git version" in the executable's folder with the transcript off; the regex keeps
        /// only major.minor, e.g. "git version 2.39.2.windows.1" gives Version 2.39. Any failure,
        /// including text Version can't parse, is logged and yields null.
        /// </summary>
        private Version GetVersion(string path)
        {
            try
            {
                var output = RunCommand(path, Path.GetDirectoryName(path), "version", true).Output;

                var gitVersion = Regex.Match(output, @"git version (\d+\.\d+)");
                if (gitVersion.Groups.Count > 0)
                {
                    return new Version(gitVersion.Groups[1].Value);
                }
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex, ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Uses the cached or newly resolved git; an empty path makes the private overload throw
        /// GitNotFoundException.
        /// </summary>
        public GitCommandStatus RunCommand(string gitWorkingDirectory, string gitCommand)
        {
            return RunCommand(GetPath(), gitWorkingDirectory, gitCommand);
        }

        /// <summary>
        /// Runs git through cmd.exe /c or /bin/sh -c, so gitCommand may use shell syntax; a nonzero
        /// exit code is returned, not thrown.
        /// </summary>
        public GitCommandStatus RunShellCommand(string gitWorkingDirectory, string gitCommand, string outFile = null)
        {
            var gitPath = GetPath();

            logger.LogInformation("--- Start of Git Command ---");
            logger.LogInformation("Path to git   : " + gitPath);
            logger.LogInformation("Working dir   : " + gitWorkingDirectory);
            logger.LogInformation("Command       : git " + gitCommand);

            // Thrown before the try, so it reaches the caller unwrapped rather than as
            // GitExeException.
            if (string.IsNullOrEmpty(gitPath))
            {
                throw new GitNotFoundException("Git is required to perform this action, but can't be found.");
            }

            try
            {
                var sb = new StringBuilder();

                // cmd.exe strips the outer pair of quotes from a /c string that starts with one,
                // leaving "path" command, which keeps a git path with spaces intact.
                var process = new Process()
                {
                    StartInfo = new ProcessStartInfo(OperatingSystem.IsWindows() ? "cmd.exe" : "/bin/sh", OperatingSystem.IsWindows() ? $"/c \"\"{gitPath}\" {gitCommand}\"" : "")
                    {
                        WorkingDirectory = gitWorkingDirectory,
                        RedirectStandardOutput = true,
                        RedirectStandardError = true,
                        UseShellExecute = false,
                        CreateNoWindow = true,
                        StandardOutputEncoding = Encoding.UTF8,
                        StandardErrorEncoding = Encoding.UTF8
                    }
                };

                // Elsewhere sh -c takes the same command line as one argument.
                if (!OperatingSystem.IsWindows())
                {
                    // Arguments was left empty above, since ProcessStartInfo rejects having both
                    // Arguments and ArgumentList set.
                    process.StartInfo.ArgumentList.Add("-c");
                    process.StartInfo.ArgumentList.Add($"\"{gitPath}\" {gitCommand}");
                }

                void processOutputLine(object _, DataReceivedEventArgs e)
                {
                    lock (s_syncObj)
                    {
                        sb.AppendLine(e.Data);
                    }
                }

                void onError(object _, DataReceivedEventArgs e)
                {
                    lock (s_syncObj)
                    {
                        sb.AppendLine(e.Data);
                    }
                }

                // With an outFile, stdout is not read as lines but copied as raw bytes, so the
                // file keeps git's exact output and the returned text holds only stderr.
                if (string.IsNullOrEmpty(outFile))
                {
                    process.OutputDataReceived += processOutputLine;
                }
                process.ErrorDataReceived += onError;

                process.Start();
                // stderr is read asynchronously before the synchronous copy, so git can't stall on
                // a full stderr pipe while stdout is still being drained.
                process.BeginErrorReadLine();

                if (!string.IsNullOrEmpty(outFile))
                {
                    gitLogger.LogInformation("Writing result to target file '{0}'...", outFile);
                    // FileMode.Create truncates an existing file.
                    using (var outStream = File.Open(outFile, FileMode.Create, FileAccess.Write))
                    {
                        process.StandardOutput.BaseStream.CopyTo(outStream);
                    }
                }
                else
                {
                    process.BeginOutputReadLine();
                }
                // The parameterless WaitForExit also waits for the asynchronous readers to reach
                // end of stream, so sb is complete before it is read.
                process.WaitForExit();

                logger.LogInformation($"ExitCode      : {process.ExitCode}");

                // Unlike RunCommand, the text is returned without trimming.
                return new GitCommandStatus(process.ExitCode, sb.ToString());
            }
            catch (Exception ex)
            {
                gitLogger.LogWarning(ex, ex.Message);
                // Start, file and stream failures reach the caller as GitExeException with the
                // original as inner exception; the finally still closes the transcript.
                throw new GitExeException(ex.Message, ex);
            }
            finally
            {
                logger.LogInformation("--- End of Git Command ---" + Environment.NewLine);
            }
        }


        /// <summary>
        /// isIssueChecking silences the transcript for version probes; debug logging and exception
        /// wrapping still apply.
        /// </summary>
        private GitCommandStatus RunCommand(string gitPath, string gitWorkingDirectory, string gitCommand, bool isIssueChecking = false)
        {
            // An empty working directory is allowed and leaves the child in the current directory;
            // a named one must exist.
            if (!string.IsNullOrWhiteSpace(gitWorkingDirectory) && !Directory.Exists(gitWorkingDirectory))
            {
                throw new InvalidOperationException("Git working directory is not an existing local directory.");
            }

            gitLogger.LogDebug("'" + gitPath + "' " + gitCommand);

            if (!isIssueChecking)
            {
                logger.LogInformation("--- Start of Git Command ---");
                logger.LogInformation("Path to git   : " + gitPath);
                logger.LogInformation("Working dir   : " + gitWorkingDirectory);
                logger.LogInformation("Command       : git " + gitCommand);
            }

            // The transcript header is already written when this throws, and being outside the
            // try, the exception is not wrapped in GitExeException.
            if (string.IsNullOrEmpty(gitPath))
            {
                throw new GitNotFoundException("Git is required to perform this action, but can't be found.");
            }

            // No shell is involved, so redirection or pipe syntax in gitCommand reaches git as
            // literal arguments.
            var psi = new ProcessStartInfo(gitPath, gitCommand)
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                RedirectStandardInput = true,
                UseShellExecute = false,
                CreateNoWindow = true,
                WorkingDirectory = gitWorkingDirectory,
                StandardOutputEncoding = Encoding.UTF8,
                StandardErrorEncoding = Encoding.UTF8
            };

            var sb = new StringBuilder();

            var process = new Process()
            {
                StartInfo = psi
            };

            // Output and error events arrive on separate threads. The shared static lock keeps
            // appends to sb from mixing, and lines stay in arrival order.
            // Null data only marks the end of a stream; appended, it could land before the other
            // stream's lines and shift the status columns callers read from the start.
            void processOutputLine(object _, DataReceivedEventArgs e)
            {
                if (e.Data is null) return;
                lock (s_syncObj)
                {
                    sb.AppendLine(e.Data);
                }
            }

            void onError(object _, DataReceivedEventArgs e)
            {
                if (e.Data is null) return;
                lock (s_syncObj)
                {
                    sb.AppendLine(e.Data);
                }
            }

            process.OutputDataReceived += processOutputLine;
            process.ErrorDataReceived += onError;

            try
            {
                process.Start();
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                // Both async readers are started before the wait so neither pipe can fill and
                // stall git.
                process.WaitForExit();

                var exitCode = process.ExitCode;
                // Removes the trailing "\r" and "\n" of the last line.
                var processOutput = sb.ToString().TrimEnd(Environment.NewLine.ToCharArray());
                var rv = new GitCommandStatus(exitCode, processOutput);
                if (processOutput.Length > 0)
                {
                    gitLogger.LogDebug(processOutput);
                }

                if (!isIssueChecking)
                {
                    logger.LogInformation($"ExitCode      : {exitCode}");
                    logger.LogInformation("Output        :");
                    logger.LogInformation(processOutput ?? "");
                }
                return rv;
            }
            catch (Exception ex)
            {
                gitLogger.LogWarning(ex, ex.Message);
                throw new GitExeException(ex.Message, ex);
            }
            finally
            {
                if (!isIssueChecking)
                {
                    logger.LogInformation("--- End of Git Command ---" + Environment.NewLine);
                }
            }
        }

        /// <summary>
        /// Runs a git lfs subcommand; if the output contains the LFS-not-installed marker in any
        /// case, runs "lfs install" and repeats the command once. Exit codes and the retry's output
        /// are not inspected, so only exceptions from RunCommand signal failure.
        /// </summary>
        public void RunLfsCommand(string workingDirectory, string lfsCommand)
        {
            var result = RunCommand(workingDirectory, "lfs " + lfsCommand);
            if (result.Output.IndexOf(GitOutputString.Contained.LFSNotInstalled, StringComparison.InvariantCultureIgnoreCase) != -1)
            {
                gitLogger.LogWarning(result.Output);
                RunCommand(workingDirectory, "lfs install");
                RunCommand(workingDirectory, "lfs " + lfsCommand);
            }
        }
    }
}
