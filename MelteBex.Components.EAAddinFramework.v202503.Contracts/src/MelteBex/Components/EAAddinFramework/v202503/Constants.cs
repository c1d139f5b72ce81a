using System;

namespace MelteBex.Components.EAAddinFramework.v202503
{
    /// <summary>
    /// Pipe name prefixes of the two sides (a MessageResponder appends a GUID; each side hands its
    /// full address to the other: the add-in on stdout, the proxy in RepoConnection). The timing
    /// and announcement values are the messaging ones, so both sides read the same.
    /// </summary>
    public static class Constants
    {
        /// <summary>The EA proxy's repository responder (RepositoryRequestHandler).</summary>
        public static readonly string EAPipeServerName = "RepositoryPipe";

        /// <summary>The add-in's event responder (EAEventReceiver).</summary>
        public static readonly string ServerName = "EAEventPipe";

        public static string AddinBackendResponse => Messaging.v202503.Constants.AddinBackendResponse;

        public static TimeSpan MessageTimeout => Messaging.v202503.Constants.MessageTimeout;
    }
}
