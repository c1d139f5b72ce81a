using System.IO;

/// <summary>
/// Holds a profile source, either as a path to an existing file or as inline text.
/// </summary>
internal class ProfileSource
{
    public ProfileSource(string source)
    {
        // A string naming an existing file is stored as a path; anything else, including a path to
        // a missing file, is stored as inline text.
        if (File.Exists(source))
        {
            FilePath = source;
            return;
        }
        InlineText = source;
    }

    /// <summary>
    /// Profile content given directly as text.
    /// </summary>
    public string InlineText { get; set; } = string.Empty;

    /// <summary>
    /// Path of the profile file.
    /// </summary>
    public string FilePath { get; set; } = string.Empty;

    /// <summary>
    /// True if no file path is set.
    /// </summary>
    public bool IsFilePathEmpty => string.IsNullOrEmpty(FilePath);
}
