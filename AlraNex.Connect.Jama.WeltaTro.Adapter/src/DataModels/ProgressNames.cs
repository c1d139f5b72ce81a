/*
 * Holds fixed progress labels in two nested sets. Sources names the kinds of data handled, such as
 * items, releases, relation rules, item types, project users and lookups. Actions names the
 * operations, such as save, create, update, delete, diagrams and EA links.
 */
namespace AlraNex.Connect.Jama.WeltaTro.Adapter.DataModels
{
    internal static class ProgressNames
    {
        /// <summary>
        /// The values are readable text with spaces, so some differ from their constant names; for
        /// example, RelationTypes holds "Relation Types".
        /// </summary>
        internal static class Sources
        {
            public const string Items = "Items";
            public const string Releases = "Releases";
            public const string RelationTypes = "Relation Types";
            public const string Project = "Project";
            public const string RelationRules = "Relation Rules";
            public const string ItemTypes = "Item Types";
            public const string ProjectUsers = "Project Users";
            public const string Lookups = "Lookups";
            public const string LookupsTypes = "Lookups Types";
        }

        internal static class Actions
        {
            public const string Save = "Save";
            public const string Create = "Create";
            public const string Update = "Update";
            public const string Delete = "Delete";
            public const string Diagrams = "Diagrams";
            public const string EaLinks = "EA Links";
        }
    }
}
