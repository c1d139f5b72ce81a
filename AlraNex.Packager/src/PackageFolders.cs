/// <summary>
/// Holds folder names as compile-time constants. SpecialFolders collects six of them, from
/// LostAndFoundFolder to PlaceholdersFolder, and leaves out MyUmlFolder and MyUmlExtFolder.
/// </summary>
internal class PackageFolders
{
    internal const string MyUmlFolder = "MyUml";

    internal const string MyUmlExtFolder = "MyUmlExt";

    internal const string LostAndFoundFolder = "LostAndFound";
    internal const string ReferenceDataFolder = "ReferenceData";
    internal const string TechnologyFolder = "Technology";
    internal const string SpecificationFolder = "MPMS Specification and Configuration";
    internal const string ReferencedComponentsFolder = "Referenced Components";

    internal const string PlaceholdersFolder = "Placeholders";

    internal static readonly string[] SpecialFolders =
    [
        LostAndFoundFolder,
        ReferenceDataFolder,
        TechnologyFolder,
        SpecificationFolder,
        ReferencedComponentsFolder,
        PlaceholdersFolder
    ];
}
