/*
 * Wraps a GUID string with request options; both constructors leave Options not null, since a null
 * argument is replaced with AnswerOptions.Default. In this namespace the name hides System.Guid.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    public class Guid
    {
        public string Value { get; set; }
        public AnswerOptions Options { get; set; } = AnswerOptions.Default;

        public Guid()
        {
        }

        public Guid(string value, AnswerOptions options = null)
        {
            this.Value = value;
            Options = options;
            if (options == null)
            {
                Options = AnswerOptions.Default;
            }
        }
    }
}
