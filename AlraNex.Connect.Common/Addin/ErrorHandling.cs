// Add-in part of the shared connector library (missing from the code, written from the callers in
// 031 Polarion and 044 Jama): turns an exception of a connector run into the message shown to the
// user.
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Common.Addin.Settings;
using NLog;

namespace AlraNex.Connect.Common.Addin.ErrorHandling
{
    /// <summary>What was shown for an error: header, message and a help link.</summary>
    public class ErrorHandlerResult(bool showMessage, string message)
    {
        public bool ShowMessage { get; set; } = showMessage;
        public bool Success { get; set; }
        public string ErrorHeader { get; set; } = "Error";
        public string Message { get; set; } = message;
        public Uri? InfoLink { get; set; }
    }

    public abstract class ErrorHandler<TUserSettings, TServerSetting> : IErrorHandler
        where TUserSettings : UserSettings<TServerSetting>, new() where TServerSetting : ServerSetting, new()
    {
        protected static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        protected readonly IDialogService<TUserSettings, TServerSetting> _dialogService;
        protected readonly IEaOutputService _eaOutputService;
        protected readonly ISettingsService _settingsService;
        protected readonly string _connectorId;

        protected ErrorHandler(IDialogService<TUserSettings, TServerSetting> dialogService, IEaOutputService eaOutputService, ISettingsService settingsService)
        {
            _dialogService = dialogService;
            _eaOutputService = eaOutputService;
            _settingsService = settingsService;
            _connectorId = settingsService.ConnectorId;
        }

        public abstract Task<ErrorHandlerResult> HandleErrorAsync(Exception ex, string? externalId, bool isImport, Uri? moreInfoLink = null);

        protected void HandleUnkownError(string message, ref ErrorHandlerResult result)
        {
            result.Success = false;
            result.ErrorHeader = Properties.Resources.ErrMsgTitle_UnknownError;
            result.Message = string.Format(Properties.Resources.ErrMsg_UnknownError, message);
        }

        /// <summary>Writes the error to the output tab and the log, and shows it when asked to.</summary>
        protected async Task ShowErrorMessageAsync(ErrorHandlerResult result)
        {
            _logger.Error($"{result.ErrorHeader}: {result.Message}");
            _eaOutputService.WriteOutput($"{result.ErrorHeader}: {result.Message}");
            if (result.ShowMessage)
                await _dialogService.MessageBox.ShowErrorAsync(result.Message, result.ErrorHeader, result.InfoLink?.ToString()).ConfigureAwait(false);
        }
    }
}

namespace AlraNex.Connect.Common.Addin.Properties
{
    /// <summary>Texts of the shared add-in code.</summary>
    public static class Resources
    {
        public static string ErrMsg_UnknownError => "An unexpected error occurred: {0}";
        public static string ErrMsgTitle_UnknownError => "Unexpected error";
        /// <summary>{0}: connector id, {1}: the XML schema error.</summary>
        public static string ErrorMsg_InvalidXml => "The {0} mapping configuration is not valid: {1}";
        /// <summary>{0}: connector id.</summary>
        public static string HelpPage_MappingConfiguration_Url => "https://help.meltebex.com/{0}/Mapping-Configuration.html";
    }
}
