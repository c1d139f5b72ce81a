/*
 * Contract for one model in a session, equatable with other items. It holds the model's schema,
 * source flags, title, alias, the version it plays, a provider name and three connection strings:
 * current, original and displayed. Init fills the item from a ModelSourceInfo with a version and
 * an optional alias. The validation result and IsEmptyModel are read-only, so the implementation
 * derives them.
 */
using System;
using AlraNex.ModelSourceConnector.Contract;
using AlraNex.Backend.DataContracts.Models.ViewModels;

namespace AlraNex.Backend.DataContracts.Models.Database
{
    public interface IConfigurationItem: IEquatable<IConfigurationItem>
    {
        string ModelSchema { get; set; }

        ModelSources ModelSourceFlag { get; set; }

        string Title { get; set; }

        string Alias { get; set; }

        ModelSourceValidationResult ModelSourceValidationResult { get; }

        ModelTypeSelectionVm ModelTypeSelectionVm { get; set; }

        DiffAndMergeVersion DiffAndMergeVersion { get; set; }

        string ProviderName { get; set; }

        string ConnectionString { get; set; }
        
        string OriginalConnectionString { get; set; }
        
        string DisplayedConnectionString { get; set; }

        ModelDetails ModelDetails { get; set; }

        bool IsEmptyModel { get; }

        void Init(ModelSourceInfo modelSourceInfo, 
                    DiffAndMergeVersion diffAndMergeVersion, string alias = null);
    }
}
