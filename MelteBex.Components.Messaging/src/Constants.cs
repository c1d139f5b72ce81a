/*
 * Shared timing and naming values: shutdown, connect, message and re-check timeouts, a backend
 * startup text, and two pipe name prefixes.
 */
using System;

namespace MelteBex.Components.Messaging;

public static class Constants
{
    public static TimeSpan ShutdownTimeout => TimeSpan.FromSeconds(3);
    /// <summary>
    /// PipeSender falls back to this when it is given TimeSpan.Zero.
    /// </summary>
    public static TimeSpan Connectimeout => TimeSpan.FromSeconds(15);
    public static TimeSpan MessageTimeout => TimeSpan.FromSeconds(10);
    public static TimeSpan AddinCheckbackTime => TimeSpan.FromSeconds(30);

    public static string AddinBackendResponse => "Addin Backend started: ";

    public static readonly string Pipeline_Repository = "RepositoryPipe";
    public static readonly string Pipeline_EAEvent = "EAEventPipe";
}
