/*
 * Validates a configuration item against the model source permissions given by the injected
 * resolver. A validation failure already stored on the item is returned as is. The exception is an
 * unknown source id in a three-way merge, which is checked again. After that, three-way merges
 * need write access and all other diff and merge versions need read access for the item's model
 * source flag.
 */
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.ModelSourceConnector.Contract;

namespace AlraNex.Backend.Implementation.Services
{
    /// <summary>
    /// Domain service which handles business logic around IConfigurationItem
    /// </summary>
    public class ConfigurationItemService
    {
        private readonly IAllowedModelSourceResolver allowedModelSourceResolver;

        public ConfigurationItemService(IAllowedModelSourceResolver allowedModelSourceResolver)
        {
            this.allowedModelSourceResolver = allowedModelSourceResolver;
        }
        
        /// <summary>
        /// Checks if model type is allowed for configuration.
        /// </summary>
        /// <param name="configurationItem">Configuration Item</param>
        /// <returns>Returns the result of the validation.</returns>
        public ModelSourceValidationResult IsConfigurationItemValid(IConfigurationItem configurationItem)
        {
            if (configurationItem.ModelSourceValidationResult != 
                ModelSourceValidationResult.OK)
            {
                // An UnknownModelSourceId on a three-way merge item is not returned here; it falls
                // through to the write check, so it ends as OK or ModelSourceTypeNotAllowed.
                if (!(configurationItem.DiffAndMergeVersion == DiffAndMergeVersion.ThreeWayMerge &&
                        configurationItem.ModelSourceValidationResult == 
                        ModelSourceValidationResult.UnknownModelSourceId))
                {
                return configurationItem.ModelSourceValidationResult;
                }
            }

            // Three-way merge items are gated on write permission, while every other version is
            // gated only on read permission below.
            if ((configurationItem.DiffAndMergeVersion == DiffAndMergeVersion.ThreeWayMerge) && (!this.allowedModelSourceResolver.IsWriteAllowed(configurationItem.ModelSourceFlag)))
            {
                return ModelSourceValidationResult.ModelSourceTypeNotAllowed;
            }

            if ((configurationItem.DiffAndMergeVersion != DiffAndMergeVersion.ThreeWayMerge) && (!this.
                    allowedModelSourceResolver.IsReadAllowed(configurationItem.ModelSourceFlag)))
            {
                return ModelSourceValidationResult.ModelSourceTypeNotAllowed;
            }

            return ModelSourceValidationResult.OK;
        }
    }
}
