/*
 * Carries optional extra model sources for reading and for writing, held in ModelSources objects
 * that start null.
 */
using System.Text.Json.Serialization;
using AlraNex.ModelSourceConnector.Contract;

namespace AlraNex.Settings
{
    public class ModelSourceConfiguration
    {
        private ModelSources additionalReadSources;
        private ModelSources additionalWriteSources;

        /// <summary>
        /// WhenWritingDefault makes System.Text.Json leave this property out of its output while it
        /// is null, the default for a reference type.
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ModelSources AdditionalReadSources { get => additionalReadSources; set => additionalReadSources = value; }

        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ModelSources AdditionalWriteSources { get => additionalWriteSources; set => additionalWriteSources = value; }
    }
}
