using System.Collections.Generic;

namespace MelteBex.WeltaTro.Contracts;

/// <summary>
///     Read only representation of a meta information object.
/// </summary>
public interface IReadOnlyMetaInfo
{
    /// <summary>
    ///     Gets the specified Tag or empty intermediate tag.
    /// </summary>
    /// <param name="tagName">The name.</param>
    /// <returns></returns>
    string GetInfoTag(string tagName);

    /// <summary>
    ///     Gets the Tag keys.
    /// </summary>
    /// <value>
    ///     The Tag keys.
    /// </value>
    IEnumerable<string> Keys { get; }
}
