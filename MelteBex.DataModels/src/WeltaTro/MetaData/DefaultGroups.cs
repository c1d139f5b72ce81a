namespace MelteBex.DataModels.WeltaTro.MetaData
{
    /// <summary>
    /// Reference group names shared by readers and converters.
    /// </summary>
    public static class DefaultGroups
    {
        /// <summary>
        /// From a model element to its EA element guid.
        /// </summary>
        public const string ElementReferences = "ea_reference";
    }
}
