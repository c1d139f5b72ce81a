/*
 * Hands the base name-and-link service this connector's id, display name and license name, all
 * fixed values, through a parameterless constructor.
 */
using AlraNex.Connect.Common.Addin.Services;

namespace AlraNex.Connect.Polarion.Addin.Configuration;

public sealed class PolarionNameAndLinkService : NameAndLinkService
{
  private const string ConnectorName = "Polarion";
  private const string ConnectorId = "Polarion";
  public static readonly string LICENSE_NAME = "polarionconnector";

  public PolarionNameAndLinkService()
    : base(ConnectorId, ConnectorName, LICENSE_NAME) { }
}
