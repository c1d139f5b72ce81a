/*
 * Builds the ModelType parser and formatter once, when the class is first used, and exposes them
 * as extension methods; parsing is exact and case-sensitive, and null or unknown text gives
 * ModelType.None.
 */
using System;

namespace MelteBex.DataModels.WeltaTro.MetaData
{
    public static class ModelTypeExtension
    {
        public static readonly Func<string, ModelType> ModelTypeParser = EnumMethodBuilder.GetFastEnumParser(ModelType.None);
        public static readonly Func<ModelType, string> ModelTypeToString = EnumMethodBuilder.GetFastToString<ModelType>();

        public static string ToStringFast(this ModelType modelType)
        {
            return ModelTypeToString(modelType);
        }

        public static ModelType ToModelType(this string modelType)
        {
            return ModelTypeParser(modelType);
        }
    }
}
