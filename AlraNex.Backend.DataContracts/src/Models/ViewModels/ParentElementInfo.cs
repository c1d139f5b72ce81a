/*
 * Holds a parent element's merge state and user override as strings.
 */
namespace AlraNex.Backend.DataContracts.Models.ViewModels;

public class ParentElementInfo
{
  public string? MergeState { get; set; }
  public string? UserOverride { get; set; }
}
