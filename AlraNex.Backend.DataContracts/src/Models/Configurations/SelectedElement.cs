/*
 * A selected tree item: its guid and whether its node is expanded.
 */
namespace AlraNex.Backend.DataContracts.Models.Configurations
{
    public class SelectedElement
    {
        public string Guid { get; set; }
        public bool IsExpanded { get; set; }
    }
}
