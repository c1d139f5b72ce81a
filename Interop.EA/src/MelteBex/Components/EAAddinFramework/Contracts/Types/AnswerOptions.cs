/*
 * Request options; Default makes a new instance on each call, with IncludeCollections false, so a
 * caller can change it without affecting others.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    public class AnswerOptions
    {
        public bool IncludeCollections { get; set; }

        public static AnswerOptions Default => new AnswerOptions();

        public static AnswerOptions WithCollection(bool includeCollections)
        {
            return new AnswerOptions
            {
                IncludeCollections = includeCollections
            };
        }
    }
}
