/*
 * Bundles two MmsController.Item values, a project and a ref, with an alias string.
 */
using AlraNex.Backend.Implementation.Controllers;

namespace AlraNex.Blazor.MmsConnector.Models;

public class VersionConfig
{
    public MmsController.Item Project { get; set; }
    public MmsController.Item Ref { get; set; }
    public string Alias { get; set; }
    public VersionConfig() { }
}
