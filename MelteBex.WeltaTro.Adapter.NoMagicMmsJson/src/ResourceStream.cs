using System;
using System.IO;

/// <summary>
/// The string resource StringTable reads (and its unwrapping) is not part of the sources, so
/// StringTable's lookups fail here instead of decoding anything.
/// </summary>
internal static class ResourceStream
{
    public static Stream Unwrap(Stream stream) =>
        throw new NotSupportedException("The string table resource of this assembly is not available.");
}
