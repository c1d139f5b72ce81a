/*
 * Holds the file extensions treated as project files and the lock-file extension.
 */
#nullable disable
internal static class FileTypes
{
    public static string[] ProjectExtensions = new string[4]
    {
        ".eap",
        ".eapx",
        ".qea",
        ".qeax"
    };
    public static string LockFileExtension = ".ldb";
}
