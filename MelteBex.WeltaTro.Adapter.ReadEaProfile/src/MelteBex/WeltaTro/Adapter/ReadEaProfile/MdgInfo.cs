namespace MelteBex.WeltaTro.Adapter.ReadEaProfile;

/// <summary>
/// Globally defined Information for an MDG.
/// </summary>
public class MdgInfo
{
    /// <summary>
    /// Profile id.
    /// </summary>
    public string Id { get; internal set; }

    /// <summary>
    /// Profile version.
    /// </summary>
    public string Version { get; internal set; }
}
