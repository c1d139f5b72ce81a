/*
 * Provides the shared fallback for the platform-specific configuration stores: every virtual
 * setting forwards to one lazily created JSON-file store, so a subclass overrides only the
 * settings it can find elsewhere and returns the base value when its own lookup fails. The
 * special-folder helper turns an operating-system folder into an application subfolder path, or
 * into null when no folder is available.
 */
using System;
using System.IO;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using MelteBex.Components.ConfigurationStore;

internal class ConfigurationStoreBase : IConfigurationStore
{
    public const string VendorName = "MelteBex";
    /// <summary>
    /// Created on first access and then shared by every instance in the process; Lazy's default
    /// mode runs the factory once even with concurrent callers. It is built without a logger, so
    /// its read failures show only through Error.
    /// </summary>
    private static readonly Lazy<ConfigurationStoreFile> _sharedFileStore = new Lazy<ConfigurationStoreFile>(() => new ConfigurationStoreFile());
    private static ConfigurationStoreFile Instance => _sharedFileStore.Value;
    protected readonly ILogger logger;

    protected ConfigurationStoreBase(ILogger? logger = null)
    {
        this.logger = logger ?? NullLogger.Instance;
    }

    public Exception Error => Instance.Error;

    /// <summary>
    /// Uses the runtime type, so a subclass such as ConfigurationStoreWin reports its own name
    /// rather than the base's.
    /// </summary>
    public virtual string ImplementingClassName => GetType().Name;

    public virtual string LLApplicationData => Instance.LLApplicationData;

    public virtual string LLApplicationDataLocal => Instance.LLApplicationDataLocal;

    public virtual string LLApplicationDataCommon => Instance.LLApplicationDataCommon;

    public virtual string MdgTechnologiesPath => Instance.MdgTechnologiesPath;

    public virtual bool HighlightAbstractElements => Instance.HighlightAbstractElements;

    public virtual bool SaveDiagramFrames => Instance.SaveDiagramFrames;

    /// <summary>
    /// Returns null, after logging a warning, when the lookup throws or yields an empty path; the
    /// Create option asks the runtime to create the folder if it is missing.
    /// </summary>
    protected string? GetSpecialFolderPath(Environment.SpecialFolder id)
    {
        string? path = null;
        try
        {
            path = Environment.GetFolderPath(id, Environment.SpecialFolderOption.Create);
        }
        catch (Exception ex)
        {
            logger.LogWarning($"SpecialFolder path not found for {id} : {ex.Message}");
        }

        if (!string.IsNullOrEmpty(path))
        {
            // For example, "/home/u/.config" becomes "/home/u/.config/MelteBex".
            return Path.Combine(path, "MelteBex");
        }
        else
        {
            logger.LogWarning($"SpecialFolder path not found for {id}");
        }

        return null;
    }
}
