/*
 * Reads the model object type and model type tags from read-only metadata, and converts the model
 * type tag into a ModelType value.
 */
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.WeltaTro.Contracts.Extensions
{
    public static class MetaInfoExtensions
    {
        
        public static string GetModelObjectTypeString(this IReadOnlyMetaInfo metaInfo)
        {
            return metaInfo.GetInfoTag(WeltaTroMetaInfoTags.MODEL_OBJECT_TYPE);
        }
        
        public static string GetModelTypeString(this IReadOnlyMetaInfo metaInfo)
        {
            return metaInfo.GetInfoTag(WeltaTroMetaInfoTags.MODEL_TYPE);
        }

        /// <summary>
        /// Goes through GetModelTypeString, so the conversion sees the raw MODEL_TYPE tag text.
        /// </summary>
        public static MelteBex.DataModels.WeltaTro.MetaData.ModelType GetModelType(this IReadOnlyMetaInfo metaInfo)
        {
            return metaInfo.GetModelTypeString().ToModelType(); 
        }
    }
}
