/*
 * Carries one flag, IncludeCollections. Default builds a fresh instance with the flag false on
 * every access, so changing one instance never affects another, and WithCollection sets the flag.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types {
    public class AnswerOptions
    {
        public bool IncludeCollections { get; set; }
        public static AnswerOptions Default => new AnswerOptions();
        public static AnswerOptions WithCollection(bool includeCollections)
        {
            return new AnswerOptions {IncludeCollections = includeCollections};
        }

    }
}
