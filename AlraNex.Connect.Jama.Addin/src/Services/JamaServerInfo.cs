using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Common.Addin.Settings;

namespace AlraNex.Connect.Jama.Addin.Services;

/// <summary>
/// Represents immutable information about a specific Planview Jama server, including its supported version and support
/// status.
/// </summary>
/// <remarks>This record inherits all members from <see cref="ServerInfo"/>, which includes properties about
/// server version and support status. The type is typically used to extend or specialize server metadata for Jama
/// servers without modifying the base structure. As a record, it supports value equality and is well-suited for use in
/// collections and comparisons that depend on all property values.</remarks>
public record JamaServerInfo : ServerInfo, IJamaServerInfo
{
    /// <summary>
    /// The minimal Planview Jama version to run the required JAMA OpenApi endpoints.
    /// </summary>
    protected const string JAMA_VERSION_MIN = "9.13";

    /// <summary>
    /// The Jama help page URI.
    /// </summary>
    protected const string HELPPAGE_URI = "https://help.meltebex.com/jama/System-Requirements.html";

    internal JamaServerInfo(string serverVersion) 
        : base(JAMA_VERSION_MIN, serverVersion, true, string.Empty)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="JamaServerInfo"/> class.
    /// </summary>
    /// <param name="serverVersion">The version of the Jama server.</param>
    /// <param name="isValid">A value indicating whether the server information is valid.</param>
    /// <param name="serverMessage">A message providing additional information about the server.</param>
    /// <param name="showHelpPageLink">A value indicating whether to show a help page link.</param>
    /// <param name="useOverridenVersion">A value indicating whether to use an overridden version.</param>
    /// <param name="serverSetting">The configurations of a Jama server.</param>
    public JamaServerInfo(
        string serverVersion,
        bool isValid,
        string serverMessage,
        bool showHelpPageLink,
        bool useOverridenVersion,
        ServerSetting serverSetting)
        : base(serverVersion, JAMA_VERSION_MIN, isValid, serverMessage, showHelpPageLink, HELPPAGE_URI,
            useOverridenVersion, serverSetting)
    {
    }

    /// <summary>
    /// Determines whether the server version is supported.
    /// </summary>
    /// <returns>true if the server version is supported; otherwise, false.</returns>
    protected override bool IsServerVersionSupported()
    {
        // Supported means the server version is equal to or above the minimum, so exactly 9.13
        // passes.
        if (ServerVersion.Version >= _serverMinVersion)
        {
            return true;
        }

        return false;
    }
}
