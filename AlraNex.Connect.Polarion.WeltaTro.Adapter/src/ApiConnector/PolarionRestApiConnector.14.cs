/*
 * Turns a connection check into a ValidationResult state and message. It first checks the
 * authentication provider's configuration expiry without sending any request. Only then does it
 * ask _restClient for server metadata and map success, cancellation and known handled errors to
 * specific states. Any other failure triggers a second request for the server version, which adds
 * detail to the message and separates an unsupported version from an unavailable service.
 */
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.Authentication;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Common.Utils;
using AlraNex.Connect.Polarion.Components;
using AlraNex.Connect.Polarion.Components.RestApi;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector;

public partial class PolarionRestApiConnector : PolarionApiConnector<EnumOption>
{
   async Task<ValidationResult> CheckConnectionStateAsync(CancellationToken cancellationToken)
   {
      // Every return path below sets State, so NotConnected is only the starting value.
      var result = new ValidationResult(ValidationResult.ConnectionState.NotConnected);

      // check for token expiration
      if (_authenticationProvider.ConfigurationExpired)
      {
         // An expired configuration that still carries an expiry time is reported as TokenExpired
         // with that time, and one without an expiry time as InvalidCredentials.
         if (_authenticationProvider.ConfigAccessToken.AccessTokenExpiresOnUtc is not null)
         {
            result.State = ValidationResult.ConnectionState.TokenExpired;
            result.Message = $"token expired: {_authenticationProvider.ConfigAccessToken.AccessTokenExpiresOnUtc.Value}";
         }
         else
         {
            result.State = ValidationResult.ConnectionState.InvalidCredentials;
            result.Message = $"token invalid";
         }
         return result;
      }

      var resultMetadata = await _restClient.GetServerMetadataAsync(cancellationToken);
      if (resultMetadata.IsSuccess)
      {
         result.State = ValidationResult.ConnectionState.Connected;
         return result;
      }

      // Canceled is checked before the handled-error branches, so a canceled request never falls
      // through to the version lookup.
      if (resultMetadata.State == OperationResultState.Canceled)
      {
         result.State = ValidationResult.ConnectionState.OperationCanceled;
         return result;
      }

      if (resultMetadata.State == OperationResultState.HandledError)
      {
         // These three exact messages all map to HostNotFound, while the secure-connection case
         // below matches a substring and ignores case.
         if (resultMetadata.ErrorMessage == "NameResolutionError"
            || resultMetadata.ErrorMessage == "ConnectionError"
            || resultMetadata.ErrorMessage == "HostNotFound")
         {
            result.State = ValidationResult.ConnectionState.HostNotFound;
            result.Message = resultMetadata.ErrorMessage;
            return result;
         }

         if (resultMetadata.ErrorMessage.Contains("SecureConnectionError", StringComparison.OrdinalIgnoreCase))
         {
            result.State = ValidationResult.ConnectionState.SecureConnectionError;
            result.Message = resultMetadata.ErrorMessage;
            return result;
         }
      }

      var resultVersion = await PolarionRestClient.GetServerVersionAsync(_authenticationProvider.WebUrl, cancellationToken: default);
      // For example, version 22.1 appends " [Current: V22.1]" to the error message, and a failed
      // lookup appends nothing.
      string versionInfo = resultVersion.IsSuccess ? $" [Current: V{resultVersion.Item.Major}.{resultVersion.Item.Minor}]" : "";
      result.Message = $"{resultMetadata.ErrorMessage}{versionInfo}";
      // VersionNotSupported needs both the message prefix and a successful version lookup;
      // otherwise a 503 status gives ServiceNotAvailable, and anything else gives Other.
      result.State = resultMetadata.ErrorMessage.StartsWith("Rest-API is not supported") && resultVersion.IsSuccess
         ? ValidationResult.ConnectionState.VersionNotSupported
         : resultMetadata.StatusCode == HttpStatusCode.ServiceUnavailable
            ? ValidationResult.ConnectionState.ServiceNotAvailable
            : ValidationResult.ConnectionState.Other;

      return result;
   }
}
