/*
 * Wraps an integer id with AnswerOptions and defaults the options the same way Guid does: a null
 * options argument becomes AnswerOptions.Default.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types {
    public class ID
    {
        public ID()
        {
        }

        public ID(int id, AnswerOptions options = null)
        {
            Value = id;
            Options = options;
            if (options == null)
            {
                Options = AnswerOptions.Default;
            }
        }
        public int Value { get; set; }
        public AnswerOptions Options { get; set; } = AnswerOptions.Default;
        /// <summary>
        /// Two IDs are equal when Value and IncludeCollections match. For example, new ID(5) equals
        /// new ID(5, AnswerOptions.WithCollection(false)) because both flags are false. A null
        /// Options matches only another null Options. For any argument that is not an ID, including
        /// null, the method falls back to reference equality and returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ID id)
            {
                return Value == id.Value && Options?.IncludeCollections == id.Options?.IncludeCollections;
            }
            return base.Equals(obj);
        }
    }
}
