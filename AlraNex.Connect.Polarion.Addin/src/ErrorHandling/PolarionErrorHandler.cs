/*
 * Turns an exception raised during import or export into an ErrorHandlerResult with a header, a
 * message and an optional help link, then shows it through the inherited dialog path. The
 * exception type chooses a dedicated text. Messages about unsupported type modifications are
 * rewritten so that a missing PID shows up as an external id pair. If building or showing the
 * result throws, the error is logged and a generic error result is shown instead.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using AlraNex.Connect.Common.Addin.ErrorHandling;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.RestApi.ApiCall;
using AlraNex.Connect.Polarion.Addin.Properties;
using AlraNex.Connect.Polarion.Addin.Settings;
using AlraNex.Connect.Polarion.Components;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector;

namespace AlraNex.Connect.Polarion.Addin.ErrorHandling;

public class PolarionErrorHandler(
  [field: SuppressMessage("ReSharper", "InconsistentNaming")] IDialogService<PolarionUserSettings, PolarionServerSetting> dialogService,
  IEaOutputService eaOutputService, ISettingsService settingsService)
  : ErrorHandler<PolarionUserSettings, PolarionServerSetting>(dialogService, eaOutputService, settingsService)
{
  [SuppressMessage("csharpsquid", "S3776")]
  public override async Task<ErrorHandlerResult> HandleErrorAsync(Exception ex, string? externalId, bool isImport, Uri? moreInfoLink = null)
  {
    // The result starts as unsuccessful and carries the caller's link, which some cases below
    // replace.
    var result = new ErrorHandlerResult(true, "")
                 {
                   Success = false,
                   InfoLink = moreInfoLink,
                 };

    try
    {
      // The first case whose type matches wins, so the order of these type cases decides which
      // text an exception gets.
      switch (ex)
      {
        case BranchingNotSupportedException e:
          result.ErrorHeader = Resources.ErrMsgTitle_ExportBranchingNotSupported;
          result.Message = e.Message;
          result.InfoLink = new Uri(Resources.HelpPage_ExportBranchingNotSupported_Url);
          break;
        case PackageElementException e:
          result.ErrorHeader = "Error: Package already exported as element";
          result.Message = $"Selected package cannot be used as root package because it already exists as a regular element in the target.\r\n\r\nDelete workitem ({e.ElementKey}) with ({e.ElementIdentifier}) or choose a different package to export from.";
          break;
        case PolarionConnectException e:
          switch (e.TypeOfException)
          {
            case PolarionConnectException.ExceptionType.InvalidCredentials:
              result.Message = "Sorry, but the username or password/token is invalid.";
              break;
            case PolarionConnectException.ExceptionType.InvalidUrl:
              result.Message = "Sorry, but the URL is invalid.";
              break;
            default:
              // A null message falls back to an empty string, so the result never holds null.
              result.Message = e.Message ?? "";
              break;
          }

          break;
        case ApiConnectorException e:
          result.Message = e.Message ?? "";
          break;
        case TooManyRequestException:
          result.Message = Resources.ErrorMsg_TooManyRequests;
          break;
        case System.Xml.Schema.XmlSchemaException xmlSchemaException:
          // _connectorId comes from the base handler and fills the connector placeholder in the
          // shared XML error text and in the mapping help URL.
          result.Message = string.Format(Common.Addin.Properties.Resources.ErrorMsg_InvalidXml, _connectorId, xmlSchemaException.Message);
          result.InfoLink = new Uri(string.Format(Common.Addin.Properties.Resources.HelpPage_MappingConfiguration_Url, _connectorId));
          break;
        default:
          if (ex.Message.StartsWith("Modification of the type is not supported:"))
          {
            // fix pid to extid in case of missing pid
            var errmsg = ex.Message;
            // Trace for "Modification of the type is not supported: {A}{B}{C} PID=x": splitting on
            // braces gives tokens "…supported: ", "A", "B", "C", " PID=x". The text before "PID="
            // is kept and "A=B" is appended.
            var pos = ex.Message.IndexOf("PID=", StringComparison.Ordinal);
            if (pos > -1)
            {
              var toks = errmsg.Split(new[] { '{', '}' }, StringSplitOptions.RemoveEmptyEntries);
              // Without at least three tokens there is no braced pair to use, so the message stays
              // unchanged.
              if (toks.Length > 2)
                errmsg = errmsg[..pos] + toks[1] + "=" + toks[2];
            }

            result.Message = errmsg;
          }
          else
          {
            result.Message = ex.Message;
          }

          break;
      }

      // This check runs after the switch for every exception type, so a matching message replaces
      // whatever text the switch set.
      if (ex.Message.StartsWith("Modification of the type is not supported:"))
      {
        // fix pid to extid in case of missing pid
        var errmsg = ex.Message;
        var pos = ex.Message.IndexOf("PID=", StringComparison.Ordinal);
        if (pos > -1)
        {
          var toks = errmsg.Split(new[] { '{', '}' }, StringSplitOptions.RemoveEmptyEntries);
          if (toks.Length > 2)
            errmsg = errmsg[..pos] + toks[1] + "=" + toks[2];
        }

        result.Message = errmsg;
      }

      await ShowErrorMessageAsync(result);
    }
    catch (Exception e)
    {
      // A failure here can come from the mapping above, for example new Uri throwing on a
      // malformed help URL from the resources.
      _logger.Error(e, "HandleError() - Exception occured.");
      HandleUnkownError("Error during processing error", ref result);
      await ShowErrorMessageAsync(result);
    }

    // The caller receives the same result that was shown, including its header, message and link.
    return result;
  }
}
