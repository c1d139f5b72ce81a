/*
 * Names an output tab, with optional text and an Id that defaults to -1; WithName fills in only
 * the name.
 */
namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository
{
    public class OutputTab
    {
        public string Name { get; set; }

        public string Text { get; set; }

        public static OutputTab WithName(string name)
        {
            return new OutputTab { Name = name };
        }

        public int Id { get; set; } = -1;
    }
}
