/*
 * Declares the window and dialog operations the backend calls on its host UI: pop-out windows tied
 * to a branch, window titles, file browse and save dialogs, a theme switch, and exiting with an
 * optional desktop exit code.
 */
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Configuration;
using AlraNex.DiffAndMerge.DataContracts.Model;
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.Models;

public interface IWindowProvider
{
    public void OnClosePopOutWindow(Branch branch, Action onClose);

    public void OpenPopOutWindow(ILoggerFactory loggerFactory, Branch branch, object appContext);

    public void ClosePopOutWindow(Branch branch);

    public void UpdateWindowTitle(string title);

    public void UpdatePopOutWindowTitle(Branch branch, string title);
    
    public string BrowseForSessionFile();

    public string BrowseForModelFile(string schema, string initialDirectory = "");
    
    public string SaveLogs();
    
    public string SaveSession(string fileName, SessionSaveType saveType);

    public string SaveOutputFile(string fileName);
    
    /// <summary>
    /// Each filter pairs a display name with its file extensions, and the whole tuple carries the
    /// dialog title; unlike the other browse and save methods, this one returns a nullable string.
    /// </summary>
    public string? ShowSaveFileDialog(string filename, (string Title, (string Name, string[] Extensions)[] Filters) dialogSettings);

    public string? ShowOpenFileDialog(
        (string Title, (string Name, string[] Extensions)[] Filters) dialogSettings,
        string initialDirectory = "");

    public void ExitNow(AlraNexConstants.ExitCode.Desktop? exitCode = null);
    public void Exit(AlraNexConstants.ExitCode.Desktop? exitCode = null);
    public void ChangeTheme(bool isDarkMode);
}
