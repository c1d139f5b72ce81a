/*
 * Names an output tab with optional text and an id that defaults to -1. WithName sets only Name,
 * leaving Text null and Id at -1.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types.Repository {
    public class OutputTab
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public static OutputTab WithName(string name) 
		{
			return new OutputTab { Name = name};
		}

		public int Id { get; set; } = -1;
	}
}
