/*
 * Window host contract that extends IThemeProvider. It opens, closes and retitles per-branch
 * pop-out windows and registers a close callback. It shows model, open and save file dialogs that
 * return a path, and it exits with an optional exit code.
 */
using System;
using Microsoft.Extensions.Logging;
using AlraNex.Configuration.Desktop;
using AlraNex.Configuration.Shared;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
namespace AlraNex.Backend.DataContracts.Interfaces
{
    public interface IWindowProvider: IThemeProvider
    {
        void OnClosePopOutWindow(Branch branch, Action onClose);
        void OpenPopOutWindow(ILoggerFactory loggerFactory, Branch branch, object appContext);
        void ClosePopOutWindow(Branch branch);
        void UpdateWindowTitle(string title);
        void UpdatePopOutWindowTitle(Branch branch, string title);

        string BrowseForModelFile(string schema, string initialDirectory = "");
        
        /// <summary>
        /// Dialog settings are a name plus an array of named filters, each listing its file
        /// extensions.
        /// </summary>
        string ShowSaveFileDialog(string filename, (string Name, (string Name, string[] Extension)[] DialogSettings) dialogSettings);

        string ShowOpenFileDialog((string Name, (string Name, string[] Extension)[] DialogSettings) dialogSettings,
                                    string initialDirectory = "");
        void ExitNow(ExitCode? exitCode = null);
        void Exit(ExitCode? exitCode = null);
    }
}
