/*
 * Request options holding one flag that says whether answers should include their collections;
 * both factories build a fresh instance on every call.
 */
namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types
{
    public class AnswerOptions
    {
        public bool IncludeCollections { get; set; }

        public static AnswerOptions Default
        {
            get { return new AnswerOptions(); }
        }

        public static AnswerOptions WithCollection(bool includeCollections)
        {
            return new AnswerOptions {IncludeCollections = includeCollections};
        }
    }
}
