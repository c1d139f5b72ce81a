/*
 * Wraps the add-in's message, form and file dialogs and a few actions on the repository that the
 * plugin holds. Every message helper builds a DialogContext and ends in ShowCustomDialog, which
 * shows a MessageDialog modally and turns a ticked "don't show again" checkbox into Ignore. The
 * repository actions read AlraNexEaPlugin.Repo on each call and do nothing while it is null.
 * EnsureModelSaved and CompareModelWithFile instead take the repository or the model path from
 * their caller.
 */
using System.Drawing;
using System.IO;
using MelteBex.Components.EAAddinFramework.v202503.Contracts;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository;
using Microsoft.Extensions.Logging;

namespace AlraNex.EAAddin;

/// <summary>
/// Dialogs and EA window actions of the add-in. Called from the STA command threads, so each
/// dialog is shown modally on the calling thread.
/// </summary>
public static class Dialogs
{
    private const string HelpUrl = "https://help.example/AlraNex/index.html";

    public static DialogResult ShowCustomDialog(DialogContext context)
    {
        // A form shown with ShowDialog is not disposed when it closes, so the using declaration
        // releases it once the result and the checkbox state have been read.
        using var dialog = new MessageDialog(context);
        var result = dialog.ShowDialog();
        // The "don't show again" checkbox turns the answer into Ignore.
        return dialog.DontShowAgain ? DialogResult.Ignore : result;
    }

    public static DialogResult ShowMessageDialog(DialogContext context) => ShowCustomDialog(context);

    /// <summary>
    /// A null title falls back to the information caption, and only the OK button is shown because
    /// HasCancelButton is false.
    /// </summary>
    public static DialogResult ShowInformationDialog(string message, string? title, string? details)
        => ShowMessageDialog(new DialogContext { Message = message, Title = title ?? "Information - AlraNex", Details = details, HasCancelButton = false });

    /// <summary>
    /// Shows no help button, because the help link it passes on is null.
    /// </summary>
    public static DialogResult ShowWarningDialog(string message, string? details) => ShowWarningDialog(message, null, details, null);

    public static DialogResult ShowWarningDialog(string message, string? title, string? details, string? helpLink)
        => ShowMessageDialog(new DialogContext
        {
            Message = message, Title = title ?? "Warning - AlraNex", Details = details, HasCancelButton = false,
            HasHelpButton = !string.IsNullOrEmpty(helpLink), HelpLink = helpLink
        });

    public static DialogResult ShowErrorDialog(string message, string? details)
        => ShowMessageDialog(new DialogContext { Message = message, Title = "Error - AlraNex", Details = details, HasCancelButton = false });

    public static DialogResult ShowFormDialog(Form form) => form.ShowDialog();

    public static DialogResult ShowFileDialog(CommonDialog dialog) => dialog.ShowDialog();

    public static void OpenInDefaultBrowser(string url = HelpUrl) => ShellLauncher.Open(url);

    /// <summary>Saves the open diagrams so that git and AlraNex see the current model; false when that failed.</summary>
    public static bool EnsureModelSaved(IRepository repository, string title)
    {
        try
        {
            repository.SaveAllDiagrams();
            return true;
        }
        catch (Exception exception)
        {
            // The failure is both logged and shown, with the full exception text as details; the
            // caller learns of it only through the false result.
            Logging.GetLoggerFactory().CreateLogger(typeof(Dialogs)).LogWarning(exception, "Saving the model failed.");
            ShowWarningDialog("The model could not be saved: " + exception.Message, title, exception.ToString(), null);
            return false;
        }
    }

    /// <summary>Lets the user pick a model file and starts the AlraNex diff of the open model against it.</summary>
    public static void CompareModelWithFile(string connectionString)
    {
        using var dialog = new OpenFileDialog
        {
            Title = "Compare With... - AlraNex",
            Filter = "Model Files|" + string.Join(";", FileTypes.ProjectExtensions.Select(e => "*" + e)),
            InitialDirectory = Path.GetDirectoryName(connectionString)
        };
        // Cancelling or closing the dialog starts no diff.
        if (ShowFileDialog(dialog) != DialogResult.OK) return;
        AlraNexLauncher.StartDiff(connectionString, dialog.FileName);
    }

    public static void BringWindowToForeground(string connectionString) => StarterHelper.BringWindowToForeground(connectionString);

    public static void SaveModel() => AlraNexEaPlugin.Repo?.SaveAllDiagrams();

    public static void ReloadModel() => AlraNexEaPlugin.Repo?.ReloadProject();

    /// <summary>Selects the element in EA's project browser and opens the given diagram, if any.</summary>
    public static void ShowInEa(string elementGuid, string diagramGuid)
    {
        var repository = AlraNexEaPlugin.Repo;
        if (repository == null) return;
        // The diagram is opened before the element is selected. An empty or unknown diagram guid
        // skips that step, and an unknown element guid selects nothing.
        if (!string.IsNullOrEmpty(diagramGuid))
        {
            var diagram = repository.GetDiagramByGuid(diagramGuid);
            if (diagram != null) repository.OpenDiagram(diagram.Id);
        }
        var element = repository.GetElementByGuid(elementGuid);
        if (element != null) repository.ShowInProjectView(element);
    }

    /// <summary>Message dialog built from a <see cref="DialogContext"/>.</summary>
    private sealed class MessageDialog : Form
    {
        private readonly CheckBox? _dontShowAgain;

        /// <summary>
        /// False when no checkbox was created, that is when the context did not ask for one.
        /// </summary>
        public bool DontShowAgain => _dontShowAgain?.Checked == true;

        public MessageDialog(DialogContext context)
        {
            Text = context.Title ?? "AlraNex";
            TopMost = true;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(520, 220);
            // A non-empty RTF message takes precedence over the plain Message, which is then not
            // shown.
            Control messageControl = string.IsNullOrEmpty(context.RtfMessage)
                ? new Label { Text = context.Message?.Trim(), Padding = new Padding(10) }
                : new RichTextBox { Rtf = context.RtfMessage, ReadOnly = true, BorderStyle = BorderStyle.None };
            messageControl.Dock = DockStyle.Fill;
            // Right-to-left flow puts the first added control at the right edge: Cancel, then OK,
            // then the optional buttons and the checkbox further left.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40 };
            // CancelButton is typed as IButtonControl, so the result is cast back to Button to add
            // it; Esc then closes the dialog with Cancel.
            if (context.HasCancelButton) buttons.Controls.Add((Button)(CancelButton = Button(context.CancelButtonText, DialogResult.Cancel)));
            buttons.Controls.Add((Button)(AcceptButton = Button(context.OkButtonText, DialogResult.OK)));
            // Closes the dialog with DialogResult.Continue, which callers can tell apart from OK.
            if (context.HasPreviewChangesButton) buttons.Controls.Add(Button("Preview Changes", DialogResult.Continue));
            if (!string.IsNullOrEmpty(context.Details))
                buttons.Controls.Add(Button("Details", DialogResult.None, () => new Details(context.Details).ShowDialog(this)));
            if (context.HasHelpButton)
                buttons.Controls.Add(Button("Help", DialogResult.None, () => OpenInDefaultBrowser(string.IsNullOrEmpty(context.HelpLink) ? HelpUrl : context.HelpLink)));
            if (context.HasDontShowAgainCheckBox)
                buttons.Controls.Add(_dontShowAgain = new CheckBox { Text = "Don't show again", AutoSize = true });
            // The fill control is added before the bottom panel. WinForms docks the later-added
            // control first, so the panel takes its strip and the message fills the rest.
            Controls.Add(messageControl);
            Controls.Add(buttons);
        }

        private static Button Button(string text, DialogResult result, Action? click = null)
        {
            var button = new Button { Text = text, DialogResult = result, AutoSize = true };
            // Only buttons given an action get a click handler; the others act through their
            // DialogResult alone.
            if (click != null) button.Click += (_, _) => click();
            return button;
        }
    }
}
