/*
 * Routes dialog requests to the UI. OpenDialog and CloseDialog raise weak events carrying the
 * dialog kind and its context, then ask the refresh service to redraw the menu. ShowSuccess and
 * ShowError are shorthands that open the non-modal Information dialog with a title, message and
 * CSS class. File choices go through the window provider held in the session context: output file,
 * session and model browsing, saving logs and saving sessions.
 */
using AlraNex.Backend.Implementation.Models;
using AlraNex.Blazor.Models;
using AlraNex.Blazor.Models.Dialogs;

namespace AlraNex.Blazor.Services;

public class DialogService
{
    readonly BlazorAppContext blazorAppContext;
    readonly ILogger logger;
    readonly WeakEvent<(Dialog dialog, DialogContext context)> _onOpenDialog = new();
    readonly WeakEvent<EventArgs> _onCloseDialog = new();

    public event EventHandler<(Dialog dialog, DialogContext context)> OnOpenDialog
    {
        add => _onOpenDialog.AddListener(value);
        remove => _onOpenDialog.RemoveListener(value);
    }
    public event EventHandler<EventArgs> OnCloseDialog
    {
        add => _onCloseDialog.AddListener(value);
        remove => _onCloseDialog.RemoveListener(value);
    }

    public DialogService(BlazorAppContext blazorAppContext)
    {
        this.blazorAppContext = blazorAppContext;
        logger = blazorAppContext.CreateLogger<DialogService>();
    }

    public void OpenDialog(Dialog dialog)
    {
        // A dialog opened without a context gets a new, empty DialogContext.
        OpenDialog(dialog, new DialogContext());
    }
    public void OpenDialog(Dialog dialog, DialogContext context)
    {
        // When the context says to hide the new-session dialog, a NewSession request raises the
        // close event instead and nothing is opened.
        if (dialog == Dialog.NewSession && blazorAppContext.Context.HideNewSessionDialog)
        {
            CloseDialog();
            return;
        }
        _onOpenDialog.Raise(this, (dialog, context));
        blazorAppContext.RefreshService.RefreshMenu();
    }
    public void CloseDialog()
    {
        _onCloseDialog?.Raise(this, EventArgs.Empty);
        blazorAppContext.RefreshService.RefreshMenu();
    }

    public void ShowSuccess(string message, string title = "Success")
    {
        OpenDialog(Dialog.Information, new InformationDialogContext()
        {
            Title = title,
            Message = message,
            IsModal = false,
            CssClass = "success"
        });
    }
    public void ShowError(string message, string title = "Error")
    {
        OpenDialog(Dialog.Information, new InformationDialogContext()
        {
            Title = title,
            Message = message,
            IsModal = false,
            CssClass = "error"
        });
    }

    /// <summary>
    /// Get outputfile path. If WindowProvider from main project is set then present saveFileDialog to user if filename was blank. Return null if user cancels.
    /// </summary>
    public string GetOutputFileFromUser()
    {
        var fileName = blazorAppContext.OutputFileController.GetOutputFilePath();

        // The user is asked only when a window provider exists and no output path is configured. A
        // configured path is returned as it is. If the save dialog throws, the exception is logged
        // and the blank path is returned. Without a provider, an error is logged and the
        // configured value is returned, even if blank.
        if(WindowProvider != null)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                var suggestedFileName = blazorAppContext.OutputFileController.GetSuggestedOutputFileName();
                try
                {
                    fileName = WindowProvider.SaveOutputFile(suggestedFileName);
                }
                catch (Exception ex)
                {
                    logger.LogWarning(ex, ex.Message);
                }
            }
        }
        else
        {
            logger.LogError("Could not ask user to select an output file since WindowProvider was null.");
        }

        return fileName;
    }

    public string BrowseForSessionFile()
    {
        // This method and the next three require a window provider and do not check for its
        // absence.
        return WindowProvider.BrowseForSessionFile();
    }
    public string BrowseForModelFile(string schema, string initialDirectory)
    {
        return WindowProvider.BrowseForModelFile(schema, initialDirectory);
    }
    public string SaveLogs()
    {
        return WindowProvider.SaveLogs();
    }
    public string SaveSession(string fileName, Backend.DataContracts.Models.SessionSaveType saveType)
    {
        return WindowProvider.SaveSession(fileName, saveType);
    }

    /// <summary>
    /// The provider is read through the context on each access, so one set after this service was
    /// created is still used.
    /// </summary>
    IWindowProvider WindowProvider => blazorAppContext.Context.WindowProvider;

    public enum Dialog
    {
        None,
        NewSession,
        SessionInformation,
        MergeTarget,
        ChangeReport,
        License,
        About,
        ViolationsDetails,
        Information,
        SessionStartProgress,
        SessionMergeProgress,
        GenericProgress,
        InspectFilter,
        NoDifferencesFound,
        Login,
        MMSMergeConfirmation,
        MMSMergeProgress,
        ReviewComment,
        ReviewCommentsSummary,
        SaveFilter
    }
}
