/*
 * Wraps a GUID string with AnswerOptions. Both constructors leave Options non-null, and the value
 * constructor replaces a null options argument with AnswerOptions.Default. Inside this namespace
 * the name Guid binds to this class rather than System.Guid.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types {
    public class Guid {
        public Guid()
        {
        }
        public Guid(string value, AnswerOptions options = null)
        {
            Value = value;
            Options = options;
            if (options == null)
            {
                Options = AnswerOptions.Default;
            }
        }
        public string Value { get; set; }
        public AnswerOptions Options { get; set; } = AnswerOptions.Default;
    }
}
