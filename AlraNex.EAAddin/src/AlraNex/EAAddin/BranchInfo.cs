/*
 * Shows a read-only snapshot of the model's git state: the constructor asks GitIntegration once
 * for each value, joins them as lines into a filling text box, and adds a Close button; nothing is
 * refreshed later.
 */
using System.Drawing;

namespace AlraNex.EAAddin;

/// <summary>Shows the git branch of the open model: branch, upstream, remote and pending changes.</summary>
public class BranchInfo : Form
{
    public BranchInfo(GitIntegration.GitIntegration gitIntegration, string connectionString)
    {
        // The directory is resolved once and passed on, so GetCurrentBranch skips its own lookup.
        var workingDirectory = gitIntegration.GetGitWorkingDirectory(connectionString);
        var branch = gitIntegration.GetCurrentBranch(connectionString, workingDirectory);
        // Any of these calls can throw, for example GetRemoteUrl without a remote, so the form is
        // not built.
        var lines = new[]
        {
            "Repository: " + workingDirectory,
            "Current Branch: " + branch?.DisplayName,
            "Upstream Branch: " + (branch != null ? gitIntegration.GetNameOfUpstreamBranch(workingDirectory, branch) : ""),
            "Remote: " + gitIntegration.GetRemoteUrl(workingDirectory),
            "Last Commit: " + gitIntegration.GetCurrentCommitInfo(workingDirectory),
            "Model modified: " + (gitIntegration.IsModified(connectionString) ? "Yes" : "No")
        };
        Text = "My Current Branch - AlraNex";
        TopMost = true;
        StartPosition = FormStartPosition.CenterScreen;
        MinimizeBox = MaximizeBox = false;
        ClientSize = new Size(600, 240);
        var close = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
        Controls.Add(new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, Text = string.Join(Environment.NewLine, lines) });
        Controls.Add(close);
        // Escape and the button both close the form.
        CancelButton = close;
    }
}
