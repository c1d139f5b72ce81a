namespace AlraNex.Packager
{
    public enum ContextType
    {
        Publish,
        Import,
        Revert
    }

    public enum DependencyClass
    {
        /// <summary>
        /// Mandatory dependencies are always imported and checked
        /// </summary>
        Mandatory,
        /// <summary>
        /// Optional dependencies are imported when exist. Missing dependencies are logged as info when importing or debug when checking
        /// </summary>
        Optional,
        /// <summary>
        /// Informational dependencies are not automatically loaded. When loading mandatory dependencies missing dependencies will not prohibit the package to load.
        /// </summary>
        Informational
    }
}
