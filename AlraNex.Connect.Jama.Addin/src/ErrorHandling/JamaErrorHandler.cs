/*
 * Turns an exception raised during import or export into an ErrorHandlerResult and shows it to the
 * user. The exception's type picks the header, message and info link. If building or showing the
 * message throws, the second failure is logged and replaced by a generic unknown-error message,
 * which is shown instead, so the caller still gets a result back.
 */
using AlraNex.Connect.Common.Addin;
using AlraNex.Connect.Common.Addin.ErrorHandling;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Jama.Addin.Properties;
using AlraNex.Connect.Jama.Addin.Settings;
using AlraNex.Connect.Jama.WeltaTro.Adapter.Credentials;
using System;
using System.Threading.Tasks;
using System.Xml.Schema;
using AlraNex.Connect.Common.RestApi.ApiCall;
using CommonResources = AlraNex.Connect.Common.Addin.Properties.Resources;

namespace AlraNex.Connect.Jama.Addin.ErrorHandling;

public class JamaErrorHandler : ErrorHandler<JamaUserSettings, JamaServerSetting>
{
    public JamaErrorHandler(IDialogService<JamaUserSettings, JamaServerSetting> dialogService,
        IEaOutputService eaOutputService, ISettingsService settingsService) : base(dialogService, eaOutputService,
        settingsService)
    {
    }

    public override async Task<ErrorHandlerResult> HandleErrorAsync(Exception ex, string externalId, bool isImport,
        Uri? moreInfoLink = null)
    {
        // The result starts as failed and carries the caller's link. Only the XML schema case
        // below replaces that link.
        var result = new ErrorHandlerResult(true, "") {Success = false, InfoLink = moreInfoLink};
        try
        {
            switch (ex)
            {
                // Only this case sets a header. Its message names the conflicting item's key and
                // identifier so the user can find and delete it in the target.
                case PackageElementException packageElementException:
                    result.ErrorHeader = "Error: Package already exported as element";
                    result.Message = $"Selected package cannot be used as root package because it already exists as a regular element in the target.\r\n\r\n" +
                                     $"Delete workitem ({packageElementException.ElementKey}) with ({packageElementException.ElementIdentifier}) or choose a different package to export from.";
                    break;
                case XmlSchemaException xse:
                    result.Message = string.Format(CommonResources.ErrorMsg_InvalidXml, _connectorId, xse.Message);
                    result.InfoLink = new Uri(string.Format(CommonResources.HelpPage_MappingConfiguration_Url, _connectorId));
                    break;
                case ApplicationException ae:
                    HandleUnkownError(ae.Message, ref result);
                    break;
                case TooManyRequestException:
                    // This message comes from the add-in's own resources, not the common ones.
                    result.Message = Resources.ErrorMsg_TooManyRequests;
                    break;
                default:
                    result.Message = ex.Message;
                    break;
            }

            await ShowErrorMessageAsync(result);
        }
        catch (Exception e)
        {
            // The original exception is not shown here, and a generic message takes its place. If
            // this second display also throws, the exception leaves the method.
            _logger.Error(e);
            HandleUnkownError("Error during processing error", ref result);
            await ShowErrorMessageAsync(result);
        }

        return result;
    }
}
