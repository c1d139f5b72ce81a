/// <summary>
/// Thrown if no valid file name can be created for a package.
/// </summary>
internal sealed class InvalidPackageNameException : NamedPackagerException
{
    /// <summary>
    /// The name passed is the package guid that produced no usable file name.
    /// </summary>
    internal InvalidPackageNameException(string name) : base(name)
    {
    }
}
