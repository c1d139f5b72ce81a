#nullable enable
/// <summary>
/// Exception thrown when a filename can not be created from a package
/// </summary>
internal sealed class InvalidPackageNameException : PackageException {
    /// <summary>
    /// The package GUID is passed on as the base exception's argument.
    /// </summary>
    internal InvalidPackageNameException(string guid) : base(guid) {
    }
}
#nullable disable
