namespace AlraNex.Packager
{
    // Kept out of the build: 066 (AlraNex.EAAddin.Commons) holds ContextType, the one 065/067 pass.
#if PACKAGER_OWN_CONTEXTTYPE
    public enum ContextType
    {
        Publish,
        Import,
        Revert
    }
#endif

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
