/*
 * Derives the REST API and web addresses of a Polarion server from the configured server URL and
 * reports the supported authentication types.
 */
using System.Collections.Generic;
using AlraNex.Connect.Common.Authentication;
using AlraNex.Connect.Common.Authentication.Providers;
using AlraNex.Connect.Common.Extensions;

namespace AlraNex.Connect.Polarion.Components.RestApi
{
  public class PolarionRestApiAuthenticationProvider : AuthenticationProvider
  {
    public PolarionRestApiAuthenticationProvider(IServerAuthentication configuration) : base(configuration)
    {
      SetConfiguration(configuration);
    }

    protected override void SetConfiguration(IServerAuthentication configuration)
    {
      base.SetConfiguration(configuration);

      // A URL with /ws/services gets its root from EnsureUrlNotEndsWith with ws and services; the
      // API URL adds rest/v1 to that root.
      if (configuration.ServerUrl.Contains("/ws/services"))
      {
        var rootUrl = configuration.ServerUrl.EnsureUrlNotEndsWith("ws", "services");

        ApiUrl = rootUrl.EnsureUrlEndsWith("rest", "v1");
        WebUrl = rootUrl;
      }
      else
      {
        // Otherwise rest/v1 is ensured at the end for the API address and ensured absent for the
        // web address.
        ApiUrl = configuration.ServerUrl.EnsureUrlEndsWith("rest", "v1");
        WebUrl = configuration.ServerUrl.EnsureUrlNotEndsWith("rest", "v1");
      }
    }

    public static IEnumerable<AuthenticationType> GetSupportedTypes()
    {
      // Login is the only type yielded.
      yield return AuthenticationType.Login;
    }
  }
}
