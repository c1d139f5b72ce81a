namespace MelteBex.WeltaTro.Contracts.Collections
{
    /// <summary>Namespaces of the flag properties that the class facades store as "is-…" properties.</summary>
    internal static class PropertyName
    {
        public const string IsStatic = "isStatic";
        public const string IsSubstitutable = "isSubstitutable";
        public const string IsCovering = "isCovering";
        public const string IsDisjoint = "isDisjoint";
    }

    internal static class Constants
    {
        /// <summary>Joins the value texts of a container, the way slot values are joined.</summary>
        public const string StringContainerSeparator = "|";
    }
}
