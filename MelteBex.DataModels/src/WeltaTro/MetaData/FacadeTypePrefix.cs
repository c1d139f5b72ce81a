/*
 * Prefix strings used for facade class names and for facade interface names.
 */
namespace MelteBex.DataModels.WeltaTro.MetaData
{
    public static class FacadeTypePrefix
    {
        public const string CLASS = "My";
        public const string INTERFACE = "IMy";
    }
}
