/*
 * Shared pipe names and timeout values for the messaging components; each TimeSpan member builds a
 * fresh value on every read, and the pipe names are read-only strings.
 */
using System;

namespace MelteBex.Components.Messaging
{
    public static class Constants
    {
        public static readonly string Pipeline_Repository = "RepositoryPipe";
        public static readonly string Pipeline_EAEvent = "EAEventPipe";

        public static TimeSpan ShutdownTimeout => TimeSpan.FromSeconds(3);
        public static TimeSpan Connectimeout => TimeSpan.FromSeconds(15);
        public static TimeSpan MessageTimeout => TimeSpan.FromSeconds(10);
        public static TimeSpan AddinCheckbackTime => TimeSpan.FromSeconds(30);
        public static string AddinBackendResponse => "Addin Backend started: ";
    }
}
