/*
 * Runs git commands on the model file open in EA through one GitIntegration instance. Commands
 * that change the file in the working tree first close it in the repository. Pull and
 * DiscardChanges reopen it in a finally block, while SwitchBranch leaves it closed for a later
 * ReopenModel call. CommitAndPush only commits the file and keeps it open. Results that git
 * reports without throwing become warning or information dialogs.
 */
using System.Drawing;
using System.IO;
using AlraNex.GitIntegration;
using AlraNex.GitIntegration.Exceptions;
using MelteBex.Components.EAAddinFramework.v202503.Contracts;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository;
using Microsoft.Extensions.Logging;

namespace AlraNex.EAAddin;

/// <summary>
/// Git commands on the model open in EA: the model file is closed in EA while git changes it and
/// is opened again afterwards.
/// </summary>
public class GitOperations
{
    private readonly ILogger _logger;
    private readonly GitIntegration.GitIntegration _git;

    public GitOperations(ILoggerFactory loggerFactory)
    {
        _logger = loggerFactory.CreateLogger<GitOperations>();
        _git = new GitIntegration.GitIntegration(loggerFactory);
    }

    /// <summary>
    /// Recommended: the model file is stored with git LFS (large binary models) and EA's lock file
    /// is ignored (no left-over temp files in the status).
    /// </summary>
    public bool IsConfiguredAsRecommended(IRepository repository, bool logFindings)
    {
        var modelFile = repository.GetConnectionString();
        var workingDirectory = _git.GetGitWorkingDirectory(modelFile);
        // Any attribute string of the model file ending in "filter: lfs" counts as LFS storage.
        var usesLfs = _git.GetAttributes(workingDirectory, modelFile).Any(a => a.EndsWith("filter: lfs"));
        // The lock file path is the model's path with LockFileExtension in place of the model's
        // extension.
        var lockFile = Path.ChangeExtension(modelFile, FileTypes.LockFileExtension);
        var ignoresLockFile = _git.IsFileIgnored(workingDirectory, lockFile);
        if (logFindings)
        {
            _logger.LogInformation("Git configuration of '{dir}': model in LFS: {lfs}, lock file ignored: {ignored}", workingDirectory, usesLfs, ignoresLockFile);
        }
        // Both conditions must hold; if either is missing, the configuration counts as not
        // recommended.
        return usesLfs && ignoresLockFile;
    }

    public void SwitchBranch(IRepository repository, Branch branch)
    {
        var modelFile = repository.GetConnectionString();
        // The model is closed before git rewrites it and stays closed when this returns;
        // ReopenModel opens it again.
        repository.CloseFile();
        _git.SwitchBranch(modelFile, branch);
    }

    public void ReopenModel(IRepository repository, string connectionString, Diagram? currentDiagram)
    {
        repository.OpenFile(connectionString);
        if (currentDiagram != null)
        {
            try
            {
                repository.OpenDiagram(currentDiagram.Id);
            }
            catch (Exception exception)
            {
                // The diagram may not exist in the new state of the model.
                _logger.LogDebug(exception, "Could not reopen diagram.");
            }
        }
    }

    public void Pull(IRepository repository)
    {
        var modelFile = repository.GetConnectionString();
        // The current diagram is read while the model is still open, so it can be shown again
        // after reopening.
        var currentDiagram = repository.GetCurrentDiagram(false);
        repository.CloseFile();
        MergeCommandStatus status;
        try
        {
            // The async pull is waited on synchronously, blocking the calling thread until git
            // finishes.
            status = _git.PullAsync(_git.GetGitWorkingDirectory(modelFile)).GetAwaiter().GetResult();
        }
        finally
        {
            // Runs even when the pull throws, so the model is not left closed. If the pull removed
            // the file, the model stays closed.
            if (File.Exists(modelFile)) ReopenModel(repository, modelFile, currentDiagram);
        }
        _logger.LogInformation("Pull finished: {status}", status.Status);
        // Only conflicts and errors get a dialog; any other status is just logged.
        switch (status.Status)
        {
            case MergeStatus.Conflicts:
                // Git's output becomes the dialog's details.
                Dialogs.ShowWarningDialog("Pull resulted in conflicts. Please resolve them before continuing.", status.Output);
                break;
            case MergeStatus.Error:
                Dialogs.ShowErrorDialog("An error occurred during pull.", status.Output);
                break;
        }
    }

    public void CommitAndPush(IRepository repository)
    {
        var modelFile = repository.GetConnectionString();
        var workingDirectory = _git.GetGitWorkingDirectory(modelFile);
        // An unmodified model ends here, before the user is asked for a message.
        if (!_git.IsModified(modelFile))
        {
            Dialogs.ShowInformationDialog("No changes to commit.", Resources.GitCommitTitle, null);
            return;
        }
        var message = AskCommitMessage();
        // Null means the user cancelled or left the message empty, and nothing is committed.
        if (message == null) return;
        // The remote check runs before the commit, so a repository without a remote gets no local
        // commit either.
        if (!_git.HasAnyRemote(workingDirectory))
        {
            throw new NoRemoteException("The model was not committed: the repository '{0}' has no remote to push to.", workingDirectory);
        }
        _git.Commit(modelFile, message);
        var push = _git.Push(workingDirectory);
        // A non-zero exit code from push leaves the local commit in place and only warns, with the
        // push output as details.
        if (push.ExitCode != 0)
        {
            Dialogs.ShowWarningDialog("Your changes were committed, but the push failed.", push.Output);
            return;
        }
        Dialogs.ShowInformationDialog("Your changes were committed and pushed.", Resources.GitCommitTitle, null);
    }

    public void DiscardChanges(IRepository repository)
    {
        var modelFile = repository.GetConnectionString();
        repository.CloseFile();
        try
        {
            var status = _git.DiscardChanges(modelFile);
            // A non-zero exit code is raised as a GitIntegrationException carrying git's output.
            if (status.ExitCode != 0) throw new GitIntegrationException(status.Output);
        }
        finally
        {
            // Reopens the model whether or not the discard worked. Unlike Pull, it does not check
            // that the file exists.
            repository.OpenFile(modelFile);
        }
    }

    /// <summary>Null when the user cancels or leaves the message empty.</summary>
    private static string? AskCommitMessage()
    {
        using var form = new Form { Text = Resources.GitCommitTitle, StartPosition = FormStartPosition.CenterScreen, TopMost = true, ClientSize = new Size(500, 200), MinimizeBox = false, MaximizeBox = false };
        var messageTextBox = new TextBox { Multiline = true, Dock = DockStyle.Fill, PlaceholderText = "Commit message" };
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40 };
        var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        var ok = new Button { Text = "Commit and Push", DialogResult = DialogResult.OK, AutoSize = true };
        // With right-to-left flow, Cancel sits at the right edge and "Commit and Push" to its
        // left.
        buttons.Controls.AddRange([cancel, ok]);
        form.Controls.Add(messageTextBox);
        form.Controls.Add(buttons);
        // Esc closes the form with Cancel.
        form.CancelButton = cancel;
        // Whitespace-only text counts as empty and gives null. Otherwise the message is returned
        // trimmed, e.g. "  fix  " becomes "fix".
        return form.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(messageTextBox.Text) ? messageTextBox.Text.Trim() : null;
    }
}
