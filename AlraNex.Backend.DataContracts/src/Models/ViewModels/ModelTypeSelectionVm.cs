/*
 * Carries one model type's schema, sort order, description and UI visibility flag.
 */
namespace AlraNex.Backend.DataContracts.Models.ViewModels;
public class ModelTypeSelectionVm
{
    public string? ModelSchema { get; set; }
    public string? SortOrder { get; set; }
    public string? TypeDescription { get; set; }
    public bool VisibleInUI { get; set; }
}
