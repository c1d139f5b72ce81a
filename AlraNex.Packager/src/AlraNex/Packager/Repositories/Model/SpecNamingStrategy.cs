using System;

namespace AlraNex.Packager.Repositories.Model
{
    /// <summary>
    /// Values are 0 to 3 in declaration order; inserting or reordering members changes what stored
    /// numbers mean.
    /// </summary>
    public enum SpecNamingStrategy
    {
        /// <summary>
        /// All spec packages are stored in the same folder
        /// </summary>
        Guid,
        /// <summary>
        /// Spec package are stored in subfolders named after the package name
        /// </summary>
        Name,
        /// <summary>
        /// Spec packages are stored in subfolders named "packagename" or "packagename version" for non-main branches
        /// </summary>
        NameAndVersion,
        /// <summary>
        /// Spec packages are stored in subfolders named "packagename" or "packagename guid" for non-main branches
        /// </summary>
        NameAndGuid
    }
}
