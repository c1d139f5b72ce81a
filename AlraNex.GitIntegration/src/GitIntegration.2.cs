using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using AlraNex.GitIntegration.Exceptions;
using Microsoft.Extensions.Logging;

namespace AlraNex.GitIntegration
{
    public class GitIntegration
    {
        private readonly ILogger _loggerGitIntegration;
        private readonly ILogger _loggerSystem;
        private readonly ILogger _loggerGitSystem;
        private readonly GitExe _git;
        private const int COMMIT_TEXT_SUBJECT_MAX_LENGTH = 8;
        private const string BRANCH_REF_PREFIX = "refs/remotes/";
        public GitIntegration(ILoggerFactory loggerFactory)
        {
            _git                 = new GitExe(loggerFactory);
            _loggerGitIntegration = loggerFactory.CreateLogger<GitIntegration>();
            _loggerSystem        = loggerFactory.CreateLogger("SystemLogger");
            _loggerGitSystem     = loggerFactory.CreateLogger("GitSystemLogger");
        }


        /// <summary>
        /// Perform a pull (fetch and merge) on the given local repository.
        /// </summary>
        /// <param name="repoPath">The path to the local repository to pull in.</param>
        /// <returns>Result of the merge.</returns>
        /// <exception cref="InvalidOperationException">When provided with an invalid repository path.</exception>
        /// <exception cref="PullException">No remote configured for local repository.</exception>
        public MergeCommandStatus Pull(string repoPath)
        {
            var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
            LogGitStatus(gitWorkingDirectory);
            _loggerGitIntegration.LogDebug($"git repository path: '{gitWorkingDirectory}'");
            _loggerGitIntegration.LogDebug("git pull comprises a git fetch followed by a git merge)");

            var fetchResult = Fetch(gitWorkingDirectory);
            if (fetchResult.ExitCode != 0)
            {
                throw new PullException("Fetch failed.", new GitExeException(fetchResult.Output));
            }

            var mergeResult = Merge(gitWorkingDirectory);
            return mergeResult;
        }

        public void LogGitStatus(string repoPath)
        {
            if (IsValidGitRepository(repoPath))
            {
                var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
                _git.RunCommand(gitWorkingDirectory, "status --porcelain --branch");
            }
        }

        /// <summary>
        /// Gets the status of the given local repository.
        /// </summary>
        public GitCommandStatus GetGitStatus(string repoPath)
        {
            if (IsValidGitRepository(repoPath))
            {
                var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
                var gitStatusResult = _git.RunCommand(gitWorkingDirectory, "status");
                return gitStatusResult;
            }
            else
            {
                throw new GitExeException("Can't get status of non-git repository.");
            }
        }

        /// <summary>
        /// Performs a merge on the local Git repository path.
        /// </summary>
        /// <param name="gitWorkingDirectory">Local repository path (that corresponds to a Git repository).</param>
        /// <returns>Status of the merge result.</returns>
        /// <exception cref="NoRemoteException">If the remote can not be obtained with the given information.</exception>
        internal MergeCommandStatus Merge(string gitWorkingDirectory)
        {
            var remote = GetRemoteName(gitWorkingDirectory);

            if (remote == null)
            {
                throw new NoRemoteException("Error: No remote configured for local repository '{0}'.", gitWorkingDirectory);
            }

            var branch = GetCurrentBranch(gitWorkingDirectory);
            var remoteBranch = remote + "/" + branch.Name;
            var mergeResult = _git.RunCommand(gitWorkingDirectory, "merge --ff " + remoteBranch);

            if (mergeResult.ExitCode != 0)
            {
                if (mergeResult.Output.Contains("CONFLICT"))
                {
                    _loggerGitIntegration.LogDebug("merge conflict detected");
                    return new MergeCommandStatus(MergeStatus.Conflicts, mergeResult.Output);
                }
                return new MergeCommandStatus(MergeStatus.Error, mergeResult.Output);
            }
            return new MergeCommandStatus(MergeStatus.UpToDate, mergeResult.Output);
        }

        /// <summary>
        /// Performs a Git commit of the provided file.
        /// </summary>
        /// <param name="file">The file to commit.</param>
        /// <param name="message">The message to post.</param>
        /// <exception cref="ArgumentException">Thrown when no changes to commit.</exception>
        public void Commit(FileInfo file, string message)
        {
            Ensure.ArgumentExistingFile(file, nameof(file));
            Ensure.ArgumentNotNullOrEmptyString(message, nameof(message));

            var gitWorkingDirectory = GetGitWorkingDirectory(file.DirectoryName);
            var normalizedRelativeFilePath = Helper.GetNormalizedRelativeFilePath(_loggerGitIntegration, gitWorkingDirectory, file.FullName);

            _loggerGitIntegration.LogDebug($"Working directory of repo: '{gitWorkingDirectory}'");
            _loggerGitIntegration.LogDebug($"Committing changes of file: '{normalizedRelativeFilePath}'");
            _loggerGitIntegration.LogDebug($"Commit message: '{message}' ");

            // 'git commit -m message' on a conflicting file without resolving the conflicts in the working directory leads to an error.
            // This is why we have to resolve conflicts before committing changes.
            if (IsFileConflicted(file.FullName))
            {
                throw new CommitException($"File '{file.FullName}' is conflicted. Unable to commit.");
            }

            if (NeedsToBeStaged(file))
            {
                _git.RunCommand(gitWorkingDirectory, "add \"" + file.FullName + "\"");
            }

            var filesStaged = GetStagedFileNames(gitWorkingDirectory);

            if (filesStaged.Count == 0)
            {
                throw new NoFileStagedException("Commit aborted. No file staged.");
            }

            if (filesStaged.Count > 1)
            {
                throw new CommitException("Commit aborted. Other files are already staged.");
            }

            var fileToBeCommited = filesStaged.FirstOrDefault(f => f.ChangeType == StagedFile.ChangeTypes.Modified);

            if (fileToBeCommited == null)
            {
                fileToBeCommited = filesStaged.FirstOrDefault(f => f.ChangeType == StagedFile.ChangeTypes.Added);
            }
            var stagedFile = fileToBeCommited;

            if (stagedFile == null)
            {
                throw new CommitException("Commit aborted. No new or modified files staged.");
            }

            if (IsEscaped(stagedFile.File))
            {
                stagedFile.File = UnescapePath(stagedFile.File);
            }

            // Remove potential relative path elements.
            if (Path.GetFullPath(stagedFile.File) != Path.GetFullPath(UnescapePath(normalizedRelativeFilePath)))
            {
                throw new CommitException($"Commit aborted. Staged file '{stagedFile.File}' is different from provided file '{normalizedRelativeFilePath}'.");
            }

            DoCommit(gitWorkingDirectory, message);
        }

        /// <summary>
        /// Unescapes the provided path according to RFC3986.
        /// For example replaces %20 with a space.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>Unescaped path.</returns>
        public string UnescapePath(string path)
        {
            return Uri.UnescapeDataString(path);
        }

        /// <summary>
        /// Determines whether the provided string contains any URL escaped
        /// characters. For example %20 for space.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>True when the path contains URL escape characters, false otherwise.</returns>
        public bool IsEscaped(string path)
        {
            return Regex.IsMatch(path, "%[0-9A-Fa-f]{2}");
        }

        /// <summary>
        /// Gets the latest commit ID for the given local repository.
        /// </summary>
        /// <param name="repoPath">The local repository path.</param>
        /// <returns>The latest commit ID.</returns>
        public string GetCurrentCommitId(string repoPath)
        {
            var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
            return GetLogForCurrentCommitId(gitWorkingDirectory, "%H");
        }

        /// <summary>
        /// Returns the first Commit in the repository.
        /// </summary>
        /// <param name="repoPath">Local repository path (that corresponds to a Git repository).</param>
        /// <returns>The first Commit.</returns>
        public string GetFirstCommitInfo(string repoPath)
        {
            var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);

            var logCountResult = _git.RunCommand(gitWorkingDirectory, "rev-list --count HEAD");
            if (logCountResult?.ExitCode == 0 && !string.IsNullOrWhiteSpace(logCountResult.Output))
            {
                if (int.TryParse(logCountResult.Output, out int logCount))
                {
                    return GetLogForCurrentCommitId(gitWorkingDirectory, skipCount: logCount - 1);
                }
            }

            throw new GitExeException("Couldn't get status of first commit.");
        }

        /// <summary>
        /// Gets the current commit ID information for the given local repository.
        /// </summary>
        /// <param name="repoPath">The local repository path.</param>
        /// <returns>The commit ID information.</returns>
        public string GetCurrentCommitInfo(string repoPath)
        {
            var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
            return GetLogForCurrentCommitId(gitWorkingDirectory);
        }

        /// <summary>
        /// Returns information for HEAD - 'skipCount' commits.
        /// </summary>
        /// <param name="gitWorkingDirectory">Local repository path (that corresponds to a Git repository).</param>
        /// <param name="format">Format string (see Git documentation).</param>
        /// <param name="skipCount">Numbers of commits to count from HEAD.</param>
        /// <returns>Commit information.</returns>
        private string GetLogForCurrentCommitId(string gitWorkingDirectory, string format = "", int skipCount = 0)
        {
            var arguments = new StringBuilder("log --max-count=1");

            if (!string.IsNullOrWhiteSpace(format))
            {
                arguments.Append(" --format=" + format);
            }

            if (skipCount > 0)
            {
                arguments.Append($" --skip {skipCount}");
            }

            var commandResult = _git.RunCommand(gitWorkingDirectory, arguments.ToString());

            if (commandResult.ExitCode != 0)
            {
                if (commandResult.Output.EndsWith(" does not have any commits yet"))
                {
                    _loggerGitIntegration.LogInformation("Your current branch does not have any commits yet");
                    return null;
                }

                LogCommandResult(commandResult, "Could not get remotes from git repository.");
                throw new GitExeException("An error occurred and we can't continue. Please check the log for details.");
            }

            if (!string.IsNullOrWhiteSpace(commandResult.Output))
            {
                return commandResult.Output;
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the pathname of the file given at a commit ID. Uses git log with rename detection to follow renames
        /// and deletions of the file since that commit.
        /// </summary>
        /// <param name="repoPath">The local repository path.</param>
        /// <param name="originalFilePath">The original pathname.</param>
        /// <param name="originalCommitId">The commit ID.</param>
        /// <returns>The latest pathname.</returns>
        public string GetCurrentFilePath(string repoPath, string originalFilePath, string originalCommitId)
        {
            var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
            var normalizedRelativeFilePath = Helper.GetNormalizedRelativeFilePath(_loggerGitIntegration, gitWorkingDirectory, originalFilePath);
            var latestFilePath = normalizedRelativeFilePath;
            var logNameStatusResult = _git.RunCommand(gitWorkingDirectory, "log --name-status --pretty=oneline --find-renames=2 " + originalCommitId + "..HEAD");
            if (logNameStatusResult.ExitCode != 0)
            {
                LogCommandResult(logNameStatusResult, "Could not get log from git repository.");
                throw new GitExeException("An error occurred and we can't continue. Please check the log for details.");
            }

            var lines = logNameStatusResult.OutputLines.Where(x => x.StartsWith("R") || x.StartsWith("D")).Reverse();

            foreach (var line in lines)
            {
                if(line == "D\t" + latestFilePath) // We assume the file has been deleted
                {
                    return string.Empty;
                }

                var array = line.Split('\t');

                if (array.Length > 2)
                {
                    if (array[1] == latestFilePath)
                    {
                        latestFilePath = array[2];
                    }
                }
            }

            return Path.GetFullPath(Path.Combine(gitWorkingDirectory, latestFilePath));
        }

        /// <summary>
        /// Check if a file is staged. Implementation utilizes git status to provide the file status.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <returns>True when file is staged, false otherwise.</returns>
        public bool NeedsToBeStaged(FileInfo file)
        {
            var repoDirectory = GetGitWorkingDirectory(file.FullName);

            // git status --porcelain "path/to/file"
            // NOTE: can start as R" -> "for renamed (after staging manually)
            // NOTE: if '--porcelain' is added: both status codes displayed on position 1 & 2, as in '!' or 'M '
            var commandResult = _git.RunCommand(repoDirectory, "status --porcelain \"" + file.FullName + "\"");
            if (commandResult.ExitCode != 0)
            {
                LogCommandResult(commandResult, "Could not get remotes from git repository.");
                throw new GitExeException("An error occurred and we can't continue. Please check the log for details.");
            }

            if (commandResult.Output == "")
            {
                return false;
            }

            var substringStagedOrNot = commandResult.Output.Substring(0, 1);
            var unstagedMod = commandResult.Output.Substring(1, 1);

            //Now we need to Stage the file if we need to
            foreach (var args in new string[] { substringStagedOrNot, unstagedMod })
            {
                switch (args.ElementAt(0))
                {
                    case ' ':
                        break;
                    case 'M':
                    case 'A':
                    case 'D':
                        return true;
                    case 'T':
                    case 'R':
                    case 'C':
                    case 'U':
                        break;
                    case '?':
                        return true;
                    case '!':
                        break;
                    default:
                        break;
                }
            }

            return false;

        }

        /// <summary>
        /// Checks if a file exists in a given branch.
        /// </summary>
        /// <param name="filePath">File path in the given branch latest version.</param>
        /// <param name="branch">The branch to look for the file in.</param>
        /// <returns>True when the file exists in the given branch.</returns>
        public bool FileExistsInBranch(string filePath, Branch branch)
        {
            var gitWorkingDirectory = GetGitWorkingDirectory(filePath);
            var normalizedRelativeFilePath = Helper.GetNormalizedRelativeFilePath(_loggerGitIntegration, gitWorkingDirectory, filePath);

            var result = _git.RunShellCommand(gitWorkingDirectory,
                $"cat-file -e \"{branch.CanonicalName}:{normalizedRelativeFilePath}\"")?.ExitCode == 0;

            return result;
        }

        /// <summary>
        /// Commits changes of a single file.
        /// </summary>
        /// <param name="filePath">Path to a file to commit.</param>
        /// <param name="message">Commit message.</param>
        public void Commit(string filePath, string message)
        {
            Ensure.ArgumentNotNullOrEmptyString(message, nameof(message));
            Ensure.ArgumentNotNullOrEmptyString(filePath, nameof(filePath));

            if (File.Exists(filePath))
            {
                Commit(new FileInfo(filePath), message);
            } else
            {
                throw new CommitException("Committing changes of directory not supported. Only commit of single file allowed.");
            }
        }

        /// <summary>
        /// Performs a local commit of the repository, with the given commit message.
        /// </summary>
        /// <param name="gitWorkingDirectory">Local repository path (that corresponds to a Git repository).</param>
        /// <param name="message">Commit message.</param>
        private void DoCommit(string gitWorkingDirectory, string message)
        {
            try
            {
                var oldCommitId = GetCurrentCommitId(gitWorkingDirectory);

                var modifiedMessage = message.Replace("\"", "\\\"");
                var commitResult = _git.RunCommand(gitWorkingDirectory, "commit -m \"" + modifiedMessage + "\"");
                if (commitResult.ExitCode != 0)
                {
                    throw new Exception(commitResult.Output);
                }

                if (_loggerGitIntegration.IsEnabled(LogLevel.Debug))
                {
                    try
                    {
                        var newCommitId = GetCurrentCommitId(gitWorkingDirectory);
                        DiffCommits(gitWorkingDirectory, oldCommitId, newCommitId);
                    }
                    catch (Exception ex)
                    {
                        _loggerGitIntegration.LogDebug($"Error logging commit details: {ex.Message}");
                    }
                }
            }
            catch (Exception ex)
            {
                _loggerGitIntegration.LogError(ex, $"Exception committing changes to git repository '{gitWorkingDirectory}'.");
                throw new CommitException(ex.Message, ex);
            }
        }

        private void DiffCommits(string gitWorkingDirectory, string oldCommitId, string newCommitId)
        {
            var command = string.IsNullOrEmpty(oldCommitId) ? $"show --name-status --pretty=\"format:\" {newCommitId}" : $"diff --name-status {oldCommitId} {newCommitId}";
            var result = _git.RunCommand(gitWorkingDirectory, command);
            if (result.ExitCode != 0)
            {
                throw new Exception(result.Output);
            }
            _loggerGitIntegration.LogDebug($"Committed changes: {result.Output}");
        }

        /// <summary>
        /// Discards changes on resident files.
        /// </summary>
        /// <param name="filePath">(Absolute) file path to resident file to discard changes for.</param>
        /// <returns>Status of the discard changes.</returns>
        public GitCommandStatus DiscardChanges(string filePath)
        {
            var gitWorkingDirectory = GetGitWorkingDirectory(filePath);
            var normalizedRelativeFilePath = Helper.GetNormalizedRelativeFilePath(_loggerGitIntegration, gitWorkingDirectory, filePath);

            var commandResult = _git.RunCommand(gitWorkingDirectory, "checkout -- \"" + normalizedRelativeFilePath + "\"");
            return commandResult;
        }

        /// <summary>
        /// Checks to see if a file has been modified.
        /// </summary>
        /// <param name="absoluteFilePath">(Absolute) path to file to check.</param>        
        public bool IsModified(string absoluteFilePath)
        {
            if (!string.IsNullOrWhiteSpace(absoluteFilePath))
            {

                try
                {
                    var gitWorkingDirectory = GetGitWorkingDirectory(absoluteFilePath);
                    var normalizedRelativeFilePath = Helper.GetNormalizedRelativeFilePath(_loggerGitIntegration, gitWorkingDirectory, absoluteFilePath);
                    var commandResult = _git.RunCommand(gitWorkingDirectory, "status --porcelain \"" + normalizedRelativeFilePath + "\"");

                    var modified = commandResult.ExitCode == 0 &&
                                   !string.IsNullOrWhiteSpace(commandResult.Output) &&
                                   commandResult.Output.Trim()
                                                .StartsWith("M", StringComparison.InvariantCultureIgnoreCase);

                    return modified;
                }
                catch (Exception ex)
                {
                    _loggerGitIntegration.LogWarning(ex, ex.Message);
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the upstream branch name of the current local git repository.
        /// That is the remote branch name!
        /// </summary>
        /// <returns>Upstream name or null if never pushed.</returns>
        private string GetUpstreamName(string gitWorkingDirectory)
        {
            string upstream = null;
            var statusCommandResult = _git.RunCommand(gitWorkingDirectory, "status --branch --porcelain=v2");
            if (statusCommandResult.ExitCode == 0 && statusCommandResult.Output != "")
            {
                string line = statusCommandResult.OutputLines.FirstOrDefault(x => x.StartsWith("# branch.upstream "));
                upstream = line?.Substring("# branch.upstream ".Length)?.Trim();
            }
            return upstream;
        }

        /// <summary>
        /// Pushes everything to origin, regardless of cwd
        /// </summary>
        public GitCommandStatus Push(string repoPath)
        {
            var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
            LogGitStatus(gitWorkingDirectory);
            var remote = GetRemoteName(repoPath);
            if (remote == null)
            {
                throw new NoRemoteException("Error: No remote configured for local repository '{0}'.", gitWorkingDirectory);
            }

            Branch currentBranch = null;
            string upSteamName = null;
            try
            {
                bool pushWithUpstream = false;
                GitCommandStatus gitResult = null;
                currentBranch = GetCurrentBranch(gitWorkingDirectory);

                upSteamName = GetUpstreamName(gitWorkingDirectory);
                if (String.IsNullOrEmpty(upSteamName))
                {
                    _loggerGitIntegration.LogInformation($"No remote upsteam set for branch '{currentBranch.Name}'. Setting upstream to '{currentBranch.CanonicalName}'.");

                    gitResult = _git.RunCommand(gitWorkingDirectory, "branch --set-upstream-to=origin/" + currentBranch.DisplayName);
                    if (gitResult.ExitCode > 0 && gitResult.Output.Contains("the requested upstream branch 'origin/" + currentBranch.DisplayName + "' does not exist"))
                    {
                        pushWithUpstream = true;
                        var gitCommand = "push --set-upstream origin " + currentBranch.DisplayName;
                        _loggerGitIntegration.LogDebug("Push branch failed. Trying this instead: " + gitCommand);
                        gitResult = _git.RunCommand(gitWorkingDirectory, gitCommand);
                    }
                    if (gitResult.ExitCode != 0)
                    {
                        throw new Exception("Unable to set upstream: " + gitResult.Output);
                    }

                    upSteamName = GetUpstreamName(gitWorkingDirectory);
                }

                return pushWithUpstream ? gitResult : _git.RunCommand(gitWorkingDirectory, "push --porcelain");
            }
            catch (Exception e)
            {
                _loggerGitIntegration.LogError(e, $"Error pushing branch '{currentBranch?.Name}' to git remote '{upSteamName}.");
                throw new PushException(e.Message, e);
            }
        }

        /// <summary>
        /// Adds a file to the Git repository.
        /// </summary>
        /// <param name="filePath">The file to add.</param>
        public bool Add(string filePath)
        {
            Ensure.ArgumentExistingFile(filePath, nameof(filePath));
            var gitWorkingDirectory = GetGitWorkingDirectory(filePath);
            var normalizedRelativeFilePath = Helper.GetNormalizedRelativeFilePath(_loggerGitIntegration, gitWorkingDirectory, filePath);
            _loggerGitIntegration.LogDebug($"git repository path: '{gitWorkingDirectory}'");
            _loggerGitIntegration.LogDebug($"file within the working directory: '{normalizedRelativeFilePath}'");

            try
            {
                // NOTE: not forcing will result in "The following paths are ignored by one of your .gitignore files"
                var commandResult = _git.RunCommand(gitWorkingDirectory, "add -f \"" + normalizedRelativeFilePath + "\"");
                if (commandResult.ExitCode != 0)
                {
                    LogCommandResult(commandResult, $"Could not add file '{filePath}' to git repository.");
                    return false;
                }
            }
            catch (Exception ex)
            {
                _loggerGitIntegration.LogError(ex, $"Error adding file '{filePath}' to git repository.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Removes a file from the Git repository.
        /// </summary>
        /// <param name="filePath">The file to delete.</param>
        public bool Delete(string filePath)
        {
            var fullFilePath = Path.GetFullPath(filePath);
            var gitWorkingDirectory = GetGitWorkingDirectory(fullFilePath);
            var normalizedRelativeFilePath = Helper.GetNormalizedRelativeFilePath(_loggerGitIntegration, gitWorkingDirectory, fullFilePath);
            _loggerGitIntegration.LogDebug($"git repository path: '{gitWorkingDirectory}'");
            _loggerGitIntegration.LogDebug($"file within the working directory: '{normalizedRelativeFilePath}'");

            try
            {
                var commandResult = _git.RunCommand(gitWorkingDirectory, "rm -f \"" + fullFilePath + "\"");
                if (commandResult.ExitCode != 0)
                {
                    if (commandResult.Output.EndsWith("' did not match any files"))
                    {
                        if (File.Exists(fullFilePath))
                        {
                            File.Delete(fullFilePath);
                        }
                        else
                        {
                            throw new ArgumentException("File does not exist.", fullFilePath);
                        }
                    }
                    else
                    {
                        LogCommandResult(commandResult, "Could not get remotes from git repository.");
                        throw new GitExeException("An error occurred and we can't continue. Please check the log for details.");
                    }
                }
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _loggerGitIntegration.LogError(ex, $"Error deleting file '{fullFilePath}' from git repository.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks if the repository is in detached HEAD state.
        /// </summary>
        /// <param name="repoPath">The local repository path.</param>
        /// <returns>True if repository is in detached HEAD state, false otherwise.</returns>
        public bool HasDetachedHead(string repoPath)
        {
            if (string.IsNullOrEmpty(repoPath))
            {
                return false;
            }

            try
            {
                var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
                var result = _git.RunCommand(gitWorkingDirectory, "branch --show-current");

                // In detached HEAD state, git branch --show-current returns empty
                return result.ExitCode == 0 && string.IsNullOrWhiteSpace(result.Output);
            }
            catch (Exception ex)
            {
                _loggerGitIntegration.LogDebug(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Checks if the provided path is a valid Git repository, not throwing errors when not.
        /// </summary>
        /// <param name="repoPath">The repository path.</param>
        public bool IsValidGitRepository(string repoPath)
        {
            if (string.IsNullOrEmpty(repoPath))
            {
                return false;
            }

            // On Linux we can't call GetAttributes on a non-existing path.
            var isFile = File.Exists(repoPath);

            if (!isFile && !Directory.Exists(repoPath))
            {
                return false;
            }

            try
            {
                var gitRepoPath = repoPath;
                if (isFile)
                {
                    gitRepoPath = Path.GetDirectoryName(repoPath); 
                }
                var result = _git.RunCommand(gitRepoPath, "rev-parse");
                var output = result.ExitCode == 0;
                _loggerGitIntegration.LogTrace($"Path '{repoPath}' is git repo: '{output}'");
                return output;
            }
            catch (Exception ex)
            {
                _loggerGitIntegration.LogDebug(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Checks if the local git installation can be found and is working
        /// </summary>
        /// <returns>true if so</returns>
        public bool IsGitAvailable()
        {
            try
            {
                var commandResult = _git.RunCommand("", "version");
                if (commandResult.ExitCode == 0 && !String.IsNullOrWhiteSpace(commandResult.Output))
                {
                    return true;
                }
            }
            catch (GitNotFoundException ex)
            {
                _loggerGitIntegration.LogWarning(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Get the working directory of the repo containing the path
        /// </summary>
        /// <param name="path">a directory or a file within the repo</param>
        /// <returns>The directory of the repo.</returns>
        /// <exception cref="InvalidOperationException">When the path is not rooted or isn't part of a repo.</exception>
        public string GetGitWorkingDirectory(string path)
        {
            Ensure.ArgumentNotNullOrEmptyString(path, nameof(path));
            if (!Path.IsPathRooted(path))
                throw new InvalidOperationException("Can't get git working dir of non-rooted path.");

            var dir = Directory.Exists(path) ? path : Path.GetDirectoryName(path);

            var commandResult = _git.RunCommand(dir, "rev-parse --show-toplevel");
            if (commandResult.ExitCode != 0)
            {
                LogCommandResult(commandResult, "Could not get remotes from git repository.");
                if (commandResult.Output == "fatal: not a git repository (or any of the parent directories): .git")
                {
                    throw new InvalidOperationException("Path " + path + " does not belong to a valid git repository.");
                }
                throw new GitExeException("An error occurred and we can't continue. Please check the log for details.");
            }

            var result = commandResult.OutputLines.FirstOrDefault()?.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
            return result + Path.DirectorySeparatorChar;    // Ensure that the directory is marked with a slash
        }

        /// <summary>
        /// Gets the count of files that have been selected to be committed.
        /// </summary>
        /// <returns>The number of files selected to be committed.</returns>
        public int GetChangesInIndex(string repoPath)
        {
            var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
            var count = GetStagedFileNames(gitWorkingDirectory).Count;
            return count;
        }

        /// <summary>
        /// Gets the paths to all staged files of the provided local git repository.
        /// </summary>
        /// <returns>The Paths.</returns>
        private List<StagedFile> GetStagedFileNames(string gitWorkingDirectory)
        {
            var commandResult = _git.RunCommand(gitWorkingDirectory, "diff --staged --name-status");
            if (commandResult.ExitCode != 0)
            {
                LogCommandResult(commandResult, "Could not get staged changes from git repository.");
                throw new GitExeException("An error occurred and we can't continue. Please check the log for details.");
            }

            var result = commandResult.OutputLines.Select(x => new StagedFile(x.Substring(2), x[0])).ToList();

            return result;
        }

        /// <summary>
        /// Gets the count of the changes in the working tree of the provided local git repository.
        /// </summary>
        /// <param name="repoPath">Local repository path (that corresponds to a Git repository).</param>
        /// <returns>The number of changes.</returns>
        public int GetChangesInWorkingTree(string repoPath)
        {
            var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
            var commandResult = _git.RunCommand(gitWorkingDirectory, "diff --name-status");
            if (commandResult.ExitCode != 0)
            {
                LogCommandResult(commandResult, "Could not get unstaged changes from git repository.");
                throw new GitExeException("An error occurred and we can't continue. Please check the log for details.");
            }

            return commandResult.OutputLines.Count();
        }

        /// <summary>
        /// Get all conflicted files (working directory and staged).
        /// Right now, this only includes filenames and fails if filenames contain unusual characters (i.e. "Für.sm")
        /// </summary>
        /// <param name="gitWorkingDirectory">Local repository path (that corresponds to a Git repository).</param>
        /// <returns>The paths to all conflicted files.</returns>
        private IEnumerable<string> GetConflictedFileNames(string gitWorkingDirectory)
        {
            var commandResult = _git.RunCommand(gitWorkingDirectory, "diff --name-status --diff-filter=U");
            if (commandResult.ExitCode != 0)
            {
                LogCommandResult(commandResult, "Could not get Conflicts from git repository.");
                throw new GitExeException("An error occurred and we can't continue. Please check the log for details.");
            }

            var result = commandResult.OutputLines.Where(x => x.StartsWith("U\t")).Select(x => x.Substring("U\t".Length)).ToList();

            return result;
        }

        /// <summary>
        /// Gets all conflicted files within a repository given by its path.
        /// </summary>
        /// <param name="repoPath">The local repository path.</param>
        /// <param name="fileExtension">The file extension to look for</param>
        /// <returns>All conflicted files.</returns>
        public IEnumerable<string> GetConflictedFiles(string repoPath, string fileExtension = null)
        {
            var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
            var conflictedFiles = GetConflictedFileNames(gitWorkingDirectory);
            if (!String.IsNullOrWhiteSpace(fileExtension))
            {
                conflictedFiles = conflictedFiles.Where(f => f.EndsWith(fileExtension));
            }
            return conflictedFiles;
        }

        /// <summary>
        /// Checks if the repository is in conflicting status
        /// </summary>
        /// <param name="repoPath">Local repository path (that corresponds to a Git repository).</param>
        /// <returns>True if the repository is in conflicting status</returns>
        public bool IsRepositoryStatusConflicted(string repoPath)
        {
            var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
            return GetConflictedFileNames(gitWorkingDirectory).Any();
        }

        /// <summary>
        /// Determines whether the provided file the only conflicted file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns><c>True</c> when the file is the only conflicted file; <c>false</c> otherwise</returns>
        public bool IsOnlyConflictedFile(string filePath)
        {
            var gitWorkingDirectory = GetGitWorkingDirectory(filePath);
            var normalizedRelativeFilePath = Helper.GetNormalizedRelativeFilePath(_loggerGitIntegration, gitWorkingDirectory, filePath);
            var conflictedFiles = GetConflictedFileNames(gitWorkingDirectory).ToList();
            var result = conflictedFiles.Count == 1 && conflictedFiles[0] == normalizedRelativeFilePath;
            return result;
        }

        /// <summary>
        /// Determines whether the provided is in conflicted state.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>True if the file is in conflicted state, false otherwise.</returns>
        public bool IsFileConflicted(string filePath)
        {
            var gitWorkingDirectory = GetGitWorkingDirectory(filePath);
            var normalizedRelativeFilePath = Helper.GetNormalizedRelativeFilePath(_loggerGitIntegration, gitWorkingDirectory, filePath);
            var conflictedFiles = GetConflictedFileNames(gitWorkingDirectory);
            var result = conflictedFiles.Contains(normalizedRelativeFilePath);
            return result;
        }

        /// <summary>
        /// Creates the conflict details of the given conflicted file.
        /// </summary>
        /// <param name="conflictedFile">The conflicted file.</param>
        /// <returns>The conflict details.</returns>
        /// <exception cref="GitIntegrationException">If the conflicted file is not conflicted.</exception>
        public ConflictDetails CreateConflictDetails(string conflictedFile)
        {
            var gitWorkingDirectory = GetGitWorkingDirectory(conflictedFile);
            var normalizedRelativeFilePath = Helper.GetNormalizedRelativeFilePath(_loggerGitIntegration, gitWorkingDirectory, conflictedFile);
            LogGitStatus(gitWorkingDirectory);
            if (!IsFileConflicted(conflictedFile))
            {
                throw new GitIntegrationException("Conflicted file '{0}' not found in repository index.", normalizedRelativeFilePath);
            }

            var commandResult = _git.RunCommand(gitWorkingDirectory, "merge-base MERGE_HEAD HEAD");
            if (commandResult.ExitCode != 0)
            {
                LogCommandResult(commandResult, "Could not get commit id of common ancestor from git repository.");
                throw new GitExeException("An error occurred during conflict resolution and we can't continue. Please check the log for details.");
            }
            var ancestorCommitId = commandResult.Output;

            return new ConflictDetails
            {
                Original = conflictedFile,
                Base = RetrieveFileVersion(conflictedFile, normalizedRelativeFilePath, "Ancestor", ancestorCommitId),
                Mine = RetrieveFileVersion(conflictedFile, normalizedRelativeFilePath, "Ours", "HEAD"),
                Theirs = RetrieveFileVersion(conflictedFile, normalizedRelativeFilePath, "Theirs", "MERGE_HEAD")
            };
        }

        private string RetrieveFileVersion(string filePath, string normalizedRelativeFilePath, string version, string commitish) {

            var fileName = Path.GetFileName(filePath);
            var fileExtension = Path.GetExtension(filePath);

            var fileVersionName = $"{fileName}.{version}{fileExtension}";
            var fileVersionPath = $"{filePath}.{version}{fileExtension}";

            var result = _git.RunShellCommand(Path.GetDirectoryName(filePath), $"cat-file --filters \"{commitish}:{normalizedRelativeFilePath}\" > \"{fileVersionName}\"");
            if (result.ExitCode != 0)
            {
                LogCommandResult(result, "Could not checkout file from git repository.");
                throw new GitExeException("An error occurred during conflict resolution and we can't continue. Please check the log for details.");
            }

            return fileVersionPath;
        }

        /// <summary>
        /// Resolves a conflict in the given conflicted file.
        /// </summary>
        /// <param name="conflictedFile">The conflicted file to resolve.</param>
        public void ResolveConflict(string conflictedFile)
        {
            var gitWorkingDirectory = GetGitWorkingDirectory(conflictedFile);
            LogGitStatus(gitWorkingDirectory);
            var normalizedRelativeFilePath = Helper.GetNormalizedRelativeFilePath(_loggerGitIntegration, gitWorkingDirectory, conflictedFile);
            if (!IsFileConflicted(conflictedFile))
            {
                throw new GitIntegrationException("File '{0}' not conflicted. Nothing to resolve.", conflictedFile);
            }

            _git.RunCommand(gitWorkingDirectory, "add \"" + normalizedRelativeFilePath + "\"");

        }

        /// <summary>
        /// Gets the remote repository URI for the given local repository path.
        /// </summary>
        /// <param name="repoPath">The local repository path.</param>
        /// <returns>The remote URI.</returns>
        public string GetRemoteUrl(string repoPath)
        {
            var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
            var commandResult = _git.RunCommand(gitWorkingDirectory, "ls-remote --get-url");
            if (commandResult.ExitCode != 0)
            {
                LogCommandResult(commandResult, "Could not get remotes from git repository.");
                if (commandResult.Output == "fatal: No remote configured to list refs from.")
                {
                    throw new NoRemoteException("Error: No remote configured for local repository '{0}'.", gitWorkingDirectory);
                }
                throw new GitExeException("An error occurred and we can't continue. Please check the log for details.");
            } 
            
            var result = commandResult.OutputLines.FirstOrDefault();
            return result;
        }

        /// <summary>
        /// Gets the remote repository name for the git repository where the given path belongs to.
        /// </summary>
        /// <param name="repoPath">The local repository path.</param>
        /// <returns>The remote name.</returns>
        public string GetRemoteName(string repoPath)
        {
            var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
            var commandResult = _git.RunCommand(gitWorkingDirectory, "remote show");
            if (commandResult.ExitCode != 0)
            {
                LogCommandResult(commandResult, "Could not get remotes from git repository.");
                throw new GitExeException("An error occurred and we can't continue. Please check the log for details.");
            }

            var result = commandResult.OutputLines.FirstOrDefault();
            return result;
        }

        /// <summary>
        /// Gets either the git log of a git repository or in case the provided path is a single file, the log of changes of just
        /// this file.
        /// </summary>
        /// <param name="repoOrFilePath">Path to a file belonging to a git repository or path to a git repository.</param>
        /// <param name="fileHistoryOnly">If true, will force to only get the revision log for the <see cref="repoOrFilePath"/>.</param>
        /// <returns>The revision history.</returns>
        public IEnumerable<Revision> GetRevisionLog(string repoOrFilePath, bool fileHistoryOnly = false)
        {
            return GetFileHistory(fileHistoryOnly ? repoOrFilePath : GetGitWorkingDirectory(repoOrFilePath));
        }

        /// <summary>
        /// Gets the log of changes of the file or repository given by <paramref name="repoOrFilePath"/>.
        /// </summary>
        /// <param name="repoOrFilePath">Local repository path or file path (that corresponds to a Git repository).</param>
        /// <param name="followRenames">True to follow renames; defaults to false.</param>
        /// <param name="skipMergeCommits">True to skip merge commits.</param>
        /// <returns>All revisions.</returns>
        internal IEnumerable<Revision> GetFileHistory(string repoOrFilePath, bool followRenames = false, bool skipMergeCommits = true)
        {
            repoOrFilePath = Path.GetFullPath(repoOrFilePath);

            if (File.Exists(repoOrFilePath) || Directory.Exists(repoOrFilePath))
            {
                var normalizedRelativeFilePath = string.Empty;
                var gitWorkingDirectory = GetGitWorkingDirectory(repoOrFilePath);
                normalizedRelativeFilePath = Helper.GetNormalizedRelativeFilePath(
                    _loggerGitIntegration,
                    gitWorkingDirectory,
                    repoOrFilePath);
                
                var arguments = new StringBuilder("log");
                if (followRenames)
                {
                    arguments.Append(" --follow");
                }

                if (skipMergeCommits)
                {
                    arguments.Append(" --no-merges");
                }

                arguments.Append(" " + "--single-worktree" + " --format=\"%H%x12%aN%x12%aE%x12%aI%x12%B%x14\"");

                if (!string.IsNullOrEmpty(normalizedRelativeFilePath))
                {
                    var normalizedPath = normalizedRelativeFilePath;
                    arguments.Append(" -- \"" + normalizedPath + "\"");
                }

                var commandResult = _git.RunCommand(gitWorkingDirectory, arguments.ToString());
                if (commandResult.ExitCode != 0)
                {
                    LogCommandResult(commandResult, "Could not get log from git repository.");
                    throw new GitExeException("An error occurred and we can't continue. Please check the log for details.");
                }

                if (!string.IsNullOrEmpty(commandResult.Output))
                {
                    var lines = commandResult.Output.Split(new char[] { '\u0014' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var line in lines)
                    {
                        var revision = new Revision();
                        // line will have a \r\n at the beginning due to how we separate each line with a unicode character, so no trimming.
                        var lineParts = line.Split(new char[] { '\u0012' }, StringSplitOptions.RemoveEmptyEntries);
                        // line parts in this order
                        // Sha
                        // Committer Name
                        // Comitter E-Mail
                        // Commit Date Time in ISO format
                        // Commit Message

                        if (lineParts.Length > 0)
                        {
                            revision.Sha = lineParts[0].Trim(); // All but hash (at the beggining) contains /r/n at the end, since that's what our format has and git doesn't sanitize it.
                        }

                        if (lineParts.Length > 2)
                        {
                            revision.Committer = new Identity(lineParts[1], lineParts[2]);
                        }

                        if (lineParts.Length > 3)
                        {
                            revision.CommitDateTime = DateTimeOffset.Parse(lineParts[3]);
                        }

                        if (lineParts.Length > 4)
                        {
                            revision.Message = lineParts[4].Replace("\r", string.Empty); // We keep the \n since we're only commiting with one message, but get rid of the \r
                        }

                        yield return revision;
                    }
                }
            }
        }

        /// <summary>
        /// Creates the diff details for the given arguments (<c>File1</c> and <c>File2</c> are extracted from provided file name and revision ids.
        /// </summary>
        /// <param name="filePath">Path to file to get diff details for.</param>
        /// <param name="hash1">Hashed revision id.</param>
        /// <param name="hash2">Hashed revision id.</param>
        /// <returns>The Diff Details, containing the extracted files.</returns>
        /// <exception cref="GitIntegrationException">When a revision does not contain the file.</exception>
        public DiffDetails CreateDiffDetails(string filePath, string hash1, string hash2)
        {
            Ensure.ArgumentNotNullOrEmptyString(filePath, nameof(filePath));
            Ensure.ArgumentNotNullOrEmptyString(hash1, nameof(hash1));
            Ensure.ArgumentNotNullOrEmptyString(hash2, nameof(hash2));

            var gitWorkingDirectory = GetGitWorkingDirectory(filePath);
            LogGitStatus(gitWorkingDirectory);
            var normalizedRelativeFilePath = Helper.GetNormalizedRelativeFilePath(_loggerGitIntegration, gitWorkingDirectory, filePath);

            var root = Path.Combine(Path.GetTempPath(), "AlraNex_" + DateTimeOffset.Now.ToUnixTimeMilliseconds());

            // Store files from git blobs.
            var file1Details = ExtractBlobFromGit(gitWorkingDirectory, root, hash1, normalizedRelativeFilePath, false);
            var file2Details = ExtractBlobFromGit(gitWorkingDirectory, root, hash2, normalizedRelativeFilePath, false);

            return new DiffDetails
            {
                File1 = file1Details.FilePath,
                File2 = file2Details.FilePath,
                StorageDirectory = root
            };
        }

        private BlobDetails ExtractBlobFromGit(string gitWorkingDirectory, string root, string hash, string normalizedRelativeFilePath, bool upstream = false)
        {
            var rev1Dir = Path.Combine(root, hash);
            Directory.CreateDirectory(rev1Dir);
            var file1 = Path.Combine(rev1Dir, Path.GetFileNameWithoutExtension(normalizedRelativeFilePath) + "-" + GetShortHash(hash) + Path.GetExtension(normalizedRelativeFilePath));
            var gitRevision = upstream ? "show @{upstream}:\"" + normalizedRelativeFilePath + "\"" : $"show \"{hash}:{normalizedRelativeFilePath}\"";
            var catFile1Result = _git.RunShellCommand(gitWorkingDirectory, gitRevision, file1);
            if (catFile1Result.ExitCode == 0 && IsLfsPointerFile(gitWorkingDirectory, file1))
            {
                gitRevision = gitRevision + " | git lfs smudge";
                catFile1Result = _git.RunShellCommand(gitWorkingDirectory, gitRevision, file1);
            }

            if (catFile1Result.ExitCode != 0 && !string.IsNullOrEmpty(catFile1Result.Output))
            {
                if (catFile1Result.Output.Contains("' does not exist in '"))
                {
                    throw new GitIntegrationException("Error: Revision '{0}' does not contain file '{1}'.", hash, normalizedRelativeFilePath);
                }
                _loggerGitIntegration.LogError($"Error code: '{catFile1Result.ExitCode}' running command: 'git {gitRevision}' target blob: '{file1}'.");
                _loggerGitIntegration.LogWarning($"Command output: '{catFile1Result.Output}'");
            }

            return new BlobDetails { FilePath = file1, StorageDirectory = root };
        }

        public bool IsLfsPointerFile(string gitWorkingDirectory, string filePath)
        {
            var result = _git.RunShellCommand(gitWorkingDirectory, $"lfs pointer --check --file=\"{filePath}\"");
            return result.ExitCode == 0;
        }

        public BlobDetails GetLastCommittedVersion(string filePath, bool fetchFromRemote = false)
        {
            Ensure.ArgumentExistingFile(filePath, nameof(filePath));
            var gitWorkingDirectory = GetGitWorkingDirectory(filePath);
            var normalizedRelativeFilePath = Helper.GetNormalizedRelativeFilePath(_loggerGitIntegration, gitWorkingDirectory, filePath);

            var currentCommitId = GetCurrentCommitId(gitWorkingDirectory);
            var tempDirectory = Path.Combine(Path.GetTempPath(), "AlraNex_" + DateTimeOffset.Now.ToUnixTimeMilliseconds());

            // Workaround for storing LFS files in .git which are untracked by default and therefore doesn't get fetched from remote
            if (fetchFromRemote)
            {
                Fetch(filePath);
            }

            var result = this.ExtractBlobFromGit(gitWorkingDirectory, tempDirectory, currentCommitId, normalizedRelativeFilePath, fetchFromRemote);
            return result;
        }

        /// <summary>
        /// Gets the list of all known named branches in the Git repository.
        /// </summary>
        /// <param name="repoPath">Local repository path (that corresponds to a Git repository).</param>
        /// <param name="gitWorkingDirectory">Local repository working dir (corresponds to path of a Git repository).</param>
        /// <returns>List of branches.</returns>
        /// <exception cref="InvalidOperationException">When no branch can be retrieved.</exception>
        public List<Branch> GetBranches(string repoPath, string gitWorkingDirectory = null)
        {
            if (gitWorkingDirectory == null)
            {
                gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
            }

            var result = _git.RunCommand(gitWorkingDirectory, "branch --all --format=\"%(refname:short)\t%(refname)\"");
            if (result.ExitCode != 0)
            {
                LogCommandResult(result, "Could not get remotes from git repository.");
                throw new GitExeException("An error occurred and we can't continue. Please check the log for details.");
            }

            var branchList = new List<Branch>(0);
            // drop /tags details
            var outputLines = result.OutputLines.Where(x => !x.Contains(@"/tags/"));
            foreach (var outputLine in outputLines)
            {
                var outputParts = outputLine.Split('\t');
                var outputBranchName = outputParts[1];

                var branch = new Branch(outputParts[0], outputBranchName, IsRemote(outputBranchName));
                branchList.Add(branch);
                _loggerGitIntegration.LogTrace($"{branch.Name} [{branch.CanonicalName}] IsRemote={branch.IsRemote}");
            }

            return branchList;
        }

        /// <summary>
        /// Gets the name of upstream branch (the remote/origin part of the upstream branch).
        /// </summary>
        /// <param name="repoPath">Local repository path (that corresponds to a Git repository).</param>
        /// <param name="localBranch">Name of the local branch to work it.</param>
        public string GetNameOfUpstreamBranch(string repoPath, Branch localBranch)
        {
            var result = _git.RunCommand(GetGitWorkingDirectory(repoPath), "rev-parse --abbrev-ref " + localBranch.Name + "@{upstream}");
            if (result.ExitCode != 0)
            {
                LogCommandResult(result, "Could not get upstream branch from git repository.");
                throw new GitExeException("An error occurred and we can't continue. Please check the log for details.");
            }

            return result.Output;
        }

        /// <summary>
        /// Gets the current branch of the local Git repository.
        /// </summary>
        /// <param name="repoPath">Local repository path (that corresponds to a Git repository).</param>
        /// <param name="gitWorkingDirectory">Local repository working dir (corresponds to path of a Git repository).</param>
        /// <returns>Name of branch.</returns>
        public Branch GetCurrentBranch(string repoPath, string gitWorkingDirectory = null)
        {
            if (gitWorkingDirectory == null)
            {
                gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
            }

            var result = _git.RunCommand(gitWorkingDirectory, "branch --show-current");
            if (result.ExitCode != 0)
            {
                LogCommandResult(result, "Could not get remotes from git repository.");
                throw new GitExeException("An error occurred and we can't continue. Please check the log for details.");
            }

            var branchName = string.IsNullOrWhiteSpace(result.Output) ? null : result.Output;
            _loggerGitIntegration.LogInformation($"Current branch: '{branchName}'");

            var currentBranchCanonicalName = GetCanonicalNameOfCurrentBranch(repoPath, gitWorkingDirectory);
            return new Branch(branchName, currentBranchCanonicalName, IsRemote(result.Output));
        }

        /// <summary>
        /// Gets the canonical name of the current (head) branch of the local Git repository.
        /// </summary>
        /// <param name="repoPath">Local repository path (that corresponds to a Git repository).</param>
        /// <param name="gitWorkingDirectory">Local repository working dir (corresponds to path of a Git repository).</param>
        /// <returns>Name of current branch or null</returns>
        public string GetCanonicalNameOfCurrentBranch(string repoPath, string gitWorkingDirectory = null)
        {
            if (gitWorkingDirectory == null)
            {
                gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
            }

            var result = _git.RunCommand(gitWorkingDirectory, "symbolic-ref HEAD");
            if (result.ExitCode != 0)
            {
                LogCommandResult(result, "Could not get current branch name of git repository.");
                throw new GitExeException("Could not get current branch name of git repository. Please check the log for details.");
            }

            if (!string.IsNullOrWhiteSpace(result.Output))
            {
                return result.Output;
            }

            return null;
        }

        private static bool IsRemote(string branch)
        {
            return branch.StartsWith(BRANCH_REF_PREFIX, StringComparison.Ordinal);
        }

        /// <summary>
        /// Convert remote branch name like 'origin/master') or local name like 'master' to local name.
        /// </summary>
        /// <param name="branchName">Remote branch name.</param>
        /// <returns>Local branch name.</returns>
        private static string ConvertToLocalBranchName(string branchName)
        {
            var index = branchName.IndexOf("origin/", StringComparison.Ordinal);
            if (index >= 0)
            {
                return branchName.Substring("origin/".Length);
            }

            // Unexpected case: received local name like 'master'.
            return branchName;
        }

        /// <summary>
        /// Checks out the provided branch name.
        /// </summary>
        /// <param name="repoPath">Local repository path (that corresponds to a Git repository).</param>
        /// <param name="branch">The branch to switch to.</param>
        public Branch SwitchBranch(string repoPath, Branch branch)
        {
            var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
            var result = _git.RunCommand(gitWorkingDirectory, "checkout -B" + ConvertToLocalBranchName(branch.Name) + " --track " + branch.DisplayName);
            if (result.ExitCode != 0)
            {
                if (result.Output.Contains("Please commit your changes or stash them before you switch branches"))
                {
                    throw new SwitchBranchCheckoutConflictException($"{result.Output}");
                }
                
                if(result.Output.EndsWith( " cannot be created from it"))
                {
                    throw new ArgumentException($"Branch '{branch.Name}' does not exist.", nameof(branch));
                }

                throw new SwitchBranchException($"{result.Output}");
            }

            var newBranch = GetCurrentBranch(gitWorkingDirectory);
            if (newBranch.Name == "(no branch)")
            {
                throw new SwitchBranchException($"Switch not possible. Local branch for '{branch.DisplayName}' does not exist.");
            }

            _git.RunLfsCommand(gitWorkingDirectory, $"checkout");

            return newBranch;
        }

        /// <summary>
        /// Get all metadata from the remote.
        /// </summary>
        /// <returns>The status of the fetch.</returns>
        public GitCommandStatus Fetch(string repoPath)
        {
            var gitWorkingDirectory = GetGitWorkingDirectory(repoPath);
            var result = _git.RunCommand(gitWorkingDirectory, "fetch");
            if (result.ExitCode == 0 && result.Output.Contains("Logon failed, use ctrl+c to cancel basic credential prompt."))
            {
                result = new GitCommandStatus(1, result.Output);
            }

            _git.RunLfsCommand(gitWorkingDirectory, $"fetch -p");

            return result;
        }

        /// <summary>
        /// Checks if a given git repository has at least one remote.
        /// </summary>
        /// <param name="repoPath">The path to a git repository or to one of its files.</param>
        /// <returns>True when the git repository has at least one remote, false otherwise.</returns>
        public bool HasAnyRemote(string repoPath)
        {
            return GetRemoteName(GetGitWorkingDirectory(repoPath)) != null;
        }

        public void LogGitInfo()
        {
            string version;
            try
            {
                version = _git.RunCommand("", "version").Output;
            }
            catch (Exception ex)
            {
                version = ex.Message;
            }

            string lfsVersion;
            try
            {
                lfsVersion = _git.RunCommand("", "lfs version").Output;
            }
            catch (Exception ex)
            {
                lfsVersion = ex.Message;
            }

            var gitPath = _git.GetPath();
            var gitIssues = _git.GetAllIssues("None");

            _loggerSystem.LogInformation("--------------------Git---------------------");
            _loggerSystem.LogInformation($"Path to git.exe : {gitPath}");
            _loggerSystem.LogInformation($"Git version     : {version}");
            _loggerSystem.LogInformation($"Git lfs version : {lfsVersion}");
            _loggerSystem.LogInformation($"Git issues      : {gitIssues}");
            _loggerSystem.LogInformation("--------------------------------------------");
            _loggerGitSystem.LogInformation("--------------------Git System Log--------------------");
            _loggerGitSystem.LogInformation($"Path to git.exe : {gitPath}");
            _loggerGitSystem.LogInformation($"Git version     : {version}");
            _loggerGitSystem.LogInformation($"Git lfs version : {lfsVersion}");
            _loggerGitSystem.LogInformation($"Git issues      : {gitIssues}");
            _loggerGitSystem.LogInformation("------------------------------------------------------");
        }

        public static string GetShortHash(string hash)
        {
            if (string.IsNullOrEmpty(hash))
            {
                return string.Empty;
            }
            if (hash.Length < COMMIT_TEXT_SUBJECT_MAX_LENGTH)
            {
                return hash;
            }
            return hash.Substring(0, COMMIT_TEXT_SUBJECT_MAX_LENGTH);
        }

        public bool IsFileIgnored(string workingDirectory, string fullFileName)
        {
            var gitWorkingDirectory = GetGitWorkingDirectory(workingDirectory);
            var commandResult = _git.RunCommand(gitWorkingDirectory, "check-ignore \"" + fullFileName + "\"");
            return commandResult.ExitCode == 0 && !string.IsNullOrEmpty(commandResult.Output);
        }

        public IEnumerable<string> GetAttributes(string workingDirectory, string fileName)
        {
            var gitWorkingDirectory = GetGitWorkingDirectory(workingDirectory);
            var commandResult = _git.RunCommand(gitWorkingDirectory, $"check-attr --all -- \"{fileName}\"");
            if (commandResult.ExitCode != 0)
            {
                return Enumerable.Empty<string>();
            }
            return commandResult.OutputLines;
        }

        private void LogCommandResult(GitCommandStatus commandResult, string message)
        {
            _loggerGitIntegration.LogWarning($"{message} Command exited with code {commandResult.ExitCode}");
            if (!string.IsNullOrEmpty(commandResult.Output))
            {
                _loggerGitIntegration.LogWarning($"Command output: '{commandResult.Output}'");
            }
        }

        /// <summary>
        /// Checks if the local repository corresponding to a file path is up-to-date with the remote, performs a light fetch and diffs the local repo with the remote upstream tracking branch.
        /// </summary>
        public IsUpToDateResult IsUpToDate(string filePath)
        {
            IsUpToDateResult result = new IsUpToDateResult();

            if (IsValidGitRepository(filePath))
            {
                var gitWorkingDirectory = GetGitWorkingDirectory(filePath);

                var fetchResult = Fetch(filePath);
                if (fetchResult.ExitCode == 0)
                {
                    result.DiffResult = _git.RunCommand(gitWorkingDirectory, "diff @ @{upstream}");
                    if (result.IsSuccess)
                    {
                        FileInfo file = new FileInfo(filePath);
                        var normalizedRelativeFilePath = Helper.GetNormalizedRelativeFilePath(_loggerGitIntegration, gitWorkingDirectory, file.FullName);
                        var commandResult = _git.RunCommand(gitWorkingDirectory, $"diff @ @{{upstream}} --name-only");
                        result.IsUpToDate = !commandResult.OutputLines.Where(f => f == normalizedRelativeFilePath).Any();
                    }
                }
            }
            else
            {
                throw new GitExeException("Can't get status of non-git repository.");
            }

            return result;
        }

        /// <summary>
        /// Checks if there exists any pending changes on a file path
        /// </summary>
        public bool HasAnyLocalChanges(string filePath)
        {
            var gitWorkingDirectory = GetGitWorkingDirectory(filePath);
            var commandResult = _git.RunCommand(gitWorkingDirectory, $"status --porcelain");
            var result = commandResult.ExitCode == 0 && !String.IsNullOrEmpty(commandResult.Output);
            return result;
        }

        /// <summary>
        /// Staged files flags.
        /// </summary>
        private class StagedFile
        {
            public enum ChangeTypes
            {
                Unchanged = ' ',
                Modified = 'M',
                Type = 'T',
                Added = 'A',
                Deleted = 'D',
                Renamed = 'R',
                Copied = 'C',
                Unmerged = 'U',
                Unknown = '?',
                Broken = '!'
            }

            public string File { get; internal set; }
            public ChangeTypes ChangeType { get; internal set; }

            public StagedFile(string file, char changeType)
            {
                File = file;
                switch (changeType)
                {
                    case ' ':
                        ChangeType = ChangeTypes.Unchanged;
                        break;
                    case 'M':
                        ChangeType = ChangeTypes.Modified;
                        break;
                    case 'T':
                        ChangeType = ChangeTypes.Type;
                        break;
                    case 'A':
                        ChangeType = ChangeTypes.Added;
                        break;
                    case 'D':
                        ChangeType = ChangeTypes.Deleted;
                        break;
                    case 'R':
                        ChangeType = ChangeTypes.Renamed;
                        break;
                    case 'C':
                        ChangeType = ChangeTypes.Copied;
                        break;
                    case 'U':
                        ChangeType = ChangeTypes.Unmerged;
                        break;
                    case '?':
                        ChangeType = ChangeTypes.Unknown;
                        break;
                    case '!':
                        ChangeType = ChangeTypes.Broken;
                        break;
                    default:
                        // Never here! See http://git-scm.com/docs/git-diff for different status characters
                        throw new GitExeException($"Unhandled value {changeType}");
                }
            }
        }

        /// <summary>
        /// Class containing details about whether a local git repository is up to date with remote counterpart
        /// </summary>
        public class IsUpToDateResult
        {
            public bool IsUpToDate { get; set; }

            public GitCommandStatus DiffResult { get; internal set; }

            public bool IsSuccess { get { return this.DiffResult?.ExitCode == 0; } }

            public string Details { get { return this.DiffResult?.Output ?? ""; } }

            public IsUpToDateResult()
            {
            }
        }
    }
}
