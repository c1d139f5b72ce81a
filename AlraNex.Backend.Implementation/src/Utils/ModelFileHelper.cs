/*
 * Resolves a configuration item's connection string into ConnectionDetails through a
 * ModelSourceFactory built from registered services. If the factory returns no source info, it
 * falls back to details built from the raw connection string with fixed flags.
 */
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.ModelSourceConnector;
using AlraNex.ModelSourceConnector.Contract;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.Utils;

public static class ModelFileHelper
{
  public static ConnectionDetails GetConnectionDetails(IConfigurationItem configItem, IServiceProvider serviceProvider)
  {
    var factory = new ModelSourceFactory(
      serviceProvider.GetRequiredService<IAllowedModelSourceResolver>(),
      serviceProvider.GetRequiredService<ILoggerFactory>());

    return factory.GetModelSourceInfo(configItem.ConnectionString)?.ConnectionDetails ??
           new ConnectionDetails(configItem.ConnectionString, true, false, true);
  }
}
