namespace AlraNex.Packager.Mpms;

/// <summary>
/// Represents a package as a node in the dependency graph
/// </summary>
public class GraphNodeViewModel {
    /// <summary>
    /// Maximum number of characters of the display name. Longer names are cut and "..." is appended.
    /// </summary>
    private const int LABEL_LENGTH = 50;

    /// <summary>
    /// The id of the package.
    /// </summary>
    public string Id { get; internal set; }

    /// <summary>
    /// The name of the package.
    /// </summary>
    public string Name { get; internal set; }

    /// <summary>
    /// The displayname of the package. Name may be cut to fit <see cref="LABEL_LENGTH"/>.
    /// </summary>
    public string DisplayName { get; internal set; }

    /// <summary>
    /// Whether navigation to this package is possible (all missing packages that have no archive to load the graph from cannot be navigated to)
    /// </summary>
    public bool ReadOnly { get; set; }

    /// <summary>
    /// A blank name is replaced with "Missing Package: " plus the id, so the label is never empty.
    /// </summary>
    public GraphNodeViewModel(string name, string id) {
        if (string.IsNullOrWhiteSpace(name)) {
            name = "Missing Package: " + id;
        }

        Id = id;
        Name = name;

        DisplayName = name;

        if (name.Length > LABEL_LENGTH) {
            // 47 kept characters plus "..." give LABEL_LENGTH. A 60-character name shows 47
            // characters and the ellipsis, or fewer if trimming removes spaces.
            DisplayName = name.Substring(0, LABEL_LENGTH - 3).Trim() + "...";
        }
    }
}
