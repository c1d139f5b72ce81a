using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.WeltaTro.Contracts
{
    /// <summary>
    /// Names of the meta info tags that hold an object's model type and model object type; they are
    /// the member names of <see cref="ModelTypeTagName"/>.
    /// </summary>
    public static class WeltaTroMetaInfoTags
    {
        public const string MODEL_TYPE = nameof(ModelTypeTagName.ModelType);
        public const string MODEL_OBJECT_TYPE = nameof(ModelTypeTagName.MObjType);
    }
}
