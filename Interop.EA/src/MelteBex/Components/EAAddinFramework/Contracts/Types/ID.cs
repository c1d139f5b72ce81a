/*
 * Wraps an integer ID with request options; both constructors leave Options not null.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    public class ID
    {
        public int Value { get; set; }
        public AnswerOptions Options { get; set; } = AnswerOptions.Default;

        public ID()
        {
        }

        public ID(int id, AnswerOptions options = null)
        {
            this.Value = id;
            Options = options;
            if (options == null)
            {
                Options = AnswerOptions.Default;
            }
        }

        /// <summary>
        /// Two IDs are equal when Value and IncludeCollections match, for example (5, Default)
        /// equals (5, WithCollection(false)); for any argument that is not an ID, this falls back
        /// to reference equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            var id = obj as ID;
            if (id != null)
            {
                return id.Value == Value && Options?.IncludeCollections == id.Options?.IncludeCollections;
            }

            return base.Equals(obj);
        }
    }
}
