/*
 * Holds one session branch's settings, with model sources and displayed connection strings keyed
 * by model type id. The constructor seeds both dictionaries with an empty string for each allowed
 * type and picks the first type as the default, so later lookups by those ids find an entry.
 */
using System.Collections.Generic;
using System.Linq;
using AlraNex.Backend.DataContracts.Models.Configurations;
using ModelSource = System.Collections.Generic.Dictionary<string, string>;

namespace AlraNex.Blazor.Models.Dialogs.NewSession
{
    public class BranchConfiguration
    {
        public string Title { get; set; }
        public string Alias { get; set; }
        public string Type { get; set; }
        public string AdditionalInfo { get; set; }
        public ModelSource ModelSources { get; set; }
        public ModelSource DisplayedConnectionStrings { get; set; }

        public BranchConfiguration(List<ModelTypeVm> allowedModelTypes)
        {
            ModelSources = new ModelSource();
            DisplayedConnectionStrings = new ModelSource();

            // Each branch starts with empty model sources, so that
            // each extensions have guaranteed model source fields
            foreach (var eachType in allowedModelTypes)
            {
                // The key check means duplicate ids in the list yield one entry.
                if ( !ModelSources.ContainsKey(eachType.Id))
                {
                    ModelSources.Add(eachType.Id, "");
                }

                if (!DisplayedConnectionStrings.ContainsKey(eachType.Id))
                {
                    DisplayedConnectionStrings.Add(eachType.Id, "");
                }
            }
            // With an empty list, Type stays null.
            Type = allowedModelTypes.FirstOrDefault()?.Id;
        }

        /// <summary>
        /// This falls back to ModelSources only when the schema has no displayed key, so a
        /// displayed empty string is still returned.
        /// </summary>
        public string GetDisplayedModelSource(string fileSchema)
        {
            if (!DisplayedConnectionStrings.ContainsKey(fileSchema))
            {
                return ModelSources[fileSchema];
            }

            return DisplayedConnectionStrings[fileSchema];
        }

        public string GetCurrentModelSource()
        {
            // Type must be a key of ModelSources, or the indexer throws KeyNotFoundException.
            return ModelSources[Type];
        }
    }
}
