/*
 * Implements IWindowProvider for the WinForms desktop. Every UI access goes through OnUi, which
 * marshals to MainWindow's thread with Invoke when called from another thread and runs inline
 * otherwise. Pop-out windows are kept per Branch, each a plain Form holding its own BlazorWebView
 * over the main form's services. Their FormClosed handlers remove the entry and run the callback
 * registered through OnClosePopOutWindow. The file dialogs are built from WinForms filter strings
 * and return the chosen path or null. Exit and ExitNow share Close, which stores an exit code on
 * the hosting form's Context before closing it.
 */
using Microsoft.Extensions.Logging;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.Implementation.Models;
using AlraNex.Blazor;
using AlraNex.Blazor.Diagrams;
using AlraNex.Configuration;
using AlraNex.DiffAndMerge.DataContracts.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AlraNex.Component
{
    /// <summary>
    /// Window provider of the desktop start: native title, pop-out windows, file dialogs, theme and exit,
    /// all run on the UI thread of MainWindow (set once the hosting form exists).
    /// </summary>
    public class DesktopWindowProvider : IWindowProvider
    {
        /// <summary>
        /// WinForms filter format: a description and a pattern separated by '|'. Opening a session
        /// joins both filters; saving uses one of them.
        /// </summary>
        private const string SessionFilter = "AlraNex session (*" + AlraNexConstants.SessionFileSettings.SessionExtension + ")|*" + AlraNexConstants.SessionFileSettings.SessionExtension;
        private const string SingleFileSessionFilter = "AlraNex single file session (*" + AlraNexConstants.SessionFileSettings.SFSExtension + ")|*" + AlraNexConstants.SessionFileSettings.SFSExtension;

        /// <summary>
        /// Keyed by model schema. BrowseForModelFile uses the matching entry plus "All files";
        /// SaveOutputFile always uses the QeaFile entry.
        /// </summary>
        private static readonly Dictionary<string, string> ModelFilters = new()
        {
            { AlraNexConstants.ModelSchemas.EaFile, "Enterprise Architect models|*.qea;*.qeax;*.eap;*.eapx" },
            { AlraNexConstants.ModelSchemas.QeaFile, "Enterprise Architect models (*.qea, *.qeax)|*.qea;*.qeax" },
            { AlraNexConstants.ModelSchemas.EapFile, "Enterprise Architect models (*.eap, *.eapx)|*.eap;*.eapx" },
            { AlraNexConstants.ModelSchemas.MdXml, "MagicDraw models (*.mdxml)|*.mdxml" },
            { AlraNexConstants.ModelSchemas.RawUmM, "Raw models (*" + AlraNexConstants.SessionFileSettings.RawUmMExtension + ")|*" + AlraNexConstants.SessionFileSettings.RawUmMExtension },
            { AlraNexConstants.ModelSchemas.Mms, "MMS JSON (*.json)|*.json" },
        };

        /// <summary>
        /// The open pop-out for each branch; the FormClosed handler removes the entry.
        /// </summary>
        private readonly Dictionary<Branch, Form> popOutWindows = new();
        /// <summary>
        /// Registered close callbacks, one per branch. A new registration replaces the old one, and
        /// entries stay after the window closes, so the next window for that branch runs the same
        /// callback.
        /// </summary>
        private readonly Dictionary<Branch, Action> popOutCloseActions = new();

        public Form MainWindow { get; set; }

        public void OnClosePopOutWindow(Branch branch, Action onClose)
        {
            popOutCloseActions[branch] = onClose;
        }

        public void OpenPopOutWindow(ILoggerFactory loggerFactory, Branch branch, object appContext)
        {
            // Closing any existing window for the branch first keeps at most one per branch. That
            // close runs the old window's FormClosed handler, including the branch's callback,
            // before the new window is stored.
            OnUi(() =>
            {
                ClosePopOutWindow(branch);
                // Requires MainWindow to be the hosting form; the pop-out's web view uses the same
                // service provider.
                var webView = AlraNexHostingForm.CreateWebView(((AlraNexHostingForm)MainWindow).Services);
                webView.RootComponents.Add<PopOut>("#app", new Dictionary<string, object>
                {
                    { nameof(PopOut.BlazorAppContext), (BlazorAppContext)appContext },
                    { nameof(PopOut.Branch), branch },
                });
                // Copies the main window's background colour once at creation; ChangeTheme later
                // recolours only the main window.
                var window = new Form { Text = $"AlraNex - {branch}", Size = new Size(1000, 700), BackColor = MainWindow.BackColor };
                window.Controls.Add(webView);
                // The entry is removed before the callback runs, so the callback sees the branch
                // as closed.
                window.FormClosed += (_, _) =>
                {
                    popOutWindows.Remove(branch);
                    if (popOutCloseActions.TryGetValue(branch, out var onClose))
                    {
                        onClose?.Invoke();
                    }
                };
                popOutWindows[branch] = window;
                // Modeless and owned by MainWindow, so it stays in front of the main window and
                // closes with it.
                window.Show(MainWindow);
                // OnUi needs a return value; this true is discarded.
                return true;
            });
        }

        public void ClosePopOutWindow(Branch branch)
        {
            OnUi(() =>
            {
                // When there is no window for the branch, nothing happens.
                if (popOutWindows.TryGetValue(branch, out var window))
                {
                    window.Close();
                }
                return true;
            });
        }

        public void UpdateWindowTitle(string title)
        {
            OnUi(() => MainWindow.Text = title);
        }

        public void UpdatePopOutWindowTitle(Branch branch, string title)
        {
            // Without a pop-out for the branch, the expression yields null and the title is
            // ignored.
            OnUi(() => popOutWindows.TryGetValue(branch, out var window) ? window.Text = title : null);
        }

        public string BrowseForSessionFile()
        {
            return ShowFileDialog(new OpenFileDialog { Filter = SessionFilter + "|" + SingleFileSessionFilter, Title = "Open Session" });
        }

        public string BrowseForModelFile(string schema, string initialDirectory = "")
        {
            // A null or unknown schema gives only "All files (*.*)|*.*". MdXml gives "MagicDraw
            // models (*.mdxml)|*.mdxml|All files (*.*)|*.*".
            string filter = (schema != null && ModelFilters.TryGetValue(schema, out var f) ? f + "|" : "") + "All files (*.*)|*.*";
            return ShowFileDialog(new OpenFileDialog { Filter = filter, Title = "Open Model", InitialDirectory = initialDirectory ?? "" });
        }

        public string SaveLogs()
        {
            // The suggested name carries the local time as yyyyMMdd_HHmmss.
            return ShowFileDialog(new SaveFileDialog { Filter = "Zip archive (*.zip)|*.zip", FileName = $"AlraNexLogs_{DateTime.Now:yyyyMMdd_HHmmss}.zip", Title = "Export Logs" });
        }

        public string SaveSession(string fileName, SessionSaveType saveType)
        {
            // Only OnlySessionFile gets the session filter; every other save type gets the single
            // file session filter.
            string filter = saveType == SessionSaveType.OnlySessionFile ? SessionFilter : SingleFileSessionFilter;
            return ShowFileDialog(new SaveFileDialog { Filter = filter, FileName = fileName, Title = "Save Session" });
        }

        public string SaveOutputFile(string fileName)
        {
            // The filter offers only .qea and .qeax for the output model.
            return ShowFileDialog(new SaveFileDialog { Filter = ModelFilters[AlraNexConstants.ModelSchemas.QeaFile], FileName = fileName, Title = "Save Output Model" });
        }

        public string? ShowSaveFileDialog(string filename, (string Title, (string Name, string[] Extensions)[] Filters) dialogSettings)
        {
            return ShowFileDialog(new SaveFileDialog { Filter = ToFilter(dialogSettings.Filters), FileName = filename, Title = dialogSettings.Title });
        }

        public string? ShowOpenFileDialog((string Title, (string Name, string[] Extensions)[] Filters) dialogSettings, string initialDirectory = "")
        {
            return ShowFileDialog(new OpenFileDialog { Filter = ToFilter(dialogSettings.Filters), Title = dialogSettings.Title, InitialDirectory = initialDirectory ?? "" });
        }

        public void ExitNow(AlraNexConstants.ExitCode.Desktop? exitCode = null)
        {
            // ExitNow forces the close past the exit confirmation. Exit passes false, which leaves
            // an earlier force in place.
            Close(exitCode, true);
        }

        public void Exit(AlraNexConstants.ExitCode.Desktop? exitCode = null)
        {
            Close(exitCode, false);
        }

        public void ChangeTheme(bool isDarkMode)
        {
            // Dark mode uses RGB 30, 30, 30 and light mode the system control colour; open
            // pop-outs keep their colour.
            OnUi(() => MainWindow.BackColor = isDarkMode ? Color.FromArgb(30, 30, 30) : SystemColors.Control);
        }

        /// <summary>Stores the exit code the component returns after the form closes, then closes it.</summary>
        private void Close(AlraNexConstants.ExitCode.Desktop? exitCode, bool force)
        {
            OnUi(() =>
            {
                // The exit code and the force flag are stored only when MainWindow is the hosting
                // form; any other window is just closed.
                if (MainWindow is AlraNexHostingForm hostingForm)
                {
                    if (exitCode != null)
                    {
                        // Stored before Close, so the code is already on the Context when the form
                        // closes.
                        hostingForm.Context.SetFrontendExitCode((int)exitCode);
                    }
                    // The OR means a later Exit never clears a force set earlier.
                    hostingForm.ForceClose |= force;
                }
                // With no MainWindow, nothing is closed.
                MainWindow?.Close();
                return true;
            });
        }

        private static string ToFilter((string Name, string[] Extensions)[] filters)
        {
            // Each filter becomes the name, '|', and its extensions joined by ';' exactly as
            // given: ("Text", ["*.txt", "*.log"]) gives "Text|*.txt;*.log". Null filters give an
            // empty string.
            return string.Join("|", (filters ?? []).Select(f => $"{f.Name}|{string.Join(";", f.Extensions)}"));
        }

        /// <summary>Null when the user cancels.</summary>
        private string ShowFileDialog(FileDialog dialog)
        {
            return OnUi(() =>
            {
                // Disposes the dialog after it closes, whichever button was pressed.
                using (dialog)
                {
                    // The owner makes the dialog modal to the main window.
                    return dialog.ShowDialog(MainWindow) == DialogResult.OK ? dialog.FileName : null;
                }
            });
        }

        private T OnUi<T>(Func<T> action)
        {
            // Invoke blocks the caller until the UI thread has run the action, then returns its
            // result. When MainWindow is null or the call is already on the UI thread, the action
            // runs inline.
            return MainWindow is { InvokeRequired: true } ? MainWindow.Invoke(action) : action();
        }
    }
}
