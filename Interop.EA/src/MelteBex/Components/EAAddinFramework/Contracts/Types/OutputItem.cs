/*
 * A line of text for a named output tab, with an integer id.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    public class OutputItem
    {
        public string TabName { get; set; }
        public string LineText { get; set; }
        public int Id { get; set; }
    }
}
