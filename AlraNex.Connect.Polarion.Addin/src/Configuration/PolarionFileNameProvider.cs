/*
 * Sets this connector's export and import mapping file names by putting the connector id before
 * fixed suffixes, on top of the inherited local file-name handling.
 */
using AlraNex.Connect.Common.Addin.Services;
using AlraNex.Connect.Common.Addin.Services.Contracts;

namespace AlraNex.Connect.Polarion.Addin.Configuration;

public sealed class PolarionFileNameProvider : LocalFileNameProvider
{
  private const string ConnectorId = "Polarion";

  public PolarionFileNameProvider(INameAndLinkService nameAndLinkService)
    : base(nameAndLinkService)
  {
    // With ConnectorId "Polarion" these become "PolarionExportMapping.xml" and
    // "PolarionImportMapping.xml".
    ExportMapping = $"{ConnectorId}ExportMapping.xml";
    ImportMapping = $"{ConnectorId}ImportMapping.xml";
  }
}
